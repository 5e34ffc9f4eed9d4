/*
 * Contract letting containers relabel a control from a chosen language.
 */
using Dorvimex.Globalization.Languages;

namespace LocalizationControls.Controls
{
    interface ILocControl
    {
        void SetLocalize(ILanguage laguage);
    }
}
