/*
 * Label that takes its caption from a language key, plus a helper that shortens dotted keys for
 * design-time display. The designer sees the last key segment through the cached Text getter; at
 * run time SetLocalize stores the looked-up translation.
 */
using System.Windows.Forms;
using Dorvimex.Globalization.Languages;

namespace LocalizationControls.Controls
{
    public class LocLabel : Label, ILocControl
    {
        public LocLabel()
        {
            base.Text = string.Empty;
        }

        /// <summary>
        /// Cache for the design-mode caption, rebuilt lazily after LanguageKey is set.
        /// </summary>
        string langInfo;
        public string LanguageKey
        {
            get { return languageKey; }
            set { languageKey = value; langInfo = null; }
        }
        string languageKey;

        public override string Text
        {
            get
            {
                if (DesignMode)
                {
                    if (langInfo == null)
                    {
                        if (string.IsNullOrEmpty(languageKey))
                            langInfo = "--- Language key is missing!";
                        else
                            langInfo = LocalizationTools.GetLastPart(languageKey);
                    }
                    return langInfo;
                }
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        #region ILocControl Members

        public void SetLocalize(ILanguage language)
        {
            if (string.IsNullOrEmpty(languageKey))
                Text = language.KeyMissing;
            else
                if (DesignMode)
                    Text = languageKey;
                else
                    Text = language.Get(languageKey);
        }

        #endregion

    }

    static class LocalizationTools
    {
        private const bool IsShowFullKey = false;

        public const bool IsShowInColor = false;

        /// <summary>
        /// Returns the text after the last dot: "Main.Title" gives "Title", a key with no dot comes
        /// back whole, and "Main." gives an empty string. The shown callers check for null or empty
        /// before calling.
        /// </summary>
        internal static string GetLastPart(string s)
        {
            int i;
            i = s.LastIndexOf('.');
            if (i >= 0)
                return s.Substring(i + 1);
            else
                return s;
        }
    }



}
