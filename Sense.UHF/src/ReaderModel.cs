namespace Sense.UHF
{
    /// <summary>
    /// Model codes as the reader reports them in ReaderInfo.Type.
    /// </summary>
    public enum ReaderModel
    {
        DS_125_G = 1,
        DS_6031 = 2,
        DS_6032 = 3,
        DS_6038 = 4,
        DS_6039 = 5,
    }
}
