/*
 * Represents the Auto electronics type; the only override shown returns the display text "Auto
 * detect".
 */
using Dorvimex.FlowMeter.Electronic;

namespace DORVIMEX.FlowMeter.Devices
{
    public class AutoDetectDevice : BaseElectronics
    {


        public AutoDetectDevice() : base(ElectronicsType.Auto) { }


        public override string ToString()
        {
            return "Auto detect";
        }
    }


}
