/*
 * Describes one settings row: a register address, its label and input control, and flags. Rows
 * built from a register are marked as address-backed, and hiding or showing a row keeps both
 * controls and IsVisible in step.
 */
using Entities;
using System.Windows.Forms;

namespace FlowMeterTool.Forms.Settings.UIControls
{
    public class RowItem2
    {
        public Registers Address { get; set; }
        public Label Label { get; set; }
        public Control Control { get; set; }

        public bool IsFromAddress { get; set; }
        public bool IsReadOnly { get; set; }
        public bool IsVisible { get; set; }
        public string LanguageKey { get; set; }

        public RowItem2()
        {
            IsFromAddress = false;
            IsVisible = true;
            Address = Registers.None;
        }

        /// <summary>
        /// An explicit cast from a register gives an address-backed row with no LanguageKey, unlike
        /// NewLang, which uses the enum name as the key.
        /// </summary>
        public static explicit operator RowItem2(Registers address)
        {
            return new RowItem2 { Address = address, IsFromAddress = true };
        }

        public static RowItem2 NewLang(Registers address)
        {
            return new RowItem2 { Address = address, IsFromAddress = true, LanguageKey = address.ToString() };
        }

        /// <summary>
        /// Label and Control must be assigned before this is called.
        /// </summary>
        public void HideRow()
        {
            Label.Visible = false;
            Control.Visible = false;
            IsVisible = false;
        }

        public void ShowRow()
        {
            Label.Visible = true;
            Control.Visible = true;
            IsVisible = true;
        }
    }
}
