using System.Collections.Generic;
using DORVIMEX.FlowMeter.Entities;
using FlowMeterTool.UI.Controls;

namespace FlowMeterTool.Forms.Settings.UIControls
{
    /// <summary>
    /// List of UI-Items and function to read all registers needed ffor all items.
    /// </summary>
    public class UIItems
    {
        /// <summary>
        /// The item tables whose registers are read together and which receive each read value.
        /// Order follows insertion, and RegisterValues from every item are concatenated without
        /// removing duplicates.
        /// </summary>
        public List<UIParameterGenerator2> Items = new List<UIParameterGenerator2>();
        /// <summary>
        /// Liste aller Register die von allen Items benötigt werden. Eine zurückgeliebene Liste lässt sich direkt
        /// für die Funktion ReadAll benutzen.
        /// </summary>
        public List<RegisterValue> GetUsedRegisterValues()
        {
            // A register used by two items appears twice in the result and is read twice.
            var result = new List<RegisterValue>();
            foreach (UIParameterGenerator2 item in Items)
            {
                result.AddRange(item.RegisterValues);
            }
            return result;
        }
        /// <summary>
        /// Setzt an allen RowItem der Items mit der Adressierung der RegisterValue Liste den Value Object.
        /// </summary>
        public void SetValueForAllControls(RegisterValue value)
        {
            // Every item gets the value. Items that have no row at that address are expected to
            // ignore it, so one read result can feed several tables.
            foreach (UIParameterGenerator2 item in Items)
            {
               item.SetRegisterValue(value);
            }
        }
    }
}
