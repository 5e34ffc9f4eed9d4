using System.Collections.Generic;
using FlowMeter.Entities;
using FlowMeterTool.UI.Controls;
using DORVIMEX.FlowMeter.Entities;
using FlowMeterTool.Forms.Settings.UIControls;
using Dorvimex.FlowMeter.Business.Controller;

namespace FlowMeterTool.Forms.Settings.UIControls
{
    /// <summary>
    /// Holds the parameter groups of one settings view and fans reads and register lookups out to
    /// each of them.
    /// </summary>
    public class UIItems
    {
        List<UIParameterGenerator2> items;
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
        /// The result may hold duplicates when several groups show the same register, and null
        /// where a group's address has no register.
        /// </summary>
        public List<DORVIMEX.FlowMeter.Entities.RegisterValue> GetUsedRegisterValues()
        {
            var rs = new List<DORVIMEX.FlowMeter.Entities.RegisterValue>();
            foreach(UIParameterGenerator2 p in items)
            {
                rs.AddRange(p.GetUsedRegisterValues());
            }
            return rs;
        }

        /// <summary>
        /// Every group gets the value; only rows with a matching address change.
        /// </summary>
        public void SetValueForAllControls(DORVIMEX.FlowMeter.Entities.RegisterValue r)
        {
            foreach(UIParameterGenerator2 p in items)
            {
                p.SetValueForAllControls( r);
            }
        }
    }
}
