// Device stand-in for the IrDA classes of the old .NET Compact Framework, written from their
// callers. No IrDA hardware or stack exists here, so discovery always finds nothing.
namespace System.Net.Sockets
{
    public class IrDAClient
    {
        /// <summary>
        /// Always an empty array: no IrDA hardware on this machine.
        /// </summary>
        public IrDADeviceInfo[] DiscoverDevices(int maxDevices)
        {
            return new IrDADeviceInfo[0];
        }
    }

    public class IrDADeviceInfo
    {
        public string DeviceName { get; set; }
    }
}
