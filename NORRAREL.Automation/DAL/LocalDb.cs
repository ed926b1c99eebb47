/*
 * Writes error records and get-off records into the same local.db as ExpWayBillCheckDAL, using its
 * Open for the connection. Each method creates its own table if it is missing, then inserts one
 * row stamped with local time as yyyy-MM-dd HH:mm:ss text. The connection is disposed afterward.
 */
using System;

namespace NORRAREL.Automation.DAL
{
    /// <summary>
    /// 本地库（与 ExpWayBillCheckDAL 同库）：下车记录与异常记录
    /// </summary>
    public class LocalDb
    {
        /// <summary>
        /// 写入一条异常记录：标题、内容、处置建议、车厢、唯一键
        /// </summary>
        public int InsertErrorData(string title, string content, string advice, string carriage, string uniqueKey)
        {
            using (var conn = ExpWayBillCheckDAL.Open())
            using (var cmd = conn.CreateCommand())
            {
                // ErrorData has no primary key, so repeating a uniqueKey adds another row instead
                // of failing.
                cmd.CommandText = "CREATE TABLE IF NOT EXISTS ErrorData (UniqueKey TEXT, Title TEXT, Content TEXT, Advice TEXT, Carriage TEXT, CreateTime TEXT)";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "INSERT INTO ErrorData (UniqueKey, Title, Content, Advice, Carriage, CreateTime) VALUES (@UniqueKey, @Title, @Content, @Advice, @Carriage, @CreateTime)";
                cmd.Parameters.AddWithValue("@UniqueKey", uniqueKey);
                cmd.Parameters.AddWithValue("@Title", title);
                cmd.Parameters.AddWithValue("@Content", content);
                cmd.Parameters.AddWithValue("@Advice", advice);
                cmd.Parameters.AddWithValue("@Carriage", carriage);
                // The stamp is the time of insert, not the time the error happened.
                cmd.Parameters.AddWithValue("@CreateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 写入一条下车记录（操作类型、单号、记录 JSON），成功返回 0
        /// </summary>
        public int InsertGetOffData(string opType, string waybillNo, string record)
        {
            using (var conn = ExpWayBillCheckDAL.Open())
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "CREATE TABLE IF NOT EXISTS GetOffData (OpType TEXT, WaybillNo TEXT, Record TEXT, CreateTime TEXT)";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "INSERT INTO GetOffData (OpType, WaybillNo, Record, CreateTime) VALUES (@OpType, @WaybillNo, @Record, @CreateTime)";
                cmd.Parameters.AddWithValue("@OpType", opType);
                cmd.Parameters.AddWithValue("@WaybillNo", waybillNo);
                cmd.Parameters.AddWithValue("@Record", record);
                cmd.Parameters.AddWithValue("@CreateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                // Maps the affected count onto this method's own codes: one row gives 0 and any
                // other count gives -1. Database errors still throw instead of returning -1.
                return cmd.ExecuteNonQuery() == 1 ? 0 : -1;
            }
        }
    }
}
