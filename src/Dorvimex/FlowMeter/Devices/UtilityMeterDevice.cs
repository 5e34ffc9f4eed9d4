/*
 * Defines two device types. The water utility meter sets its tolerances after the base constructor
 * runs. UnknownDevice carries either a requested type or UnknownOccurType when none is given.
 */
using DORVIMEX.FlowMeter.Devices.Devices.Messages;
using DORVIMEX.FlowMeter.Devices.State;
using Dorvimex.FlowMeter.Electronic;

namespace DORVIMEX.FlowMeter.Devices
{
    public class UtilityMeterDevice : BaseElectronics
    {
        public UtilityMeterDevice() : base(ElectronicsType.WaterUtilityMeter)
        {
            tolerance.LowFlowsMS = 0.0025;
            // 50 * 0.01 stores 0.5, so HiFlowsPercent is held as a fraction.
            tolerance.HiFlowsPercent = 50 * 0.01;
            tolerance.BreakPointMS = 0.5;
        }

        public override string ToString()
        {
            return "Water Utility Meter";
        }
    }

    public class UnknownDevice : BaseElectronics
    {
        /// <summary>
        /// Lets a caller keep the type it asked for while still using the UnknownDevice display
        /// name.
        /// </summary>
        public UnknownDevice(ElectronicsType typeWeWant)
            : base(typeWeWant)
        {
        }

        public UnknownDevice() : base(ElectronicsType.UnknownOccurType) { }

        public override string ToString()
        {
            return "UnknownDevice";
        }

    }

}
