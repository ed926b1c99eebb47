// Stand-in for the Dahua SDK wrapper's video-widget (OSD) configuration structures (see NETClient).
namespace RenreTro
{
    public struct NET_AV_CFG_VideoWidgetChannelTitle
    {
        public int nStructSize;
        public NET_AV_CFG_Color stuFrontColor;
        public NET_AV_CFG_Color stuBackColor;
        public NET_AV_CFG_Rect stuRect;
    }
}
