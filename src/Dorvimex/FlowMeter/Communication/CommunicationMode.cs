namespace DORVIMEX.FlowMeter.Communication
{
    /// <summary>
    /// Kind of link to the meter.
    /// </summary>
    public enum CommunicationMode
    {
        COM,
        IrDA,
        TcpIp
    }
}
