namespace Sense.UHF.Gen2
{
    /// <summary>
    /// Gen2 memory banks, numbered as on the air.
    /// </summary>
    public enum Bank
    {
        RESERVED = 0,
        EPC = 1,
        TID = 2,
        USER = 3,
    }
}
