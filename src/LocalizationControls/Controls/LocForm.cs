/*
 * Outside design mode, SetLocalize sets the title first and then walks the control tree
 * depth-first, visiting each parent before its children; in design mode it changes nothing. The
 * method is virtual, so derived forms can extend it.
 */
using System.Windows.Forms;
using Dorvimex.Globalization.Languages;

namespace LocalizationControls.Controls
{
    /// <summary>
    /// Form that takes its title from TextLanguageKey, when set, and relabels every contained
    /// localizable control, at any nesting depth.
    /// </summary>
    public class LocForm : Form, ILocControl
    {
        string textLanguageKey;
        public string TextLanguageKey
        {
            get { return textLanguageKey; }
            set { textLanguageKey = value; }
        }

        #region ILocControl Members

        public virtual void SetLocalize(ILanguage language)
        {
            if (!DesignMode)
            {
                // A null or empty key leaves the current title as it is rather than showing a
                // missing-key text.
                if (!string.IsNullOrEmpty(textLanguageKey))
                    Text = language.Get(textLanguageKey);
                SetForAll(Controls, language);
            }
        }
        private void SetForAll(Control.ControlCollection controlCollection, ILanguage language)
        {
            foreach (Control control in controlCollection)
            {
                if (control is ILocControl)
                    ((ILocControl)control).SetLocalize(language);
                // Recursion goes into every child's children whether or not the child is
                // localizable, so controls inside plain panels or group boxes are reached too.
                SetForAll(control.Controls, language);
            }
        }
        #endregion
    }
}
