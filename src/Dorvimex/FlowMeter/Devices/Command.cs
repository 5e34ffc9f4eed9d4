/*
 * Device function codes, valued as the function byte they stand for, and command kinds.
 */
namespace DORVIMEX.FlowMeter.Devices
{
    public enum DeviceFunction { None, ReadHoldingRegisters = 3, GetValue = 0x41, ReadIdentification = 0x2b }
    public enum CommandType { ReadWrite, Execute, Read }
}
