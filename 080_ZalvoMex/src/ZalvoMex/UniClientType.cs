namespace ZalvoMex
{
    /// <summary>
    /// The kind of Uni client a session is opened for; passed to CreateUS_ByInfo as its module
    /// number.
    /// </summary>
    public enum UniClientType
    {
        Payroll = 4
    }
}
