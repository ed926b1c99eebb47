using MvCodeReaderSDKNet;
using NLog;

namespace ElroLin.Vo
{
    public class HkImage
    {
        private static readonly ILogger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Raw frame bytes. The length, width and height below are stored separately, and nothing
        /// here derives one from the others.
        /// </summary>
        private byte[] imageBuffer;

        private MvCodeReader.MvCodeReaderGvspPixelType m_enPixelType;

        /// <summary>
        /// 图片长度
        /// </summary>
        private int imageLen;

        /// <summary>
        /// 图片宽度
        /// </summary>
        private int imageWidth;

        /// <summary>
        /// 图片高度
        /// </summary>
        private int imageHeight;

        /// <summary>
        /// 标识
        /// </summary>
        private string mac;

        /// <summary>
        /// 二维码
        /// </summary>
        private string code;
    }
}
