/*
 * iSonic 4000 variant. It adds tank and open-channel settings and a unit set to the base device,
 * and keeps the base tolerance values.
 */
using FlowMeter.Entities;
using Dorvimex.FlowMeter.Electronic;

namespace DORVIMEX.FlowMeter.Devices
{
    public class iSonic4000 : BaseElectronics
    {
        private bool isTank;
        private iSonicFormulaType openChannelType;
        private iSonicUserUnits units;

        public iSonic4000()
            : base(ElectronicsType.iSonic4000)
        {
            // Units is created here, so it is not null right after construction; IsTank starts
            // false and OpenChannelType starts at the enum's default value.
            Units = new iSonicUserUnits();
            this.tolerance.LowFlowsMS = 1.5 * 0.001;
            this.tolerance.HiFlowsPercent = 0.25;
            this.tolerance.BreakPointMS = 0.5;
        }

        public bool IsTank
        {
            get { return isTank; }
            set { isTank = value; }
        }

        public iSonicFormulaType OpenChannelType
        {
            get { return openChannelType; }
            set { openChannelType = value; }
        }

        public iSonicUserUnits Units
        {
            get { return units; }
            set { units = value; }
        }

        public override string ToString()
        {
            return "iSonic 4000";
        }
    }
}
