// Calls each bag-lease API of UHFServices.RequestServices as a PDA user would, against the running
// BagLeaseServer replacement (its addresses are set in App.config).
using System;
using System.Collections.Generic;
using Entities;
using Newtonsoft.Json;
using UHFServices;

namespace UHFServicesExample
{
    public static class Program
    {
        /// <summary>
        /// Runs every call once, in a fixed order with fixed sample values, and prints each result
        /// through Show; nothing is checked, so a failing call shows up only in its printed fields.
        /// </summary>
        public static void Main()
        {
            // Taken once and passed to every scan below, so all uploads in one run carry the same
            // scan time, to the second.
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Show("login", RequestServices.Login(new UserLogin { uCode = "1001", userPasswd = "123456", ver = "1.0", sys_sn = "PDA-01" }));
            Show("scan upload", RequestServices.ScanData1(new List<ScanList>
            {
                new ScanList { scanType = "1", tagIfid = "E28011700000020A1B2C3D01", scanSite = "S001", relationSite = "S002", scanTime = now, scanManId = "1001" },
                new ScanList { scanType = "2", tagIfid = "E28011700000020A1B2C3D02", scanSite = "S001", scanTime = now, scanManId = "1001" }
            }, "PDA-01"));
            Show("task list", RequestServices.GetTask("1001", 0, 1, "PDA_LEASE_APPLY_RECORD"));
            Show("outbound task list", RequestServices.GetATask("1001", 2, "PDA_LEASE_ALICATION_LIST_TASK", 1));
            // Task 501 is claimed before it is finished: the replacement server finishes only a
            // task that is already claimed.
            Show("claim task", RequestServices.CheckTask(501, 1));
            Show("finish task", RequestServices.SurekTask(501));
            Show("repair info", RequestServices.GetRepairInfoByTagIfid("E28011700000020A1B2C3D01"));
            // Inbounds the first tag of the upload above, this time given by its id alone in a
            // plain list.
            Show("return bag inbound", RequestServices.ScanData2(new List<string> { "E28011700000020A1B2C3D01" }, "1001", "S001", now, "2"));
            Show("factory stock-in", RequestServices.ScanDataFactoryStockIn(new ScanListFactory
            {
                scanType = "44", tagIfids = new List<string> { "E28011700000020A1B2C3D02" }, scanSite = "F01", scanTime = now, scanMandId = "1001"
            }, "PDA-01"));
            Show("warehouse stock-in", RequestServices.ScanDataWarehouseStockIn(new ScanListFactory
            {
                scanType = "48", tagIfids = new List<string> { "E28011700000020A1B2C3D03", "E28011700000020A1B2C3D04" }, scanSite = "W01", scanTime = now, scanMandId = "1001"
            }, "PDA-01"));
        }

        /// <summary>
        /// Takes the job label only for the printed line.
        /// </summary>
        private static void Show(string job, ReturnMsg r)
        {
            // A null result prints "no answer"; otherwise data goes through Json.NET, so a result
            // whose data is null prints data=null.
            Console.WriteLine(job + ": " + (r == null ? "no answer" : "success=" + r.success + " message=" + r.message + " errorMsg=" + r.errorMsg + " data=" + JsonConvert.SerializeObject(r.data)));
        }
    }
}
