using System.Collections.Generic;
using FlowMeter.Entities;
using FlowMeterTool.UI.Controls;
using DORVIMEX.FlowMeter.Entities;
using FlowMeterTool.Forms.Settings.UIControls;
using Dorvimex.FlowMeter.Business.Controller;

namespace FlowMeterTool.Forms.Settings.UIControls
{
    /// <summary>
    /// List of UI-Items and function to read all registers needed ffor all items.
    /// Holds the parameter groups of one settings view and fans reads and register lookups out to
    /// each of them.
    /// </summary>
    public class UIItems
    {
        List<UIParameterGenerator2> items;
        /// <summary>
        /// The item tables whose registers are read together and which receive each read value.
        /// Order follows insertion, and RegisterValues from every item are concatenated without
        /// removing duplicates.
        /// </summary>
        public List<UIParameterGenerator2> Items
        {
            get
            {
                return items;
            }
            set
            {
                items = value;
            }
        }

        public UIItems()
        {
            items = new List<UIParameterGenerator2>();
        }

        /// <summary>
        /// Liste aller Register die von allen Items benötigt werden. Eine zurückgeliebene Liste lässt sich direkt
        /// für die Funktion ReadAll benutzen.
        /// The result may hold duplicates when several groups show the same register, and null
        /// where a group's address has no register.
        /// </summary>
        public List<DORVIMEX.FlowMeter.Entities.RegisterValue> GetUsedRegisterValues()
        {
            // A register used by two items appears twice in the result and is read twice.
            var rs = new List<DORVIMEX.FlowMeter.Entities.RegisterValue>();
            foreach(UIParameterGenerator2 p in items)
            {
                rs.AddRange(p.GetUsedRegisterValues());
            }
            return rs;
        }

        /// <summary>
        /// Setzt an allen RowItem der Items mit der Adressierung der RegisterValue Liste den Value Object.
        /// Every group gets the value; only rows with a matching address change.
        /// </summary>
        public void SetValueForAllControls(DORVIMEX.FlowMeter.Entities.RegisterValue r)
        {
            // Every item gets the value. Items that have no row at that address are expected to
            // ignore it, so one read result can feed several tables.
            foreach(UIParameterGenerator2 p in items)
            {
                p.SetValueForAllControls( r);
            }
        }
    }
}
