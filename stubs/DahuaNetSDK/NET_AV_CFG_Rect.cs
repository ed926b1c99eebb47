// Stand-in for the Dahua SDK wrapper's video-widget (OSD) configuration structures (see NETClient).
namespace RenreTro
{
    public struct NET_AV_CFG_Rect
    {
        public int nStructSize;
        public int nLeft;
        public int nTop;
    }
}
