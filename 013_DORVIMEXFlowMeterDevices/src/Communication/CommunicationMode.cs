namespace DORVIMEX.FlowMeter.Communication
{
    /// <summary>
    /// Kind of link to the meter. COM and IrDA are the spellings of the device selection form.
    /// </summary>
    public enum CommunicationMode
    {
        Serial,
        Irda,
        TcpIp,
        COM = Serial,
        IrDA = Irda
    }
}
