// Stand-in for the outside Modbus library, written from its callers: custom function codes.
// The meter stand-in (stubs/MeterStandIn) compiles this same file.
namespace Modbus.Message
{
    public static class ModbusFunction
    {
        /// <summary>
        /// File system access (dir, open, read, write, delete). The value is not known from the
        /// program; 0x42 is a choice shared with the meter stand-in.
        /// </summary>
        public const byte FilesystemAccess = 0x42;
    }
}
