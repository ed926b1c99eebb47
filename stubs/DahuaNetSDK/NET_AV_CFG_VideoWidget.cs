// Stand-in for the Dahua SDK wrapper's video-widget (OSD) configuration structures (see NETClient).
namespace RenreTro
{
    public struct NET_AV_CFG_VideoWidget
    {
        public int nStructSize;
        public NET_AV_CFG_VideoWidgetChannelTitle stuChannelTitle;
        public NET_AV_CFG_VideoWidgetTimeTitle stuTimeTitle;
        public NET_AV_CFG_VideoWidgetCover[] stuCovers;
        public NET_AV_CFG_VideoWidgetCustomTitle[] stuCustomTitle;
        public NET_AV_CFG_VideoWidgetSensorInfo[] stuSensorInfo;
        public NET_AV_CFG_VideoWidgetCover stuGPSTitle;
        public NET_AV_CFG_VideoWidgetCover stuCarNoTitle;
    }
}
