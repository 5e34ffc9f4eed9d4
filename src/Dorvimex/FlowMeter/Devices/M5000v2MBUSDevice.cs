/*
 * An M5000Device that passes ElectronicsType.M5000v2MBUS to the base constructor and adds only the
 * display name "M5000 v. 2".
 */
using DORVIMEX.FlowMeter.Devices.Devices.Messages;
using DORVIMEX.FlowMeter.Devices.State;
using Dorvimex.FlowMeter.Electronic;

namespace DORVIMEX.FlowMeter.Devices
{
    public class M5000v2MBUSDevice : M5000Device
    {     
      
         public M5000v2MBUSDevice() : base(ElectronicsType.M5000v2MBUS)
        {
        
         }  
       

         public override string ToString()
         {
             return "M5000 v. 2"; 
         }
           

    }


   
}
