/*
 * An M5000Device that passes ElectronicsType.M5000v2RS485 to the base constructor and adds only
 * its display name.
 */
using DORVIMEX.FlowMeter.Devices.Devices.Messages;
using DORVIMEX.FlowMeter.Devices.State;
using Dorvimex.FlowMeter.Electronic;

namespace DORVIMEX.FlowMeter.Devices
{
    public class M5000v2RS485Device : M5000Device
    {

         public M5000v2RS485Device() : base(ElectronicsType.M5000v2RS485)
        {            
        }

         public override string ToString()
         {
             return "M5000 v. 2 RS485";
         }
    }
}
