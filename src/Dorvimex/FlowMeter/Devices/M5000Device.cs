/*
 * M5000 variant with wider tolerances than the base defaults: 0.0025, 0.5 and 0.5.
 */
using DORVIMEX.FlowMeter.Communication;
using DORVIMEX.FlowMeter.Entities;

using DORVIMEX.FlowMeter.Devices.Devices.Messages;
using Dorvimex.FlowMeter.Electronic;

namespace DORVIMEX.FlowMeter.Devices
{
    public class M5000Device:BaseElectronics
    {
        /// <summary>
        /// Lets a caller pick another ElectronicsType while keeping these tolerances and the "M5000
        /// v. 1" name, which ToString returns whatever type was passed.
        /// </summary>
        public M5000Device(ElectronicsType electronicsType)
            : base(electronicsType)
        {
            this.SetTolerance();
        }

        public M5000Device()
            : base(ElectronicsType.M5000)
        {
            this.SetTolerance();
        }

        private void SetTolerance()
        {
            this.tolerance.LowFlowsMS = 2.5 * 0.001;
            this.tolerance.HiFlowsPercent = 0.5;
            this.tolerance.BreakPointMS = 0.5;
        }

        public override string ToString()
        {
            return "M5000 v. 1";
        }
    }
}
