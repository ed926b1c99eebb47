// Replacement for the company's business gateway (HTTP, JSON POST to /<interface>). It serves the calls of
// 021's Form1, 021's web Core and 001's Form1 and computes every answer from its data file: code type rules
// (regex -> type; intercepted codes refused for an operation), waybills (chute, floor, DA_TOU_BI, destination),
// intercepted codes with their message, receive types, car signs, vehicles, next stations and the car sign
// issued for each next station, the weighing devices' status; the chute query also over the three-code TCP channel (ThreeCodePeer). Uploads
// are acknowledged ("000"), kept in Requests and logged; get-off records (NewGetOff) are kept in memory, added,
// updated and deleted as their auxOpCode says, and answer the record query and a car's unloading details.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Gateway
{
    public class GatewayServer
    {
        private readonly JObject data;
        private HttpListener listener;

        /// <summary>
        /// Every request received: interface name and body.
        /// </summary>
        public List<KeyValuePair<string, JObject>> Requests { get; } = new List<KeyValuePair<string, JObject>>();

        /// <summary>
        /// The get-off records uploaded (opRecord of NewGetOff), by waybill and operation code ("JT0001234567/171").
        /// </summary>
        private readonly Dictionary<string, JObject> records = new Dictionary<string, JObject>();

        /// <summary>
        /// The keys of records deleted: the record query answers them with empty data (the record no longer exists),
        /// and a record never uploaded as not found.
        /// </summary>
        private readonly HashSet<string> deleted = new HashSet<string>();

        public GatewayServer(string dataFile)
        {
            data = JObject.Parse(File.ReadAllText(dataFile));
        }

        public void Start(int port)
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            listener.BeginGetContext(OnContext, null);
        }

        public void Stop()
        {
            listener.Close();
        }

        private void OnContext(IAsyncResult ar)
        {
            HttpListenerContext ctx;
            try
            {
                ctx = listener.EndGetContext(ar);
                listener.BeginGetContext(OnContext, null);
            }
            catch (Exception)
            {
                return;
            }
            string path = ctx.Request.Url.AbsolutePath.Trim('/');
            string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            string answer;
            try
            {
                var request = string.IsNullOrEmpty(body) ? new JObject() : JObject.Parse(body);
                lock (Requests)
                {
                    Requests.Add(new KeyValuePair<string, JObject>(path, request));
                }
                answer = JsonConvert.SerializeObject(Answer(path, request));
            }
            catch (Exception ex)
            {
                answer = JsonConvert.SerializeObject(Fail(ex.Message));
            }
            Console.WriteLine(path + " " + body + " -> " + answer);
            var bytes = Encoding.UTF8.GetBytes(answer);
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        internal object Answer(string path, JObject request)
        {
            string value = (string)request.SelectToken("body.queryValue") ?? "";
            switch (path)
            {
                case "CheckCodesAndType":
                    return CodeType((string)request["codes"]?.First ?? "", (string)request["opCode"]);
                case "DwsSortQueryNew":
                case "DwsSortQuery":
                    return Sort((string)request.SelectToken("body.wayBillNo") ?? "");
                case "CheckWanted":
                    string code = (string)request.SelectToken("body.waybillNo") ?? "";
                    string msg = (string)data["intercepted"]?[code];
                    return Ok(msg ?? "", new JObject { { "isWanted", msg != null } });
                case "NewestCheckWanted":
                    string checkedCode = (string)request["waybillNo"] ?? "";
                    string interceptedMessage = (string)data["intercepted"]?[checkedCode];
                    var checkedBill = data["waybills"]?[checkedCode];
                    return interceptedMessage != null
                        ? new { isSuccess = false, respcode = "-1", respMessage = interceptedMessage, data = (object)new JObject { { "daTouBi", "-1" }, { "uploadOptFlag", "0" }, { "uploadErrorFlag", "1" } } }
                        : Ok("", new JObject { { "destOrgCode", checkedBill?["destOrg"] }, { "daTouBi", checkedBill?["daTouBi"] }, { "uploadOptFlag", "1" }, { "uploadErrorFlag", "0" } });
                case "CheckioTypes":
                    var items = ((JObject)data["ioTypes"]).Properties().Select(p => new JObject { { "key", p.Name }, { "value", p.Value } });
                    return Ok("", new JObject { { "queryNo", "6000" }, { "busiDataArray", new JArray(items) } });
                case "CheckCode":
                    string orgName = (string)data["nextOrgs"]?[value];
                    return orgName == null ? Fail("条码不存在：" + value) : Ok("", new JObject { { "queryNoType", "CODE0010" }, { "queryNo", value }, { "nextOrgCodeName", orgName } });
                case "GetUnLoadNum":
                    return Ok("", new JObject { { "number", (string)data["carSigns"]?[value]?["number"] ?? "0" } });
                case "NewGetCQInfoByCode":
                    var car = data["carSigns"]?[value];
                    return car == null ? Fail("车签不存在：" + value) : Ok("", new JObject { { "CarNumber", car["carNumber"] } });
                case "GetAutoCreatedCarCode":
                    string issued = (string)data["autoCarCodes"]?[value];
                    return issued == null ? Fail("该网点无自动车签：" + value) : Ok("", new JObject { { "waybillno", issued } });
                case "GetCqNoByCpNo":
                    return Ok("", new JObject { { "extend1", data["vehicles"]?[value] } });
                case "CloudPress":
                    string mty = (string)request["mty"];
                    if (mty == "8015")
                    {
                        var binds = ((JObject)data["latticeBinds"]).Properties().Select(p => new JObject { { "latticeNo", p.Name }, { "packageNo", p.Value } });
                        return new { code = "000", msg = "成功", data = new JObject { { "latticeBindList", new JArray(binds) } } };
                    }
                    return mty == "8606" ? new { code = "000", msg = "上传成功", data = (object)null } : new { code = "500", msg = "未知报文：" + mty, data = (object)null };
                case "AbnormalMovingPartDataUpload":
                case "OsdUpload":
                    return new { isSuccess = true, respcode = "201", respMessage = "上传成功", data = (object)null };
                case "NewGetOff":
                    return GetOff((JObject)request.SelectToken("body.opRecord"));
                case "QueryRecordByCode":
                    JObject record;
                    string recordKey = value + "/" + (string)request.SelectToken("body.extend1");
                    lock (records)
                    {
                        if (!records.TryGetValue(recordKey, out record) && !deleted.Contains(recordKey))
                        {
                            return Fail("无此下车记录：" + value);
                        }
                    }
                    return Ok("", new JObject { { "busiData", record == null ? new JObject() : BusiData(record) } });
                case "QueryDeviceStatus":
                    return Ok("", (JObject)data["deviceStatus"]);
                case "CarContainerStatus":
                    string carCode = (string)request["carCode"];
                    return data["carSigns"]?[carCode] == null ? new JObject { { "status", "0" }, { "resMsg", "车签不存在：" + carCode } } : new JObject { { "status", "1" }, { "resMsg", "" } };
                case "GetUnLoadDetail":
                    return UnloadDetail((string)request.SelectToken("body.containerNo") ?? "");
                case "ExceptionHandingTimeUpload":
                case "NewTransferDropUpload":
                case "UnusualExpress":
                case "DeviceStatus":
                    return Ok("上传成功", null);
                case "Norrarel_BusiGateway/client/query/newQueryLattice":
                    string lattices = (string)data["specialLattices"]?[(string)request["operationMac"] ?? ""];
                    return lattices == null ? new { respcode = "101", respMessage = "无异形格口", data = (object)null } : new { respcode = "000", respMessage = "", data = (object)new JObject { { "specialLattice", lattices } } };
                default:
                    return Fail("未知接口：" + path);
            }
        }

        /// <summary>
        /// The three-code (TCP) chute query: the answer of DwsSortQueryNew for the request's waybillNo, its
        /// field names in the TCP form (WAYBILL_NO -> WaybillNo) and its code "000" on success.
        /// </summary>
        public JObject ThreeCode(JObject request)
        {
            lock (Requests)
            {
                Requests.Add(new KeyValuePair<string, JObject>("tcp:" + (string)request["mty"], request));
            }
            var sort = JObject.FromObject(Sort((string)request["waybillNo"] ?? ""));
            var result = new JObject();
            foreach (var field in ((JObject)sort["data"]).Properties())
            {
                result[string.Concat(field.Name.Split('_').Select(w => w.Substring(0, 1) + w.Substring(1).ToLower()))] = field.Value;
            }
            return new JObject { { "code", "000" }, { "msg", sort["respMessage"] }, { "data", result } };
        }

        /// <summary>
        /// A get-off record: NEW keeps it, UPDATE replaces a kept one, DELETE removes it (a record not kept is refused).
        /// </summary>
        private object GetOff(JObject record)
        {
            string waybill = (string)record?["waybillNo"];
            string key = waybill + "/" + (string)record?["opCode"];
            lock (records)
            {
                switch ((string)record?["auxOpCode"])
                {
                    case "UPDATE":
                        if (!records.ContainsKey(key))
                        {
                            return Fail("无此下车记录：" + waybill);
                        }
                        records[key] = record;
                        return Ok("修改成功", null);
                    case "DELETE":
                        if (!records.Remove(key))
                        {
                            return Fail("无此下车记录：" + waybill);
                        }
                        deleted.Add(key);
                        return Ok("删除成功", null);
                    default:
                        if (waybill != null)
                        {
                            records[key] = record;
                        }
                        return Ok("上传成功", null);
                }
            }
        }

        /// <summary>
        /// A kept record as the record query gives it (next station named from the data file, status 1: uploaded).
        /// </summary>
        private JObject BusiData(JObject record)
        {
            string next = (string)record["nextOrgCode"];
            return new JObject
            {
                { "wayBillNo", record["waybillNo"] }, { "containerNo", record["containerNo"] },
                { "previousOrgCode", record["previousOrgCode"] }, { "previousOrgName", (string)data["nextOrgs"]?[(string)record["previousOrgCode"] ?? ""] },
                { "nextOrgCode", next }, { "nextOrgName", (string)data["nextOrgs"]?[next ?? ""] },
                { "weighWeight", record["weighWeight"] }, { "volumnWeight", record["volumeWeight"] }, { "inputWeight", record["inputWeight"] },
                { "pkgLength", record["pkgLength"] }, { "pkgWidth", record["pkgWidth"] }, { "pkgHeight", record["pkgHeight"] },
                { "effectiveTypeCode", record.SelectToken("customData.effectiveTypeCode") }, { "ioType", record["ioType"] },
                { "status", "1" }, { "expType", record["expType"] }
            };
        }

        /// <summary>
        /// A car's unloading details: the waybills loaded on it (data file) without a get-off record (171) under it
        /// are not arrived; records under it of waybills not loaded on it are not sent.
        /// </summary>
        private object UnloadDetail(string car)
        {
            var loaded = data["carSigns"]?[car]?["waybills"]?.Select(w => (string)w).ToList();
            if (loaded == null)
            {
                return Fail("车签不存在：" + car);
            }
            List<string> unloaded;
            lock (records)
            {
                unloaded = records.Values.Where(r => (string)r["opCode"] == "171" && (string)r["containerNo"] == car).Select(r => (string)r["waybillNo"]).ToList();
            }
            var missing = loaded.Where(w => !unloaded.Contains(w)).Select(w => new JObject
            {
                { "wayBillNo", w }, { "containerNo", car }, { "nextOrgCode", data["waybills"]?[w]?["destOrg"] }, { "weighWeight", "" }
            });
            return Ok("", new JObject
            {
                { "expDetailsBean", new JArray(missing) }, { "notSentCount", unloaded.Count(w => !loaded.Contains(w)) }, { "notArrivingCount", missing.Count() }
            });
        }

        private object CodeType(string code, string opCode = null)
        {
            string intercepted = (string)data["intercepted"]?[code];
            if (opCode != null && intercepted != null)
            {
                return new { ResultCode = "406", Type = "", Info = intercepted + code };
            }
            foreach (var rule in (JArray)data["codeTypes"])
            {
                if (Regex.IsMatch(code, (string)rule["pattern"]))
                {
                    return new { ResultCode = "200", Type = (string)rule["type"], Info = code };
                }
            }
            return new { ResultCode = "201", Type = "", Info = "条码类型未知，" };
        }

        private object Sort(string waybill)
        {
            string extend1 = (string)data["extend1"];
            string intercepted = (string)data["intercepted"]?[waybill];
            if (intercepted != null)
            {
                return Ok(intercepted, new JObject { { "WAYBILL_NO", waybill }, { "LATTICE_NO", "" }, { "DA_TOU_BI", "-1" }, { "EXTEND1", extend1 } });
            }
            var bill = data["waybills"]?[waybill];
            if (bill == null)
            {
                return Ok("无格口", new JObject { { "WAYBILL_NO", waybill }, { "LATTICE_NO", "" }, { "DA_TOU_BI", "" }, { "EXTEND1", extend1 } });
            }
            return Ok("成功", new JObject
            {
                { "WAYBILL_NO", waybill }, { "LATTICE_NO", bill["chute"] }, { "SOUND_FLOOR_NO", bill["floor"] },
                { "DA_TOU_BI", bill["daTouBi"] }, { "DEST_ORG", bill["destOrg"] }, { "EXTEND1", extend1 }
            });
        }

        private static object Ok(string message, JObject result)
        {
            return new { isSuccess = true, respcode = "000", respMessage = message, data = result };
        }

        /// <summary>
        /// A refusal carries no data (a struct answer, such as the code check's, takes no null data).
        /// </summary>
        private static object Fail(string message)
        {
            return new { isSuccess = false, respcode = "500", respMessage = message };
        }
    }
}
