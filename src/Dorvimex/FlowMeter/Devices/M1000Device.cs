/*
 * M1000R electronics whose constructor runs the base one first and then sets its own flow
 * tolerances. Its display name is "M1000".
 */
using DORVIMEX.FlowMeter.Devices.Devices.Messages;
using DORVIMEX.FlowMeter.Devices.State;
using Dorvimex.FlowMeter.Electronic;

namespace DORVIMEX.FlowMeter.Devices
{
    public class M1000Device : BaseElectronics
    {
        public M1000Device() : base(ElectronicsType.M1000R)
        {
            tolerance.LowFlowsMS = 0.0015;
            // HiFlowsPercent is held as a fraction: 25 * 0.01 stores 0.25.
            tolerance.HiFlowsPercent = 25 * 0.01;
            tolerance.BreakPointMS = 0.5;
        }

        public override string ToString()
        {
            return "M1000";
        }
    }
}
