// Stand-in for the Dahua SDK wrapper's video-widget (OSD) configuration structures (see NETClient).
namespace RenreTro
{
    public struct NET_AV_CFG_VideoWidgetSensorInfo
    {
        public int nStructSize;
        public NET_AV_CFG_Rect stuRect;
        public NET_AV_CFG_VideoWidgetSensorInfo_Description[] stuDescription;
    }
}
