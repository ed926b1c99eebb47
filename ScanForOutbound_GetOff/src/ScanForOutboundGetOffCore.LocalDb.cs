/*
 * Helpers of ScanForOutboundGetOffCore that build a time-based key, return the current car sign
 * value, and store get-off records in the local database as JSON.
 */
using System;
using common;
using Newtonsoft.Json;
using NORRAREL.Automation.DAL;

namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore
    {
        // Names the InsertDataToList body in ScanForOutboundGetOffCore.HistoryDeleteAndWcs.cs uses.
        private readonly LocalDb localDb = new LocalDb();

        /// <summary>
        /// 小车厢：当前车签
        /// </summary>
        private string GetSmallCarriageValue()
        {
            // Returns GetCarSignNumValue unchanged, so both always give the same value.
            return GetCarSignNumValue();
        }

        /// <summary>
        /// 24 小时内唯一的键：前缀 + 时刻（时分秒毫秒）
        /// </summary>
        private string Get24HoureUniqueKey(string prefix)
        {
            // The key repeats every day and within one millisecond; for example, prefix "A" at
            // 14:05:09.123 gives "A140509123".
            return prefix + DateTime.Now.ToString("HHmmssfff");
        }

        /// <summary>
        /// 下车记录写入本地库，成功返回 0
        /// </summary>
        private int InsertData(QueueGetOffEntity entity, string opType)
        {
            // The whole entity is serialized to JSON with Newtonsoft, and entity.code is passed
            // separately as its key.
            return localDb.InsertGetOffData(opType, entity.code, JsonConvert.SerializeObject(entity));
        }
    }
}
