namespace Sense.UHF
{
    /// <summary>
    /// Region code (top two bits of the frequency byte) and the highest and lowest channel index
    /// of each region.
    /// </summary>
    public static class ReaderRegion
    {
        public static int getRegion(Region region)
        {
            return (int)region << 6;
        }

        public static int getRegionMaxFre(Region region)
        {
            switch (region)
            {
                case Region.China: return 19;
                case Region.USA: return 49;
                case Region.Korea: return 31;
                default: return 14;
            }
        }

        public static int getRegionMinFre(Region region)
        {
            return 0;
        }
    }
}
