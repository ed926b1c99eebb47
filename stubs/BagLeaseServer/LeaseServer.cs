// Replacement for the company's bag-lease servers that 002 UHFServices calls: the logistics action
// endpoint (form field logistics_interface) and the hbd repaireFactoryController / returnBagController.
// Each request's MD5 signature is checked the way UHFServices.RequestApi computes it, and each answer is
// computed from the data file (users, tags, tasks, stock), which is kept and changed in memory.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BagLeaseServer
{
    public class LeaseServer
    {
        private const int PageSize = 10;
        private static readonly JsonSerializerSettings Raw = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };
        private readonly JObject db;
        private HttpListener listener;

        public LeaseServer(string dataFile)
        {
            db = JsonConvert.DeserializeObject<JObject>(File.ReadAllText(dataFile, Encoding.UTF8), Raw);
        }

        public void Start(int port)
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Loop()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch { return; }
                string body;
                using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                JObject answer;
                try
                {
                    lock (db)
                        answer = Handle(ctx.Request.Url.AbsolutePath, body);
                }
                catch (Exception ex)
                {
                    answer = new JObject { ["status"] = "1", ["success"] = false, ["errorMsg"] = ex.Message, ["message"] = ex.Message };
                }
                Console.WriteLine(ctx.Request.Url.AbsolutePath + " -> " + (answer == null ? "404" : answer.ToString(Formatting.None)));
                byte[] bytes = Encoding.UTF8.GetBytes(answer == null ? "" : answer.ToString(Formatting.None));
                ctx.Response.StatusCode = answer == null ? 404 : 200;
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        private JObject Handle(string path, string body)
        {
            if (path == "/logistis_action")
                return Action(body);
            string[] parts = path.Trim('/').Split('/');
            if (parts.Length != 3 || parts[0] != "hbd")
                return null;
            if (parts[1] == "returnBagController" && parts[2] == "inBoundReturnBag"
                || parts[1] == "repaireFactoryController" && new[] { "getRepairInfoByTagIfid", "repaireFactoryStockIn", "centralWarehouseStockIn" }.Contains(parts[2]))
                return Controller(parts[2], body);
            return null;
        }

        // Logistics action: {api, userCode, data, data_digest}, digest = md5(JSON(data) + key).
        private JObject Action(string body)
        {
            JObject env = JsonConvert.DeserializeObject<JObject>(HttpUtility.ParseQueryString(body)["logistics_interface"] ?? "{}", Raw);
            JToken data = env["data"];
            if ((string)env["userCode"] != (string)db["userCode"]
                || (string)env["data_digest"] != Md5((data ?? JValue.CreateNull()).ToString(Formatting.None) + (string)db["apiKey"]))
                return Reply(false, "signature check failed", null);
            switch ((string)env["api"])
            {
                case "PDA_LEASE_USER_CHILD_LOGIN":
                    return Login(data);
                case "PDA_LEASE_SCAN_DATA":
                    return Scan(data);
                case "PDA_LEASE_APPLY_RECORD":
                case "PDA_LEASE_ALICATION_LIST_TASK":
                case "PDA_LEASE_ALICATION_INFO_LIST":
                    return ListTasks(data);
                case "claimTask":
                    return ClaimTask(data);
                case "finishTask":
                    return FinishTask(data);
            }
            return Reply(false, "unknown api " + env["api"], null);
        }

        private JObject Login(JToken data)
        {
            JToken user = User((string)data["uCode"]);
            if (user == null || (string)user["userPasswd"] != (string)data["userPasswd"])
                return Reply(false, "wrong user or password", null);
            if ((string)user["userStatus"] != "1")
                return Reply(false, "user disabled", null);
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            return Reply(true, "login ok", new JObject
            {
                ["userSite"] = user["userSite"], ["userName"] = user["userName"], ["userSiteType"] = user["userSiteType"],
                ["userStatus"] = user["userStatus"], ["tokey"] = Md5((string)user["uCode"] + now), ["serverDate"] = now
            });
        }

        // Scan types: 1 out of stock (one more use of the bag), else into the scan site's stock.
        private JObject Scan(JToken data)
        {
            JArray list = (JArray)data["list"];
            if ((string)data["data_size"] != list.Count.ToString())
                return Reply(false, "data_size " + data["data_size"] + " but " + list.Count + " scans", null);
            JArray unknown = new JArray();
            foreach (JToken scan in list)
            {
                JToken tag = Tag((string)scan["tagIfid"]);
                if (tag == null)
                {
                    unknown.Add(scan["tagIfid"]);
                    continue;
                }
                if ((string)scan["scanType"] == "1")
                {
                    Unstock((string)tag["tagIfid"]);
                    tag["useNum"] = (int)tag["useNum"] + 1;
                }
                else
                    Restock((string)tag["tagIfid"], (string)scan["scanSite"]);
            }
            int taken = list.Count - unknown.Count;
            return Reply(unknown.Count == 0, taken + " of " + list.Count + " scans taken", new JObject { ["taken"] = taken, ["unknown"] = unknown });
        }

        // Open tasks (status below 3) of the user's site or the given site, by apply type or task type, one page.
        private JObject ListTasks(JToken data)
        {
            string site = data["siteCode"] != null ? (string)data["siteCode"] : (string)User((string)data["staffAcount"])?["userSite"];
            if (site == null)
                return Reply(false, "unknown user " + data["staffAcount"], null);
            bool byApply = data["ApplyType"] != null;
            int kind = (int)(byApply ? data["ApplyType"] : data["taskType"]);
            int page = Math.Max(1, (int)data["pageNum"]);
            var rows = db["tasks"].Where(t => (string)t["siteCode"] == site && (int)t[byApply ? "applyType" : "taskType"] == kind && (int)t["status"] < 3).ToList();
            JArray pageInfo = new JArray(rows.Skip((page - 1) * PageSize).Take(PageSize).Select((t, i) => byApply
                ? new JObject
                {
                    ["SITE_NAME"] = db["sites"][site], ["SITE_CODE"] = site, ["USER_SITE"] = site, ["APPLY_REAL_NUM"] = t["applyNum"].ToString(),
                    ["ROW_ID"] = (page - 1) * PageSize + i + 1, ["APPLY_STATUS"] = t["status"], ["APPLY_ID"] = t["taskId"],
                    ["PACKAGE_TYPE"] = t["packageType"], ["BUSINESS_TYPE"] = (int)t["applyType"] > 0 ? 1 : 0
                }
                : new JObject
                {
                    ["SITE_NAME"] = db["sites"][site], ["CALL_OUT_SITE_CODE"] = site, ["ALLOCATION_NUM"] = t["allocationNum"],
                    ["ACCEPT_SITE_CODE"] = t["acceptSite"], ["ROW_ID"] = (page - 1) * PageSize + i + 1, ["TASK_ID"] = t["taskId"],
                    ["TASK_STATUS"] = t["status"], ["PACKAGE_TYPE"] = t["packageType"]
                }));
            return Reply(true, rows.Count + " open tasks", new JObject { ["pageSize"] = PageSize, ["pageInfo"] = pageInfo });
        }

        // Claim: open (0) -> claimed (1), remembering the direction (1 out, 2 in).
        private JObject ClaimTask(JToken data)
        {
            JToken task = db["tasks"].FirstOrDefault(t => (int)t["taskId"] == (int)data["taskId"]);
            if (task == null || (int)task["status"] != 0)
                return Reply(false, task == null ? "no task " + data["taskId"] : "task " + data["taskId"] + " already claimed", null);
            task["status"] = 1;
            task["direction"] = data["type"];
            return Reply(true, "task " + task["taskId"] + " claimed", task.DeepClone());
        }

        // Finish: claimed (1) -> 3 out of stock or 4 into stock, by the claim's direction.
        private JObject FinishTask(JToken data)
        {
            JToken task = db["tasks"].FirstOrDefault(t => (int)t["taskId"] == (int)data["taskId"]);
            if (task == null || (int)task["status"] != 1)
                return Reply(false, task == null ? "no task " + data["taskId"] : "task " + data["taskId"] + " not claimed", null);
            task["status"] = (int)task["direction"] == 1 ? 3 : 4;
            return Reply(true, "task " + task["taskId"] + " finished", task.DeepClone());
        }

        // Controllers: {"apiParamInfo":{data, sign, time}}, answered {status, message, data}.
        private JObject Controller(string api, string body)
        {
            JToken param = JsonConvert.DeserializeObject<JObject>(body, Raw)["apiParamInfo"];
            JToken data = param["data"];
            string secret = (string)db["signSecret"], time = (string)param["time"], sign;
            if (api == "getRepairInfoByTagIfid")
                sign = Md5(secret + "tagIfid" + data["tagIfid"] + "time" + time + secret);
            else if (api == "inBoundReturnBag")
                sign = Md5(data.ToString(Formatting.None) + (string)db["apiKey"]);
            else
                sign = Md5(secret + (data["scanMandId"].Type == JTokenType.Null ? "" : "scanMandId" + Enc((string)data["scanMandId"]))
                    + "scanSite" + Enc((string)data["scanSite"]) + "scanTime" + Enc((string)data["scanTime"]).ToUpper()
                    + "scanType" + Enc((string)data["scanType"]) + "tagIfids" + Enc(data["tagIfids"].ToString(Formatting.None)).ToUpper()
                    + "time" + Enc(time) + secret);
            if ((string)param["sign"] != sign)
                return Answer("1", "signature check failed", null);
            if (api == "getRepairInfoByTagIfid")
            {
                JToken tag = Tag((string)data["tagIfid"]);
                if (tag == null)
                    return Answer("1", "no tag " + data["tagIfid"], null);
                return Answer("0", "ok", new JObject
                {
                    ["tagIfid"] = tag["tagIfid"], ["repairStatus"] = tag["repairStatus"], ["repairDealRemark"] = tag["repairDealRemark"],
                    ["arbitrationDealRemark"] = tag["arbitrationDealRemark"], ["tagUseNum"] = tag["useNum"].ToString()
                });
            }
            var ids = data["tagIfids"].Select(t => (string)t).ToList();
            var missing = ids.Where(id => Tag(id) == null).ToList();
            if (missing.Count > 0)
                return Answer("1", "unknown tags " + string.Join(",", missing), null);
            string site = (string)data["scanSite"];
            foreach (string id in ids)
            {
                Restock(id, site);
                if (api != "inBoundReturnBag")
                    Tag(id)["repairStatus"] = api == "repaireFactoryStockIn" ? "1" : "2";
            }
            return Answer("0", ids.Count + " tags into " + site + ", stock now " + db["stock"][site].Count(), null);
        }

        private JToken User(string code)
        {
            return db["users"].FirstOrDefault(u => (string)u["uCode"] == code);
        }

        private JToken Tag(string id)
        {
            return db["tags"].FirstOrDefault(t => (string)t["tagIfid"] == id);
        }

        private void Unstock(string id)
        {
            foreach (JProperty site in ((JObject)db["stock"]).Properties())
                site.Value.Where(t => (string)t == id).ToList().ForEach(t => t.Remove());
        }

        private void Restock(string id, string site)
        {
            Unstock(id);
            if (db["stock"][site] == null)
                db["stock"][site] = new JArray();
            ((JArray)db["stock"][site]).Add(id);
        }

        private static JObject Reply(bool ok, string message, JToken data)
        {
            return new JObject
            {
                ["success"] = ok, ["status"] = ok ? "0" : "1", ["errorCode"] = ok ? "0" : "1",
                ["errorMsg"] = ok ? null : message, ["message"] = message, ["data"] = data
            };
        }

        private static JObject Answer(string status, string message, JToken data)
        {
            return new JObject { ["status"] = status, ["message"] = message, ["data"] = data };
        }

        private static string Enc(string value)
        {
            return HttpUtility.UrlEncode(value, Encoding.UTF8);
        }

        private static string Md5(string value)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(value)).Select(b => b.ToString("x2")));
        }
    }
}
