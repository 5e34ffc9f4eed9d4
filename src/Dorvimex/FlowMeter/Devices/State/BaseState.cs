/*
 * Empty root class for the device state objects.
 */
namespace DORVIMEX.FlowMeter.Devices.State
{
    public class BaseState
    {
        public BaseState()
        {
        }
      
    }
}
