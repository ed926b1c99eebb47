/*
 * Builds and sends signed API calls: Request chooses a signature scheme and a transport by api
 * name, and the senders post the payload and map the JSON reply onto ReturnMsg. Most apis post one
 * form field to the configured endpoint, carrying api, userCode, data and an MD5 digest of the
 * data's JSON with the key appended. The repair, stock-in and return-bag apis instead post a JSON
 * body of sign, time and data to a per-api URL. The signing helpers write the timestamp they
 * signed into a ref argument, so the same value reaches the body.
 */
using Entities;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.RegularExpressions;
using System.Web; 
using System.Security.Cryptography;

namespace UHFServices
{
    public class RequestApi
    {
        private static string uerCode = "pdaclient";
        //密钥
        private static string key = "YOUR_API_KEY";

        /// <summary>
        /// 正式地址
        /// </summary>
        public static string urladress = System.Configuration.ConfigurationManager.AppSettings["urladress"] ?? "http://api.logistics.example:8087/logistis_action";
        /// <summary>
        /// Each base URL is read from appSettings once, when the class is first used, and falls
        /// back to the built-in default when the key is absent.
        /// </summary>
        public static string urYtourl = System.Configuration.ConfigurationManager.AppSettings["urYtourl"] ?? "https://api-bags.example:48086/hbd/repaireFactoryController";
        public static string urYtourlReturnBag = System.Configuration.ConfigurationManager.AppSettings["urYtourlReturnBag"] ?? "https://api-bags.example:48086/hbd/returnBagController";

