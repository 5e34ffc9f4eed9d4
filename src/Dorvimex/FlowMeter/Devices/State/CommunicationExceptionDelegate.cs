/*
 * Callback signature that receives an exception together with the DeviceBaseState it relates to.
 */
using System;

namespace DORVIMEX.FlowMeter.Devices.State
{
    public delegate void CommunicationExceptionDelegate(Exception ex, DeviceBaseState state);
}
