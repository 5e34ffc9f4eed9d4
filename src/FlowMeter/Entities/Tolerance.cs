/*
 * Holds five tolerance settings as auto-properties with no validation; unset values stay 0 or
 * false.
 */
namespace FlowMeter.Entities {
    public class Tolerance{
        public double LowFlowsMS { get; set; }
        public bool IsLowFlowsInPercent { get; set; }
        public double LowFlowsPercent { get; set; }
        public double HiFlowsPercent { get; set; }
        public double BreakPointMS { get; set;  }
    }
}