        /// <summary>
        /// 是否是测试环境
        /// </summary>
        /// <returns></returns>
        public static bool isTEST()
        {
            // Test mode is detected only by exact string equality with one fixed address, so a
            // trailing slash or another spelling in config counts as production.
            if (urladress == "http://203.0.113.134:8082/logistis_action")
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Never lets an exception escape: any failure while signing or sending comes back as a
        /// fresh ReturnMsg whose errorMsg holds the exception message, so callers have to check the
        /// result rather than catch.
        /// </summary>
        public static ReturnMsg Request<T>(T data, string api)
        {
            
            ReturnMsg returnInfo = new ReturnMsg();
            try
            {
                // model.data holds the URL-encoded ToString() of the payload; a null payload
                // throws here and is reported through errorMsg.
                string strDataNew = System.Web.HttpUtility.UrlEncode(data.ToString());//url 加密  

                string data_digest = "";
                // time stays empty unless a signing helper sets it; for inBoundReturnBag it stays
                // empty and RequestPost1 stamps the current time.
                string time = "";
                if (api.Equals("getRepairInfoByTagIfid"))
                {
                    data_digest = Createsign(data, ref time);
                }
                else if (api.Equals("repaireFactoryStockIn") || api.Equals("centralWarehouseStockIn"))
                {
                    data_digest = Createsign1(data, ref time);
                }

                else
                {
                    data_digest = MD5Manager.Encrypt((JsonConvert.SerializeObject(data) + key));//tokenCode+密钥加密
                  }

                //创建请求model
                ReqModel model = new ReqModel()
                {
                    api = api,
                    userCode = uerCode,
                    data = strDataNew,
                    data_digest = data_digest
                };
                // These four apis use the sign/time JSON transport; inBoundReturnBag reaches it
                // carrying the plain MD5 digest from the else branch above.
                if (api.Equals("inBoundReturnBag") || api.Equals("getRepairInfoByTagIfid") || api.Equals("repaireFactoryStockIn")|| api.Equals("centralWarehouseStockIn"))
                {
                    returnInfo = RequestPost1(data, model,time);
                }
                else
                {
                    returnInfo = RequestPost(data, model);
                }
                return returnInfo;
            }
            catch(Exception ex)
            {
                returnInfo.errorMsg = ex.Message;

                return returnInfo;
            }
        }

        /// <summary>
        /// post请求
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static ReturnMsg RequestPost(ReqModel model)
        {
            // Posts api, userCode and the URL-encoded data as three form fields to urladress,
            // without data_digest, and deserializes the reply with JavaScriptSerializer;
            // exceptions propagate.
            ReturnMsg as_result = new ReturnMsg();

            string jsonResult = "";
            try
            {
                WebClient client = new WebClient();

                NameValueCollection paramters = new NameValueCollection();

                paramters.Add("api", model.api);
                paramters.Add("userCode",  model.userCode);
                paramters.Add("data", model.data.ToString());
                byte[] postResuleByte = client.UploadValues(urladress, paramters);
                jsonResult = System.Text.Encoding.UTF8.GetString(postResuleByte);
                System.Web.Script.Serialization.JavaScriptSerializer serializer =
                     new System.Web.Script.Serialization.JavaScriptSerializer();
                //转换为ServiceResult对象返回
                return serializer.Deserialize<ReturnMsg>(jsonResult);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 签名post请求
        /// </summary>
        /// <param name="o"></param>
        /// <param name="model"></param>
        /// <returns></returns>
        public static ReturnMsg RequestPost1(object o, ReqModel model,string time)
        {
            ReturnMsg as_result = new ReturnMsg();
            // SortedDictionary orders keys, so the body comes out as
            // {"apiParamInfo":{"data":...,"sign":...,"time":...}}.
            SortedDictionary<string, object> dic = new SortedDictionary<string, object>();
            SortedDictionary<string, object> dic1 = new SortedDictionary<string, object>();
            ReturnRepairInfoMsg info = new ReturnRepairInfoMsg();


            dic.Add("sign", model.data_digest);

            // A time already set by Createsign or Createsign1 is reused, so the body carries the
            // value that was signed; otherwise the current millisecond timestamp is used.
            if (string.IsNullOrEmpty(time))
            {
                time = GetTimeStamp1().ToString();
            }
            dic.Add("time",time);

            if (model.api.Equals("repaireFactoryStockIn") || model.api.Equals("centralWarehouseStockIn"))
            {
                // A payload of any other type casts to null and is sent as JSON null data.
                ScanListFactory list = o as ScanListFactory;
                try
                {
                    dic.Add("data", list);
                    dic1.Add("apiParamInfo", dic);
                    string strJsonData = JsonConvert.SerializeObject(dic1);

                    WebClient client = new WebClient { Encoding = Encoding.UTF8 };

                    // The target is the base URL plus "/" and the api name; a reply without a
                    // "status" key throws KeyNotFoundException, which is rethrown.
                    Dictionary<string, object> guid = JsonConvert.DeserializeObject<Dictionary<string, object>>(client.UploadString(urYtourl + "/" + model.api, strJsonData));

                    // Only status "0" counts as success; any other status becomes errorCode "-1"
                    // with a fixed failure text, and the server's own status and message are
                    // dropped.
                    if (guid["status"].ToString() == "0")
                    {
                        // scanType only changes the console message: 44 and 48 each get their own,
                        // and other values get none.
                        if (list.scanType.Equals("44"))
                        {
                            Console.WriteLine("-=-=-=-=-=-=-=-=-=-=-=-=工厂维修入库成功,api:" + model.api);

                        }
                        else if (list.scanType.Equals("48"))
                        {
                            Console.WriteLine("-=-=-=-=-=-=-=-=-=-=-=-=中心维修后入库成功,api:" + model.api);
                        }
                        as_result.data = "";
                        as_result.success = true;
                        as_result.message = guid["message"].ToString();
                        as_result.errorCode = guid["status"].ToString();
                        as_result.status = guid["status"].ToString();
                    }
                    else
                    {
                        as_result.errorCode = "-1";
                        as_result.success = false;
                        as_result.errorMsg = "失败";
                        as_result.message = "失败";
                    }
                    client.Dispose();
                }
                catch (Exception ex)
                {
                    as_result.errorMsg = ex.Message;
                    throw ex;
                }
            }
            else if (model.api.Equals("getRepairInfoByTagIfid"))
            {
                repairInfo rlist = o as repairInfo;
                try
                {
                  
                    dic.Add("data", rlist);
                    dic1.Add("apiParamInfo", dic);
                    WebClient client = new WebClient { Encoding = Encoding.UTF8 };

                    Dictionary<string, object> guid = JsonConvert.DeserializeObject<Dictionary<string, object>>(client.UploadString(urYtourl + "/" + model.api, JsonConvert.SerializeObject(dic1)));

                    if (guid["status"].ToString() == "0")
                    {
                        Console.WriteLine("-=-=-=-=-=-=-=-=-=-=-=-袋子" + rlist.tagIfid + "查询成功,api:" + model.api);

                        // The data field is turned back into text with ToString() and parsed again
                        // into a dictionary; a missing tagUseNum, repairDealRemark or
                        // arbitrationDealRemark key throws.
                        Dictionary<string, object> guid1 = JsonConvert.DeserializeObject<Dictionary<string, object>>(guid["data"].ToString());

                        string a = guid1["tagUseNum"].ToString();

                        // An empty tagUseNum is normalised to "0", so data reads "0" for both an
                        // empty and a zero count.
                        if (a.Equals("0") || a.Equals(""))
                        {
                            a = "0";
                        }
                        as_result.data = a;
                        as_result.success = true;

                        // A null remark adds nothing. When only the arbitration remark is present,
                        // message is just that part, because appending to a null string yields the
                        // appended text.
                        if (guid1["repairDealRemark"] != null)
                        {
                            as_result.message = "   审核处理备注：" + guid1["repairDealRemark"].ToString() + " ";
                        }
                        if (guid1["arbitrationDealRemark"] != null)
                        {
                            as_result.message = as_result.message + "   仲裁处理备注：" + guid1["arbitrationDealRemark"].ToString();
                        }


                    }
                    else
                    {
                        as_result.errorCode = "-1";
                        as_result.success = false;
                        as_result.errorMsg = "失败";
                        as_result.message = "失败";
                    }
                    client.Dispose();

                }
                catch (Exception ex)
                {
                    as_result.errorMsg = ex.Message;
                    throw ex;
                }
            }
            else if (model.api.Equals("inBoundReturnBag"))
            {
                ScanData1 rlist = o as ScanData1;
                try
                {
                  
                    dic.Add("data", rlist);
                    dic1.Add("apiParamInfo", dic);
                    string strjson = JsonConvert.SerializeObject(dic1);

                    WebClient client = new WebClient { Encoding = Encoding.UTF8 };


                    // Return-bag calls use their own base URL but the same wrapper, status check
                    // and result mapping as the stock-in branch.
                    Dictionary<string, object> guid = JsonConvert.DeserializeObject<Dictionary<string, object>>(client.UploadString(urYtourlReturnBag + "/" + model.api, strjson));

                    if (guid["status"].ToString() == "0")
                    {

                        as_result.data = "";
                        as_result.success = true;
                        as_result.message = guid["message"].ToString();
                        as_result.errorCode = guid["status"].ToString();
                        as_result.status = guid["status"].ToString();
                    }
                    else
                    {
                        as_result.errorCode = "-1";
                        as_result.success = false;
                        as_result.errorMsg = "失败";
                        as_result.message = "失败";
                    }
                    client.Dispose();

                }
                catch (Exception ex)
                {
                    as_result.errorMsg = ex.Message;
                    throw ex;
                }
            }
            // An api that matches none of the three branches sends nothing and returns an empty
            // ReturnMsg.
            return as_result;
        }

        

        /// <summary>
        /// Wraps api, the payload object itself (not the URL-encoded copy), data_digest and
        /// userCode in one sorted JSON object and posts it to urladress as the single form field
        /// logistics_interface. The two lease apis deserialize the reply with JavaScriptSerializer
        /// and all others with Json.NET. On failure errorMsg is set on a local result and the
        /// exception is rethrown, so Request's catch is what reports it.
        /// </summary>
        public static ReturnMsg RequestPost(object o, ReqModel model)
        {
            ReturnMsg as_result = new ReturnMsg();

            string jsonResult = "";
            try
            {
                string strJsonData = JsonConvert.SerializeObject(new SortedDictionary<string, object>
                {
                    {"api", model.api},
                    {"userCode",  model.userCode},
                    {"data", (object)o},
                    {"data_digest", model.data_digest}
                });
                WebClient client = new WebClient { Encoding = Encoding.UTF8 };

                NameValueCollection paramters = new NameValueCollection();
                paramters.Add("logistics_interface", strJsonData);
                byte[] postResuleByte = client.UploadValues(urladress, paramters);
                jsonResult = System.Text.Encoding.UTF8.GetString(postResuleByte);
                if (model.api.Equals("PDA_LEASE_APPLY_RECORD") || model.api.Equals("PDA_LEASE_DETECTION"))
                {
                    System.Web.Script.Serialization.JavaScriptSerializer serializer =
                         new System.Web.Script.Serialization.JavaScriptSerializer();
                    //转换为ServiceResult对象返回
                    as_result = serializer.Deserialize<ReturnMsg>(jsonResult);
                }
                else
                {
                    as_result = JsonConvert.DeserializeObject<ReturnMsg>(jsonResult);
                }

                client.Dispose();
                return as_result;
            }
            catch (Exception ex)
            {
                as_result.errorMsg = ex.Message;
                throw ex;
            }
        }
        /// <summary>
        /// 判断网络是否连接
        /// </summary>
        /// <returns></returns>
        public static bool IsOnline()
        {
            string url = "http://www.baidu.com";
            bool status = false;
            try
            {
                if (String.IsNullOrEmpty(url))//此处可以去掉
                {
                    return status;
                }
                // regexdom returns the host plus at most one extra character; with a port the
                // match ends at the colon, which Replace strips, so only the host name is pinged.
                string ip = regexdom(url);
                ip = ip.Replace(":", "");
                Ping pingSender = new Ping();
                // Send is synchronous and blocks until a reply or its timeout; any exception,
                // including a failed name lookup, leaves status false.
                PingReply reply = pingSender.Send(ip);
                if (reply.Status == IPStatus.Success)
                {
                    status = true;
                }
            }
            catch (Exception ex)
            {
            }
            return status;
        }

        /// <summary>
        /// 抽离出域名
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        static string regexdom(string url)
        {
            string u = url;
            string regexstr = @"(?<=http://)[\w\.]+[^/]";
            string bb = "";
            // If there are several matches, the last one wins.
            foreach (Match mh in Regex.Matches(u, regexstr))
            {
                bb = mh.ToString();
            }
            return bb;
        }


        /// <summary>
        /// 时间戳  毫秒
        /// </summary>
        /// <returns></returns>
        public static long GetTimeStamp1()
        {
            // Milliseconds since the Unix epoch in UTC; Convert.ToInt64 rounds the double, so 1.5
            // seconds after the epoch gives 1500.
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);

        }

        /// <summary>
        /// 生成签名 
        /// </summary>
        /// <param name="o"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        public static string Createsign(object o,ref string time)

        {

            // The payload has to be a repairInfo; any other type casts to null and the tagIfid
            // read below throws.
            repairInfo list = o as repairInfo;
            // The timestamp goes back through ref, so RequestPost1 sends the exact value that was
            // signed.
            time= GetTimeStamp1().ToString();

            #region 测试密钥
            string str = "YOUR_SIGN_SECRET";

            #endregion
            // The signed text is str, "tagIfid" and its value, "time" and its value, then str
            // again, with no separators; MD5Manager turns it into lowercase hex.
            StringBuilder sb = new StringBuilder();
            sb.Append(str);
            sb.Append("tagIfid" + list.tagIfid);
            sb.Append("time" + time);
            sb.Append(str);

            return  MD5Manager.Encrypt(sb.ToString()); 
        }


        public static string Createsign1(object o, ref string time)

        {

            ScanListFactory list = o as ScanListFactory;
            time = GetTimeStamp1().ToString();

            // Values are collected under their field names, then emitted in sorted key order:
            // scanMandId, scanSite, scanTime, scanType, tagIfids, time.
            Dictionary<string, string> para = new Dictionary<string, string>();

            #region 测试密钥
            string str = "YOUR_SIGN_SECRET";

            #endregion
            


            para.Add("scanMandId", list.scanMandId);
            para.Add("scanSite", list.scanSite);
            para.Add("scanTime", list.scanTime);
            para.Add("scanType", list.scanType);
            // The tag list is serialized to a JSON array, URL-encoded and upper-cased as a whole,
            // so escapes and letters both become upper case: ["ab"] becomes %5B%22AB%22%5D.
            para.Add("tagIfids", HttpUtility.UrlEncode(JsonConvert.SerializeObject(list.tagIfids), Encoding.UTF8).ToUpper());
            para.Add("time", time);
            ArrayList akeys = new ArrayList();
            akeys.AddRange(para.Keys);
            // ArrayList.Sort compares with the current culture; for these six keys that gives the
            // same order as an ordinal sort.
            akeys.Sort();

            StringBuilder sb = new StringBuilder();
            sb.Append(str);


            foreach (string k in akeys)
            {
                // Only scanMandId is skipped when null, so a missing scanMandId leaves both its
                // name and its value out of the signed text.
                if (k.Equals("scanMandId"))
                {
                    if (para[k] != null)
                    { 
                        sb.Append(k).Append(HttpUtility.UrlEncode(para[k].ToString(), Encoding.UTF8));
                    }
                }
                else if (k.Equals("tagIfids"))
                {
                    sb.Append(k).Append(para[k]);
                }
                else if (k.Equals("scanTime"))
                {
                    // scanTime escapes are upper-cased, so "10:00" becomes "10%3A00", while
                    // scanSite, scanType and time keep HttpUtility's lowercase escapes and '+' for
                    // spaces.
                    sb.Append(k).Append(HttpUtility.UrlEncode(para[k].ToString(), Encoding.UTF8).ToUpper());
                }
                else
                {
                    sb.Append(k).Append(HttpUtility.UrlEncode(para[k].ToString(), Encoding.UTF8));
                }
                   
            }


            // str closes the text as well as opening it, the same layout Createsign uses.
            sb.Append(str);

            return MD5Manager.Encrypt(sb.ToString());
        }

        public static String MD5Encode(String origin, String charsetname)
        {
            string resultString = null;
            return resultString;
        }


        public static String byteArrayToHexString(byte[] b)
        {
            StringBuilder resultSb = new StringBuilder();
            return resultSb.ToString();
        }
    }
}
