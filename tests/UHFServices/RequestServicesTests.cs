/*
 * Calls RequestServices against the bag-lease server from BagLeaseFixture, whose answers come from
 * bagdata.json. The tests cover login, scan uploads, task listing and claiming, repair info per
 * tag, and stock-in operations. All tests share one server, so what one test changes (use counts,
 * claimed tasks, stocked tags) stays for the others.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Entities;
using Newtonsoft.Json;
using UHFServices;
using Xunit;

namespace Tests.UHFServices
{
    public class RequestServicesTests : IClassFixture<BagLeaseFixture>
    {
        /// <summary>
        /// The four tags differ only in their last digit.
        /// </summary>
        private const string Tag1 = "E28011700000020A1B2C3D01", Tag2 = "E28011700000020A1B2C3D02",
            Tag3 = "E28011700000020A1B2C3D03", Tag4 = "E28011700000020A1B2C3D04";
        private readonly BagLeaseFixture server;

        public RequestServicesTests(BagLeaseFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void Login_answers_the_user_of_the_data_file_and_refuses_a_wrong_password()
        {
            ReturnMsg ok = RequestServices.Login(new UserLogin { uCode = "1001", userPasswd = "123456" });
            Assert.True(ok.success);
            Assert.Contains("Wang Fang", JsonConvert.SerializeObject(ok.data));
            // The same user with a wrong password is refused.
            Assert.False(RequestServices.Login(new UserLogin { uCode = "1001", userPasswd = "x" }).success);
        }

        [Fact]
        public void Scan_upload_of_two_tags_is_taken_and_counts_the_outbound_use()
        {
            ReturnMsg r = RequestServices.ScanData1(new List<ScanList>
            {
                new ScanList { scanType = "1", tagIfid = Tag1, scanSite = "S001", scanTime = "2024-05-01 10:00:00" },
                new ScanList { scanType = "2", tagIfid = Tag2, scanSite = "S001", scanTime = "2024-05-01 10:00:00" }
            }, "PDA-01");
            Assert.True(r.success);
            // Both scans, one of type 1 and one of type 2, are accepted.
            Assert.Equal("2 of 2 scans taken", r.message);
            // After the upload, repair info reports a use count of "4" for Tag1.
            Assert.Equal("4", RequestServices.GetRepairInfoByTagIfid(Tag1).data);
        }

        [Fact]
        public void Task_list_gives_the_open_tasks_of_the_users_site()
        {
            ReturnMsg r = RequestServices.GetTask("1001", 1, 1, "PDA_LEASE_APPLY_RECORD");
            Assert.True(r.success);
            Assert.Contains("\"APPLY_ID\":503", JsonConvert.SerializeObject(r.data));
        }

        [Fact]
        public void A_task_is_claimed_once_then_finished()
        {
            // The first claim of task 502 succeeds and a second claim of the same task fails.
            // Because of this, the test works only once per server run.
            Assert.True(RequestServices.CheckTask(502, 1).success);
            Assert.False(RequestServices.CheckTask(502, 1).success);
            ReturnMsg r = RequestServices.SurekTask(502);
            Assert.True(r.success);
            // Finishing the task reports status 3.
            Assert.Contains("\"status\":3", JsonConvert.SerializeObject(r.data));
        }

        [Fact]
        public void Repair_info_gives_use_count_and_remarks_of_the_tag()
        {
            ReturnMsg r = RequestServices.GetRepairInfoByTagIfid(Tag4);
            Assert.True(r.success);
            // The use count comes back in data; the remarks come back in message.
            Assert.Equal("7", r.data);
            Assert.Contains("strap broken", r.message);
            Assert.Contains("carrier pays", r.message);
        }

        [Fact]
        public void Return_bag_inbound_stocks_the_tags_at_the_site()
        {
            // Stocks Tag2 in at site S002 and checks the reported count and site.
            ReturnMsg r = RequestServices.ScanData2(new List<string> { Tag2 }, "1001", "S002", "2024-05-01 10:00:00", "2");
            Assert.True(r.success);
            Assert.StartsWith("1 tags into S002", r.message);
        }

        [Fact]
        public void Factory_and_warehouse_stock_in_are_signed_and_stock_the_tags()
        {
            // One object serves both calls. Type 44 at F01 goes to the factory stock-in; scanType
            // and scanSite are then changed to 48 and W01 for the warehouse stock-in.
            var data = new ScanListFactory { scanType = "44", tagIfids = new List<string> { Tag3 }, scanSite = "F01", scanTime = "2024-05-01 10:00:00", scanMandId = "王1001" };
            Assert.StartsWith("1 tags into F01", RequestServices.ScanDataFactoryStockIn(data, "PDA-01").message);
            data.scanType = "48";
            data.scanSite = "W01";
            Assert.StartsWith("1 tags into W01", RequestServices.ScanDataWarehouseStockIn(data, "PDA-01").message);
        }

        [Fact]
        public void A_request_signed_with_a_wrong_key_is_refused()
        {
            // Swaps RequestApi's private static key by reflection and restores it in finally,
            // because every other test signs with the same static value.
            FieldInfo key = typeof(RequestApi).GetField("key", BindingFlags.NonPublic | BindingFlags.Static);
            object right = key.GetValue(null);
            key.SetValue(null, "WRONG");
            try
            {
                // The two calls report the refusal differently: Login gives "signature check
                // failed", and ScanData2 gives its own failure text.
                Assert.Equal("signature check failed", RequestServices.Login(new UserLogin { uCode = "1001", userPasswd = "123456" }).errorMsg);
                Assert.Equal("失败", RequestServices.ScanData2(new List<string> { Tag1 }, "1001", "S001", "2024-05-01 10:00:00", "2").errorMsg);
            }
            finally
            {
                key.SetValue(null, right);
            }
        }
    }
}
