namespace Sense.UHF
{
    /// <summary>
    /// Command bytes whose replies are picked out by their command byte.
    /// </summary>
    public enum CMD
    {
        GET_READER_INFORMATION = 0x21,
        SET_READ_MODE = 0x76,
        GET_READ_MODE = 0x77,
    }
}
