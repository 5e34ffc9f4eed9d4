using System;
using System.Windows.Forms;
using DORVIMEX.FlowMeter.Entities;
using Entities;
using LocalizationControls.Controls;

namespace FlowMeterTool
{
    public class BaseToolForm : LocForm
    {
        protected FmToolApp fmToolApp;
        public readonly System.Drawing.Color errBackColor = System.Drawing.Color.Red;

        protected ushort ConvertToInt16( String text )
        {
            // Tag text must start with a two-character prefix such as "0x" followed by hex digits.
            // "0x1A" gives 26; text shorter than two characters or a value above FFFF throws.
            var inner = text.Substring( 2 );
            return Convert.ToUInt16( inner, 16 );
        }

        protected void ClearChangedBackground( Control parent )
        {
            // Restores the default background, removing the red error marking. On Vista and newer
            // the fields use ControlLight, otherwise Window.
            SetBackgroundForAllChildren( parent,
                Program.IsVistaAndNew ? System.Drawing.SystemColors.ControlLight : System.Drawing.SystemColors.Window );

        }
        protected void SetBackgroundForAllChildren( Control parent,System.Drawing.Color color )
        {
            // Only direct children are visited. Text boxes and combo boxes inside nested panels or
            // group boxes keep their color.
            foreach ( var item in parent.Controls )
            {
                if ( item is TextBox )
                {
                    ( item as TextBox ).BackColor = color;
                }
                else if ( item is ComboBox )
                {
                    ( (ComboBox)item ).BackColor = color;
                }
            }
        }
        /// <summary>
        /// read the values of all text boxes acording to thier Tag
        /// </summary>
        /// <param name="parent"></param>
        protected void ReadValuesForAllControls( Control parent )
        {
            ushort address;
            foreach ( var item in parent.Controls )
            {
                if ( item is TextBox )
                {
                    var tb = (TextBox)item;
                    // A text box without a Tag is skipped. A Tag that is not a prefixed hex
                    // address throws and stops the loop.
                    if ( tb.Tag != null )
                    {
                        // Get the Registers Addres from the Tag
                        address = ConvertToInt16( tb.Tag.ToString() );

                        tb.Text = fmToolApp.GetValueByAddress( address );
                    }
                }
            }
        }
        /// <summary>
        /// Get the RegisterValue from FmToolApp by address
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        protected RegisterValue GetByAddress( ushort address )
        {
            return fmToolApp.GetByAddress( address );
        }
        /// <summary>
        /// wrap common code for read register value
        /// and also basic error handling if error exists in the  error backcolorColor
        /// if its  not error the value is set to i the textbox
        /// </summary>
        /// <param name="t"></param>
        /// <param name="rAddress"></param>
        protected void ReadRegisterValueToTextBox( TextBox t, Registers rAddress )
        {
            var rp = fmToolApp.Controler.ReadRegister( rAddress );

            // On error the old text stays and only the background turns red. On success the
            // background is not reset, so a field stays red until ClearChangedBackground runs.
            if ( rp.IsError )
                t.BackColor = errBackColor; // assume its a read error
            else  
                t.Text = rp.Value;
        }

        /// <summary>
        /// Same as the TextBox overload, but it colors and fills a label.
        /// </summary>
        protected void ReadRegisterValueToTextBox( Label t, Registers rAddress )
        {
            var rp = fmToolApp.Controler.ReadRegister( rAddress );

            if ( rp.IsError )
                t.BackColor = errBackColor; // assume its a read error
            else
                t.Text = rp.Value;
        }
    }

}
