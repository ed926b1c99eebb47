/*
 * Defines the data shapes used by the form. Two enums nested in the core class name its operating
 * modes and display positions, and plain holder classes carry a scanned code, its dimensions and a
 * per-scan request. OnCodeGetReqVo gathers flags and identifiers together with a PackageSize and a
 * ReqIoType. Its Clone calls the Clone of each nested object, so a copy shares no mutable object
 * with its source. None of the classes validate or convert the values they hold.
 */
using HttpTransport;
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.CompilerServices;
using NorrarelWebViewFramework;

namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore : WebCore
    {
    /// <summary>
    /// The numbers have gaps: only 5 to 8 and 12 to 14 are defined. Casting any other integer, such
    /// as 9, yields an enum value with no name, for which Enum.IsDefined returns false.
    /// </summary>
    public enum SystemMode
        {
            /// <summary>
            /// 疯狂码揽件—称重模式
            /// </summary>
            CrazyCode = 5,

            /// <summary>
            /// 快手-增加横幅-揽件-扫码枪揽件
            /// </summary>
            QuickHandAddCrossBand = 6,

            /// <summary>
            /// 快手-没有任何辅助功能-揽件-扫码枪揽件
            /// </summary>
            QuickHandAddNone = 7,

            /// <summary>
            /// 快手-增加摆臂-揽件-扫码枪揽件
            /// </summary>
            QuickHandAddSwingArm = 8,

            /// <summary>
            /// 大网-增加摆臂-揽件-扫码枪揽件
            /// </summary>
            DwsAddSwingArm = 12,
            /// <summary>
            /// 大网-没有任何辅助功能-揽件-扫码枪揽件
            /// </summary>
            DwsAddNone = 13,
            /// <summary>
            /// 大网-增加横幅-揽件-扫码枪揽件
            /// </summary>
            DwsAddCrossBand=14
        }

        /// <summary>
        /// Values run without gaps from Index = 0 to Tips = 12, thirteen entries, so casting a
        /// member to int gives a zero-based position. Being private, the enum is usable only inside
        /// ScanForOutboundGetOffCore, including its other partial parts.
        /// </summary>
        private enum displayData
        {
            Index = 0,
            Code = 1,
            CarSignNum = 2,
            NextOrgCode = 3,
            Weight = 4,
            InputWeight = 5,
            VolWeight = 6,
            Length = 7,
            Width = 8,
            Height = 9,
            ScanTime = 10,
            Status = 11,
            Tips = 12
        }
    }

    /// <summary>
    /// The empty constructor leaves Size null, so a caller must assign a FormSize before reading
    /// Size.Width or the other dimensions.
    /// </summary>
    public class InputFormValue
    {
        private string code;
        private FormSize size;
        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }
        public FormSize Size
        {
            get
            {
                return size;
            }
            set
            {
                size = value;
            }
        }
        public InputFormValue()
        {
        }
    }

    /// <summary>
    /// The dimensions are doubles that default to 0 when unset, so an unassigned side cannot be
    /// told apart from a measured zero.
    /// </summary>
    public class FormSize
    {
        private double width;
        private double length;
        private double height;
        public double Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }
        public double Length
        {
            get
            {
                return length;
            }
            set
            {
                length = value;
            }
        }
        public double Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }
        public FormSize()
        {
        }
    }

    /// <summary>
    /// Measurements, including both weights, are held as strings rather than numbers, so any
    /// arithmetic needs the caller to parse them. The three Lock flags are separate booleans, one
    /// per side.
    /// </summary>
    public class PackageSize
    {
        public string Length;
        public string Width;
        public string Height;
        public string Weight;
        public string InputWeight;
        public string VolumnWeight;
        public bool LengthLock;
        public bool WidthLock;
        public bool HeightLock;
        /// <summary>
        /// Copies all nine fields into a new instance. Since the strings are immutable and the rest
        /// are bools, changing the copy never alters the original.
        /// </summary>
        public PackageSize Clone()
        {
            return new PackageSize
            {
                Width = Width,
                Height = Height,
                HeightLock = HeightLock,
                InputWeight = InputWeight,
                Length = Length,
                LengthLock = LengthLock,
                VolumnWeight = VolumnWeight,
                Weight = Weight,
                WidthLock = WidthLock
            };
        }
    }

    public class ReqIoType
    {
        public string ChangeAddressType;
        public string ReturnType;
        /// <summary>
        /// Both fields are immutable strings, so the returned instance is fully independent of the
        /// source.
        /// </summary>
        public ReqIoType Clone()
        {
            return new ReqIoType
            {
                ChangeAddressType = ChangeAddressType,
                ReturnType = ReturnType
            };
        }
    }

    /// <summary>
    /// No constructor or initializer sets PackageSize or ReqIoType, so both start null on a new
    /// instance.
    /// </summary>
    public class OnCodeGetReqVo
    {
        public bool NextWebPointLock;
        public bool LWHDisable;
        public bool SetOptAreaRequired;
        public bool IsNeedVoiceLayerDisable;
        public string PacketCode;
        public string NextOrgCode;
        public PackageSize PackageSize;
        public string CarSignNum;
        public string CarSignNum2;
        public bool HasOperation;
        public string RecvType;
        public string NextWebPointName;
        public string NextWebPoint;
        public bool IsNeedVoiceLayer;
        public bool NotCheckReScan;
        public bool AutoCreateCarCodeCheckBox;
        public bool AutoGetNextOrgCode;
        public ReqIoType ReqIoType;
        public bool LockedCarSignNum;
        public bool LockedCarSignNum2;
        public bool IsNeedWeight;
        public bool RecvTypeLock;
        public bool CkOverWeightPromot;
        public string CarNumInfo;
        public string CarNumInfo2;
        public bool IsNeedHKVoice;
        /// <summary>
        /// Copies all 26 fields. The nested PackageSize and ReqIoType are copied through their own
        /// Clone, so both must be non-null first or a NullReferenceException is thrown. After
        /// cloning, setting clone.PackageSize.Weight leaves the source's PackageSize.Weight
        /// unchanged.
        /// </summary>
        public OnCodeGetReqVo Clone()
        {
            return new OnCodeGetReqVo
            {
                NextWebPointLock = NextWebPointLock,
                LWHDisable = LWHDisable,
                SetOptAreaRequired = SetOptAreaRequired,
                IsNeedVoiceLayerDisable = IsNeedVoiceLayerDisable,
                PacketCode = PacketCode,
                NextOrgCode = NextOrgCode,
                PackageSize = PackageSize.Clone(),
                CarSignNum = CarSignNum,
                CarSignNum2 = CarSignNum2,
                HasOperation = HasOperation,
                RecvType = RecvType,
                NextWebPointName = NextWebPointName,
                NextWebPoint = NextWebPoint,
                IsNeedVoiceLayer = IsNeedVoiceLayer,
                NotCheckReScan = NotCheckReScan,
                AutoCreateCarCodeCheckBox = AutoCreateCarCodeCheckBox,
                AutoGetNextOrgCode = AutoGetNextOrgCode,
                ReqIoType = ReqIoType.Clone(),
                LockedCarSignNum = LockedCarSignNum,
                LockedCarSignNum2 = LockedCarSignNum2,
                IsNeedWeight = IsNeedWeight,
                RecvTypeLock = RecvTypeLock,
                CkOverWeightPromot = CkOverWeightPromot,
                CarNumInfo = CarNumInfo,
                CarNumInfo2 = CarNumInfo2,
                IsNeedHKVoice = IsNeedHKVoice
            };
        }
    }
}
