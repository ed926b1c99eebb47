/*
 * Holds the port settings (name, baud rate, parity, data and stop bits), supplier and equipment
 * choice, and per-supplier timing commands that are loaded from and saved to config/124.json with
 * Newtonsoft.Json. Each property with a backing field is set through SetField, which raises
 * PropertyChanged only when the value really changes. ReadConfig builds a new instance from the
 * file, and Save first notifies SaveConfig subscribers and then writes the current instance back
 * to the same path. The small item classes pair channels with floors and turn delay, run time and
 * speed into three-byte commands.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;

namespace AlteFen
{
    public class FsConfig : INotifyPropertyChanged
    {
        /// <summary>
        /// Returned by JunAnControlCmd whenever no command array is configured or the configured
        /// one is empty.
        /// </summary>
        private int[] _defaultJunAnControlCmd = new int[] { 8, 6, 0, 2, 0, 2, 1, 0, 254, 61 };//郡安控制起始位
        /// <summary>
        /// These initial values stay in place when the JSON omits the matching keys, because
        /// Newtonsoft only sets members that appear in the file.
        /// </summary>
        private int _cmdInterval = 50;
        private byte _rotationInterval = 78;
        private byte _speed = 60;
        private string _equipmentType;
        public string EquipmentType
        {
            get { return _equipmentType; }
            set { SetField(ref _equipmentType, value); }
        }

        /// <summary>
        /// Nullable, so a missing value stays null instead of reading as index 0.
        /// </summary>
        private int? _equipmentTypeIndex;

        public int? EquipmentTypeIndex
        {
            get { return _equipmentTypeIndex; }
            set { SetField(ref _equipmentTypeIndex, value); }
        }
        private string _supplierType;

        public string SupplierType
        {
            get { return _supplierType; }
            set { SetField(ref _supplierType, value); }
        }

        private string _agreementType;
        public string AgreementType
        {
            get { return _agreementType; }
            set { SetField(ref _agreementType, value); }
        }

        private string _comName;
        public string ComName
        {
            get { return _comName; }
            set { SetField(ref _comName, value); }
        }


        private int _baudRate;

        public int BaudRate
        {
            get { return _baudRate; }
            set { SetField(ref _baudRate, value); }
        }

        private int _parity;

        public int Parity
        {
            get { return _parity; }
            set { SetField(ref _parity, value); }
        }

        private int _dataBits;

        public int DataBits
        {
            get { return _dataBits; }
            set { SetField(ref _dataBits, value); }
        }


        private int _stopBits;

        public int StopBits
        {
            get { return _stopBits; }
            set { SetField(ref _stopBits, value); }
        }

        private List<FsConfigItem> _configItems;

        public List<FsConfigItem> ConfigItems
        {
            get { return _configItems; }
            set { SetField(ref _configItems, value); }
        }
        /// <summary>
        /// 请求超时
        /// </summary>
        public Byte RotationInterval
        {
            get { return _rotationInterval; }
            set
            {
                SetField(ref _rotationInterval, value);
            }
        }

        /// <summary>
        /// 指令间隔
        /// </summary>
        public int CmdInterval
        {
            get { return _cmdInterval; }
            set { SetField(ref _cmdInterval, value); }
        }

        /// <summary>
        /// 星捷配置
        /// </summary>
        private GardaLiaSettingItem[] _gardaLiaSettingItems;

        /// <summary>
        /// 星捷配置
        /// </summary>
        public GardaLiaSettingItem[] GardaLiaSettingItems
        {
            get { return _gardaLiaSettingItems; }
            set { SetField(ref _gardaLiaSettingItems, value); }
        }

        private int _serverPort;

        /// <summary>
        /// 服务器端口
        /// </summary>
        public int ServerPort
        {
            get { return _serverPort; }
            set { SetField(ref _serverPort, value); }
        }

        /// <summary>
        /// 郡安控制指令
        /// </summary>
        public int[] JunAnControlCmd
        {
            get
            {
                // A null or zero-length array falls back to the default, so callers never get null
                // or empty here; for example, a file holding [] yields the ten-element default,
                // and because Save serializes through this getter, that default is then written to
                // the file.
                return _junAnControlCmd != null && _junAnControlCmd.Length > 0 ? _junAnControlCmd : _defaultJunAnControlCmd;
            }
            set { SetField(ref _junAnControlCmd, value); }
        }

        private int[] _junAnControlCmd;

        /// <summary>
        /// 顶升货叉配置
        /// </summary>
        public string MaxFloor { get; set; }

        private int? _maxPool;
        public int? MaxPool
        {
            get { return _maxPool; }
            set { SetField(ref _maxPool, value); }
        }

        /// <summary>
        /// 顺舟速度默认60
        /// </summary>
        public byte Speed
        {
            get { return _speed; }
            set { SetField(ref _speed, value); }
        }

        /// <summary>
        /// The path is relative, so File resolves it against the process's current working
        /// directory.
        /// </summary>
        private const string configPath = "config/124.json";

        public static FsConfig ReadConfig()
        {
            // A missing file gives null, which DriverService.Init reports as a failed start; a
            // malformed file makes DeserializeObject throw instead.
            if (!File.Exists(configPath))
            {
                return null;
            }

            string result = File.ReadAllText(configPath);
            return JsonConvert.DeserializeObject<FsConfig>(result);
        }

        //可给界面处理展示使用
        public static event Action<FsConfig> SaveConfig;
        /// <summary>
        /// SaveConfig is static, so its subscribers hear about saves of every instance; it fires
        /// before the write, so a handler that changes this instance's properties changes what is
        /// written.
        /// </summary>
        public void Save()
        {
            SaveConfig?.Invoke(this);
            string json = JsonConvert.SerializeObject(this, Formatting.Indented);
            // This overwrites the whole file, and it throws if the config directory does not
            // exist.
            File.WriteAllText(configPath, json);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // The default comparer uses reference equality for arrays and lists, so assigning a
            // new array with the same contents counts as a change, while editing the existing
            // array in place raises nothing.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            // The name comes from CallerMemberName in the calling property setter, for example
            // "BaudRate".
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// This is null when the file has no entry for it.
        /// </summary>
        private NorrarelSettingItem[] _norrarelSettingItems;

        /// <summary>
        /// 顺舟配置
        /// </summary>
        public NorrarelSettingItem[] NorrarelSettingItems
        {
            get { return _norrarelSettingItems; }
            set { SetField(ref _norrarelSettingItems, value); }
        }
    }

    /// <summary>
    /// Links a channel to a floor, both kept as strings exactly as read from the JSON.
    /// </summary>
    public class FsConfigItem
    {
        public string Channel { get; set; }
        public string Floor { get; set; }
    }

    /// <summary>
    /// 星捷配置
    /// </summary>
    public class GardaLiaSettingItem
    {
        /// <summary>
        /// 延时时间
        /// </summary>
        public Byte DelayTime { get; set; }

        /// <summary>
        /// 运行时间
        /// </summary>
        public Byte OperationTime { get; set; }

        /// <summary>
        /// 运行速度
        /// </summary>
        public Byte RunningSpeed { get; set; }

        /// <summary>
        /// 转换为字节
        /// </summary>
        /// <returns></returns>
        public byte[] ToCmds()
        {
            // The byte order is delay, run time, speed; for example, DelayTime 5, OperationTime 10
            // and RunningSpeed 60 give {5, 10, 60}.
            return new byte[] { DelayTime, OperationTime, RunningSpeed };
        }
    }

    /// <summary>
    /// 顺舟配置
    /// </summary>
    public class NorrarelSettingItem
    {
        /// <summary>
        /// 延时时间
        /// </summary>
        public Byte DelayTime { get; set; }

        /// <summary>
        /// 运行时间
        /// </summary>
        public Byte OperationTime { get; set; }

        /// <summary>
        /// 运行速度
        /// </summary>
        public Byte RunningSpeed { get; set; }

        /// <summary>
        /// 转换为字节
        /// </summary>
        /// <returns></returns>
        public byte[] ToCmds()
        {
            // Same three-byte layout as GardaLiaSettingItem.ToCmds.
            return new byte[] { DelayTime, OperationTime, RunningSpeed };
        }
    }
}
