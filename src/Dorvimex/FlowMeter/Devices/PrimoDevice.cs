/*
 * Primo variant that keeps the base tolerance defaults and only names itself for GetInfo.
 */
using FlowMeter.Entities;
using Dorvimex.FlowMeter.Electronic;

namespace DORVIMEX.FlowMeter.Devices
{
    public class PrimoDevice : BaseElectronics
    {
        public PrimoDevice()
            : base(ElectronicsType.Primo)
        {

        }
        public override string ToString()
        {
            return "Primo";
        }
    }
}
