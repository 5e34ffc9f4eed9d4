/*
 * Returns a new list on every call, holding eight fresh device instances with AutoDetectDevice
 * first, so callers can change them without affecting other callers.
 */
using System.Collections.Generic;

namespace DORVIMEX.FlowMeter.Devices
{
    public class FlowMeterDevices
    {
        public static List<BaseElectronics> GetDevices()
        {
            List<BaseElectronics> devices = new List<BaseElectronics>();
            devices.Add(new AutoDetectDevice());
            devices.Add(new PrimoDevice());
            devices.Add(new M1000Device());
            devices.Add(new M2000Device());
            devices.Add(new M5000Device());
            devices.Add(new M5000v2MBUSDevice());
            devices.Add(new UtilityMeterDevice());
            devices.Add(new iSonic4000());
            return devices;
        }
    }
}
