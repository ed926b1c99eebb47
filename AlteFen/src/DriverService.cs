/*
 * Keeps a static table from supplier key to setup action, and Init loads the JSON config and runs
 * the action whose key matches its supplier, logging before and after. Actions must be added
 * through AddDrivder before Init, which looks them up once.
 */
using common;
using System;
using System.Collections.Generic;

namespace AlteFen
{
    public class DriverService
    {
        internal static Dictionary<string, Action<FsConfig>> Drivers = new Dictionary<string, Action<FsConfig>>();

        public static void AddDrivder(string key, Action<FsConfig> action)
        {
            // Dictionary.Add throws on a key already present, so each supplier key can be
            // registered only once.
            Drivers.Add(key, action);
        }

        public static void Init()
        {
            var config = FsConfig.ReadConfig();
            if (config == null)
            {
                LogHelper.WriteLog("配置文件为空，初始化失败，请检查配置目录下的124.json文件或里边内容是否存在.", "");
                return;
            }
            // A null or empty SupplierType is looked up under the key "无", so a driver registered
            // under that key handles configs with no supplier.
            var exit = Drivers.TryGetValue(string.IsNullOrEmpty(config.SupplierType) ? "无" : config.SupplierType, out var action);
            if (config.EquipmentType != "" && exit && action != null)
            {
                LogHelper.WriteLog($"{config.SupplierType}--{config.EquipmentType}初始化开始。", "");
                action(config);
                LogHelper.WriteLog($"{config.SupplierType}--{config.EquipmentType}初始化完成。", "");
            }
        }
    }
}
