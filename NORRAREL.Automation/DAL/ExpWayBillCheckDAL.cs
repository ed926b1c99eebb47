/*
 * Data access for the SQLite file Data\local.db under the app base directory. Open creates the
 * folder, opens a connection and makes sure the ExpDeviceStatus and ExpWayBillCheck tables exist.
 * Every caller, LocalDb included, therefore gets a ready schema without a separate setup step.
 * Each public method here opens its own connection, runs one parameterized statement, and returns
 * the number of affected rows.
 */
using System;
using System.IO;
using Mono.Data.Sqlite;
using NORRAREL.Automation.Model.DBModel;

namespace NORRAREL.Automation.DAL
{
    /// <summary>
    /// 本地库（程序目录\Data\local.db）
    /// </summary>
    public static class ExpWayBillCheckDAL
    {
        /// <summary>
        /// Returns an open connection that the caller owns and must dispose. The CREATE TABLE IF
        /// NOT EXISTS statements run on every open, so each call pays for two extra statements even
        /// once the tables exist.
        /// </summary>
        internal static SqliteConnection Open()
        {
            var dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            Directory.CreateDirectory(dir);
            var conn = new SqliteConnection("Data Source=" + Path.Combine(dir, "local.db"));
            conn.Open();
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "CREATE TABLE IF NOT EXISTS ExpDeviceStatus (Id TEXT PRIMARY KEY, SaveTime TEXT, Status INTEGER, Request TEXT, Response TEXT, EXTEND1 TEXT, EXTEND2 TEXT, EXTEND3 TEXT)";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "CREATE TABLE IF NOT EXISTS ExpWayBillCheck (Id TEXT PRIMARY KEY, WaybillNo TEXT, CreateTime TEXT, ModifyTime TEXT, OpCode INTEGER, Request TEXT, Response TEXT, Status INTEGER, ExecuteSubject INTEGER, DeviceType TEXT, EXTEND6 TEXT)";
                cmd.ExecuteNonQuery();
            }
            return conn;
        }

        /// <summary>
        /// Id is the primary key, so inserting a duplicate Id throws a constraint error instead of
        /// returning 0.
        /// </summary>
        public static int InsertDeviceStatusData(ExpDeviceStatusModel model)
        {
            using (var conn = Open())
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "INSERT INTO ExpDeviceStatus (Id, SaveTime, Status, Request, Response, EXTEND1, EXTEND2, EXTEND3) VALUES (@Id, @SaveTime, @Status, @Request, @Response, @E1, @E2, @E3)";
                cmd.Parameters.AddWithValue("@Id", model.Id);
                cmd.Parameters.AddWithValue("@SaveTime", model.SaveTime);
                cmd.Parameters.AddWithValue("@Status", model.Status);
                cmd.Parameters.AddWithValue("@Request", model.Request);
                cmd.Parameters.AddWithValue("@Response", model.Response);
                cmd.Parameters.AddWithValue("@E1", model.EXTEND1);
                cmd.Parameters.AddWithValue("@E2", model.EXTEND2);
                cmd.Parameters.AddWithValue("@E3", model.EXTEND3);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A duplicate Id throws on the primary key; OpCode, Status and ExecuteSubject are stored
        /// as integers and the times as text.
        /// </summary>
        public static int InsertExpWayBillCheck(ExpWayBillCheckModel model)
        {
            using (var conn = Open())
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "INSERT INTO ExpWayBillCheck (Id, WaybillNo, CreateTime, ModifyTime, OpCode, Request, Response, Status, ExecuteSubject, DeviceType, EXTEND6) VALUES (@Id, @WaybillNo, @CreateTime, @ModifyTime, @OpCode, @Request, @Response, @Status, @ExecuteSubject, @DeviceType, @EXTEND6)";
                cmd.Parameters.AddWithValue("@Id", model.Id);
                cmd.Parameters.AddWithValue("@WaybillNo", model.WaybillNo);
                cmd.Parameters.AddWithValue("@CreateTime", model.CreateTime);
                cmd.Parameters.AddWithValue("@ModifyTime", model.ModifyTime);
                cmd.Parameters.AddWithValue("@OpCode", model.OpCode);
                cmd.Parameters.AddWithValue("@Request", model.Request);
                cmd.Parameters.AddWithValue("@Response", model.Response);
                cmd.Parameters.AddWithValue("@Status", model.Status);
                cmd.Parameters.AddWithValue("@ExecuteSubject", model.ExecuteSubject);
                cmd.Parameters.AddWithValue("@DeviceType", model.DeviceType);
                cmd.Parameters.AddWithValue("@EXTEND6", model.EXTEND6);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Updates every row whose SaveTime text matches exactly. The return can exceed 1 when
        /// several reports share a timestamp, and is 0 when none match. status must parse as an
        /// int: "1" works, while null or "ok" makes int.Parse throw.
        /// </summary>
        public static int UpdateDeviceStatusStatus(string status, string saveTime)
        {
            using (var conn = Open())
            using (var cmd = conn.CreateCommand())
            {
                cmd.CommandText = "UPDATE ExpDeviceStatus SET Status = @Status WHERE SaveTime = @SaveTime";
                cmd.Parameters.AddWithValue("@Status", int.Parse(status));
                cmd.Parameters.AddWithValue("@SaveTime", saveTime);
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
