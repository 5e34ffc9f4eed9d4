/*
 * Fixed packet lengths, as ushort constants, for the Irda, Com and MeterBus links.
 */
namespace DORVIMEX.FlowMeter.Devices.Const
{
    public struct CommConst
    {
        public const ushort IrdaPacketLen = 45;
        public const ushort ComPacketLen = 230;
        public const ushort MeterBusComPacketLen = 210;
    }
}
