/*
 * Check box labelled from a language key; at run time SetLocalize stores the translation, and in
 * design mode the overridden Text getter shows only the last segment of the key, or a warning when
 * no key is set.
 */
using System.Windows.Forms;
using Dorvimex.Globalization.Languages;

namespace LocalizationControls.Controls
{
    public class LocCheckBox : CheckBox, ILocControl
    {
        public LocCheckBox()
        {
            base.Text = string.Empty;
        }

        /// <summary>
        /// Lazily built design-mode caption, reset by the LanguageKey setter so a changed key is
        /// shown on the next read.
        /// </summary>
        string langInfo;
        public string LanguageKey
        {
            get { return languageKey; }
            set { languageKey = value; langInfo = null; }
        }
        string languageKey;

        #region ILocControl Members

        /// <summary>
        /// A null or empty key shows the language's missing-key text instead of calling Get.
        /// </summary>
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

    }
}
