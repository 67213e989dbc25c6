namespace Fennotor.Login.UniV3
{
    /// <summary>
    /// Uni module id a connection is opened for; the other programs pass 4 for it.
    /// </summary>
    public enum UniDBType
    {
        Unidata = 4
    }
}
