using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;

namespace ElroLin.Vo
{
    /// <summary>
    /// Holds everything known about one parcel: code, weights, measurement result, images, ports
    /// and timing.
    /// </summary>
    public class PackageItem
    {
        /// <summary>
        /// One logger shared by all parcels.
        /// </summary>
        private static readonly NLog.ILogger _logger = NLog.LogManager.GetCurrentClassLogger();
        private HkImage _image;
        /// <summary>
        /// 重量排序时图片 0：原图 1：重量选择后的图片 2：卷铺图
        /// </summary>
        public int WeightIdx;
        /// <summary>
        /// 再投重量等测量数据
        /// </summary>
        private CheckResult _checkResult;
        /// <summary>
        /// 重量
        /// </summary>
        private double? _weight;
        /// <summary>
        /// 复核条码
        /// </summary>
        private string _checkCode;
        /// <summary>
        /// 复核口
        /// </summary>
        private PortData _checkPort;
        /// <summary>
        /// VMS称重数据
        /// </summary>
        private List<string> _vmsWeights;
        /// <summary>
        /// VMS编码
        /// </summary>
        private string _vmsCode;
        /// <summary>
        /// 识别图片
        /// </summary>
        private List<HkImage> _imgList;
        /// <summary>
        /// 当前最大的图片长度
        /// </summary>
        private int _maxImgLen;
        /// <summary>
        /// 通过回调函数时的时间戳
        /// </summary>
        private long _recognizedTime;
        /// <summary>
        /// 图片是否已经被获取
        /// </summary>
        private bool _imgIsGeted;
        /// <summary>
        /// 单张：最终结果
        /// </summary>
        private string _code;
        /// <summary>
        /// 单张：所有相机的解析结果
        /// </summary>
        private List<NoReadImg> _imgs;
        /// <summary>
        /// 单张：临时值，判断单张是否有效
        /// </summary>
        private bool? _isInvalid;
        /// <summary>
        /// 单张：临时值，当前最好的图片序号
        /// </summary>
        private int? _bestIndex;
        /// <summary>
        /// 获取条码开始时间
        /// </summary>
        private long _triggerTime;
        /// <summary>
        /// 回调函数时的时间
        /// </summary>
        private long _callbackTime;
        /// <summary>
        /// 图片解析Id
        /// </summary>
        private long _frameId;
        /// <summary>
        /// 图片解析子Id
        /// </summary>
        private List<string> _subFrameIds;
        /// <summary>
        /// 包id
        /// </summary>
        private int _packageId;
        /// <summary>
        /// 发包的实际口
        /// </summary>
        private byte[] _sendPortBuffer;
        /// <summary>
        /// Null means no port has been selected yet.
        /// </summary>
        private int? _selectedPortIndex;
        /// <summary>
        /// 是否为回退口，用来做发送格口的控制
        /// </summary>
        public bool IsSendPort { get; set; }
        /// <summary>
        /// Set once the parcel has been handled, with _handledTime recording when.
        /// </summary>
        private bool _isHandled;
        private long _handledTime;
        /// <summary>
        /// Lock object for this parcel's state; it is null until assigned elsewhere.
        /// </summary>
        private object _syncRoot;

        /// <summary>
        /// Joins VMS weights, code, SizeX, the global last weight, VMS code and volume with "-".
        /// Throws if _vmsWeights or _checkResult is null, so both must be set before reading this.
        /// </summary>
        public string StrCode => string.Join("|", this._vmsWeights) + "-" + this._code + "-" + this._checkResult.SizeX + "-" + ElroLin.Helpers.CommonData.LastWeight + "-" + this._vmsCode + "-" + this._checkResult.Volume;
    }
}
