/*
 * M2000 variant. Its constructor writes the same tolerance numbers the base constructor already
 * set (0.0015, 0.25, 0.5), and ToString supplies the name that GetInfo shows.
 */
using DORVIMEX.FlowMeter.Communication;
using DORVIMEX.FlowMeter.Entities;
using Dorvimex.FlowMeter.Electronic;

namespace DORVIMEX.FlowMeter.Devices
{
    public class M2000Device : BaseElectronics
    {
        public M2000Device()
            : base(ElectronicsType.M2000)
        {
            this.tolerance.LowFlowsMS = 1.5 * 0.001;
            this.tolerance.HiFlowsPercent = 0.25;
            this.tolerance.BreakPointMS = 0.5;
        }

        public override string ToString()
        {
            return "M2000";
        }
    }
}
