namespace Sense.UHF.Gen2
{
    /// <summary>
    /// What a lock applies to.
    /// </summary>
    public enum LockBank
    {
        KILL_PASSWORD = 0,
        ACCESS_PASSWORD = 1,
        EPC = 2,
        TID = 3,
        USER = 4,
    }
}
