/*
 * Sends HTTP POST and GET requests through HttpWebRequest and returns the response body as a
 * string, plus helpers that percent-encode and decode URL text. Every request method takes the
 * same per-instance lock, so calls through the shared Instance run one at a time, and a slow
 * server holds up every other caller until it answers or fails. The POST methods report failure by
 * returning false with the exception message in responseStr, while the GET methods let exceptions
 * reach the caller. The public XMLObjectWrapper overloads only choose a content type and body and
 * pass them to the private string or byte sender.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Net;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using Entities;
using log4net;
namespace UHFServices
{
    public class HttpWrapper
    {
        private static readonly ILog log
               = LogManager.GetLogger(typeof(HttpWrapper));

        /// <summary>
        /// Created on the first read of Instance and returned on every later read; the implicit
        /// constructor is public, so other instances can still be made, each with its own lock.
        /// </summary>
        private  static HttpWrapper httpwrapper;
        public static HttpWrapper Instance
        {
            get
            {
                if (httpwrapper == null)
                {
                    httpwrapper = new HttpWrapper();
                }
                return httpwrapper;
            }
        }


        /// <summary>
        /// Held for the whole of each request: connecting, writing, waiting and reading. It
        /// serialises requests only within one instance, not across instances.
        /// </summary>
        private object netWorkliteLock = new object();
        public string url = "http://pda-update.example:10000/pda/CheckUpdate.ashx";
        public string urljy = "http://203.0.113.31:8080/logistis_action.do";
        public string strServerUrl = "";

        public string urlyc = "http://helpdesk.example:258/apix/account/postYChelp";



        #region Httpwrap
        /// <summary>
        /// Sends the wrapper's string Body to its Url through the string sender, which UTF-8
        /// encodes it; same path as HttpStrRequest(XMLObjectWrapper).
        /// </summary>
        public  bool HttpRequest(XMLObjectWrapper XMLWrapper, out string responseStr)
        {
            return HttpStrRequest(XMLWrapper.Url, "multipart/form-data;charset= UTF", XMLWrapper.Body, out responseStr);
        }

        /// <summary>
        /// Posts ByteBody unchanged through the byte sender, which polls for a response before
        /// reading it.
        /// </summary>
        public bool HttpByteRequest(XMLObjectWrapper XMLWrapper, out string responseStr)
        {
            return HttpRequest(XMLWrapper.Url, "multipart/form-data;charset= UTF", XMLWrapper.ByteBody, out responseStr);
        }

        public bool HttpByteRequest(string strServerUrl, XMLObjectWrapper XMLWrapper, out string responseStr)
        {
            return HttpRequest(XMLWrapper.Url, "multipart/form-data;charset= UTF", XMLWrapper.ByteBody, out responseStr);
        }

        public bool HttpStrRequest(XMLObjectWrapper XMLWrapper, out string responseStr)
        {
            return HttpStrRequest(XMLWrapper.Url, "multipart/form-data;charset= UTF", XMLWrapper.Body, out responseStr);
        }

        /// <summary>
        /// 字符串发送
        /// </summary>
        /// <param name="strUri"></param>
        /// <param name="contentType"></param>
        /// <param name="strRequestBody"></param>
        /// <param name="responseStr"></param>
        /// <returns></returns>
        private bool HttpStrRequest(string strUri, string contentType, string strRequestBody, out string responseStr)
        {
          

            // Everything from building the request to reading the body happens inside the lock, so
            // the next caller waits until this request has finished or failed.
            lock (netWorkliteLock)
            {
                string url = strUri;
                // The body is encoded first so ContentLength can be the byte count, not the
                // character count; e.g. two Chinese characters are six UTF-8 bytes.
                byte[] propertiesBytes = Encoding.UTF8.GetBytes(strRequestBody);

                // Create and the encoding above sit outside the try, so a null or malformed URL or
                // a null body throws to the caller instead of returning false.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Credentials = CredentialCache.DefaultCredentials;
                HttpWebResponse response = null;

                responseStr = string.Empty;
                request.Method = "POST";
                request.ContentType = contentType;
                request.ContentLength = propertiesBytes.Length;
                // This is a global ServicePointManager setting, not a per-request one; with it off
                // the body is sent without first waiting for a 100 Continue reply.
                ServicePointManager.Expect100Continue = false;
                try
                {
                    // The stream must be written and closed before GetResponse, and the bytes
                    // written must match the ContentLength fixed above.
                    using (Stream requestStream = request.GetRequestStream())
                    {
                        requestStream.Write(propertiesBytes, 0, propertiesBytes.Length);
                    }

                    using (HttpWebResponse res = (HttpWebResponse)request.GetResponse())
                    {
                        using (Stream stream = res.GetResponseStream())
                        {
                            StreamReader reader = new StreamReader(stream);
                            // A StreamReader built without an encoding decodes as UTF-8, switching
                            // only on a byte order mark, whatever charset the server declares.
                            responseStr = reader.ReadToEnd();
                            //去掉\0!
                            if (responseStr.StartsWith("\0!"))
                            {
                                responseStr = responseStr.Remove(0, 2);
                            }
                            return true;
                        }
                    }
                }
                catch (WebException ex)
                {
                    responseStr = ex.Message;
                    log.Error("HttpRequest(): Http请求失败", ex);
                    request.Abort();
                    return false;
                }
                catch (Exception exc)
                {
                    request.Abort();
                    log.Error("HttpRequest(): " + exc.ToString());
                    responseStr = exc.Message;
                    return false;
                }
                finally
                {
                    if (response != null)
                    {
                        response.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 发送Byte
        /// </summary>
        /// <param name="strUri"></param>
        /// <param name="contentType"></param>
        /// <param name="strRequestBody"></param>
        /// <param name="responseStr"></param>
        /// <returns></returns>
        private bool HttpRequest(string strUri, string contentType, byte[] strRequestBody, out string responseStr)
        {

            lock (netWorkliteLock)
            {
                string url = strUri;
                // The caller's array is sent as is; a null array throws at the ContentLength line,
                // which is outside the try, so the exception reaches the caller.
                byte[] propertiesBytes = strRequestBody;

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Credentials = CredentialCache.DefaultCredentials;
                HttpWebResponse response = null;

                responseStr = string.Empty;
                request.Method = "POST";
                request.ContentType = contentType;
                request.ContentLength = propertiesBytes.Length;
                ServicePointManager.Expect100Continue = false;
                try
                {
                    using (Stream requestStream = request.GetRequestStream())
                    {
                        if (requestStream == null)
                        {
                            return false;
                        }
                        requestStream.Write(propertiesBytes, 0, propertiesBytes.Length);
                        requestStream.Flush();
                    }

                    // Polls HaveResponse once a second, up to 100 times, then calls GetResponse
                    // whether or not a response has arrived, so this can add about 100 seconds of
                    // waiting. The lock stays held during the wait, so other requests through this
                    // instance wait as well.
                    for (int i = 100; i > 0; i--)
                    {
                        if (request.HaveResponse)
                        {
                            break;
                        }
                        try
                        {
                            // Any exception from the sleep, such as an interrupt, is swallowed, so
                            // it only cuts that one wait step short.
                            System.Threading.Thread.Sleep(1000);
                        }
                        catch
                        { }
                    }

                    // Here the response goes into the outer variable, so the finally block closes
                    // it even when reading the body below fails.
                    response = (HttpWebResponse)request.GetResponse();
                    using (Stream stream = response.GetResponseStream())
                    {
                        if (stream == null)
                        {
                            return false;
                        }
                        StreamReader reader = new StreamReader(stream);
                        responseStr = reader.ReadToEnd();
                        //去掉\0!
                        if (responseStr.StartsWith("\0!"))
                        {
                            responseStr = responseStr.Remove(0, 2);
                        }
                        return true;
                    }
                }
                catch (WebException ex)
                {
                    responseStr = ex.Message;
                    log.Error("HttpRequest(): Http请求失败", ex);
                    request.Abort();
                    return false;
                }
                catch (Exception exc)
                {
                    request.Abort();
                    log.Error("HttpRequest(): " + exc.ToString());
                    responseStr = exc.Message;
                    return false;
                }
                finally
                {
                    if (response != null)
                    {
                        response.Close();
                    }
                }
            }
        }

        public bool HttpRequest(string strServerUrl, string strUri, string contentType, string strRequestBody, out string responseStr)
        {

            lock (netWorkliteLock)
            {
                string url;
                // An empty strUri posts to strServerUrl alone. Otherwise one slash is added only
                // when neither side has one: a base ending in ":8080" plus "api/x" gives
                // ":8080/api/x", while a base ending in "/" plus "/api" keeps both slashes.
                if (!string.IsNullOrEmpty(strUri))
                {
                    if (!strServerUrl.EndsWith("/") && !strUri.StartsWith("/"))
                    {
                        strUri = "/" + strUri;
                    }

                    url = strServerUrl + strUri;
                }
                else
                {
                    url = strServerUrl;
                }
               
                byte[] propertiesBytes = Encoding.UTF8.GetBytes(strRequestBody);

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // An empty proxy makes this request connect directly and ignore any configured
                // proxy; the string and byte senders above leave the default proxy in place.
                request.Proxy = GlobalProxySelection.GetEmptyWebProxy();
                request.Credentials = CredentialCache.DefaultCredentials;
                HttpWebResponse response = null;

                responseStr = string.Empty;
                request.Method = "POST";
                request.ContentType = contentType;
                request.ContentLength = propertiesBytes.Length;
                ServicePointManager.Expect100Continue = false;
                try
                {
                    using (Stream requestStream = request.GetRequestStream())
                    {
                        requestStream.Write(propertiesBytes, 0, propertiesBytes.Length);
                    }

                    response = (HttpWebResponse)request.GetResponse();

                    using (Stream stream = response.GetResponseStream())
                    {
                        if (stream == null)
                        {
                            return false;
                        }
                        StreamReader reader = new StreamReader(stream);
                        responseStr = reader.ReadToEnd();
                        //去掉\0!
                        if (responseStr.StartsWith("\0!"))
                        {
                            responseStr = responseStr.Remove(0, 2);
                        }
                        else if (responseStr.StartsWith("\t"))//去掉返回后的tab键
                        {
                            responseStr = responseStr.Remove(0, 1);
                        }

                        return true;
                    }

                }
                catch (WebException ex)
                {
                    responseStr = ex.Message;
                    log.Error("HttpRequest(): Http请求失败", ex);
                    request.Abort();
                    return false;
                }
                catch (Exception exc)
                {
                    request.Abort();
                    log.Error("HttpRequest(): " + exc.ToString());
                    responseStr = exc.Message;
                    return false;
                }
                finally
                {
                    if (response != null)
                    {
                        response.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Sends the body twice: as the POST content and as the value of a request header whose
        /// name is the headers argument.
        /// </summary>
        private bool HttpRequest(string strServerUrl, string strUri, string contentType, string headers, string strRequestBody, out string responseStr)
        {

            lock (netWorkliteLock)
            {

                // This overload has no empty check, so an empty strUri still becomes "/" after a
                // base without a trailing slash, and a null strUri throws before the try.
                if (!strServerUrl.EndsWith("/") && !strUri.StartsWith("/"))
                {
                    strUri = "/" + strUri;
                }

                string url = strServerUrl + strUri;

                byte[] propertiesBytes = Encoding.UTF8.GetBytes(strRequestBody);

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Proxy = GlobalProxySelection.GetEmptyWebProxy();
                request.Credentials = CredentialCache.DefaultCredentials;
                HttpWebResponse response = null;

                responseStr = string.Empty;
                request.Method = "POST";
                request.ContentType = contentType;
                request.ContentLength = propertiesBytes.Length;
                WebHeaderCollection header = new WebHeaderCollection();
                header.Add(headers, strRequestBody);
                // The header is added as a single "name:value" string, which WebHeaderCollection
                // validates; an invalid name or value throws, and because that happens before the
                // try, the caller gets the exception.
                request.Headers.Add(string.Format("{0}:{1}",headers,strRequestBody));
                ServicePointManager.Expect100Continue = false;
                try
                {
                    using (Stream requestStream = request.GetRequestStream())
                    {
                        requestStream.Write(propertiesBytes, 0, propertiesBytes.Length);
                    }

                    response = (HttpWebResponse)request.GetResponse();

                    using (Stream stream = response.GetResponseStream())
                    {
                        if (stream == null)
                        {
                            return false;
                        }
                        StreamReader reader = new StreamReader(stream);
                        responseStr = reader.ReadToEnd();
                        //去掉\0!
                        if (responseStr.StartsWith("\0!"))
                        {
                            responseStr = responseStr.Remove(0, 2);
                        }
                        return true;
                    }

                }
                catch (WebException ex)
                {
                    responseStr = ex.Message;
                    log.Error("HttpRequest(): Http请求失败", ex);
                    request.Abort();
                    return false;
                }
                catch (Exception exc)
                {
                    request.Abort();
                    log.Error("HttpRequest(): " + exc.ToString());
                    responseStr = exc.Message;
                    return false;
                }
                finally
                {
                    if (response != null)
                    {
                        response.Close();
                    }
                }
            }
        }

       


        public string DownloadString(string uri)
        {
            lock (netWorkliteLock)
            {
                try
                {
                    HttpWebRequest wr = WebRequest.Create(uri) as HttpWebRequest;
                    wr.Method = WebRequestMethods.Http.Get; 

                    // KeepAlive off closes the connection after this response instead of keeping
                    // it for reuse.
                    wr.KeepAlive = false;
                    Stream s;

                    HttpWebResponse webResponse = (HttpWebResponse)wr.GetResponse();

                    s = webResponse.GetResponseStream();
                    // Encoding.Default is the system ANSI code page on .NET Framework, so UTF-8
                    // text from the server can decode wrongly here; SendDataByGET decodes as
                    // UTF-8.
                    StreamReader sr = new StreamReader(s, Encoding.Default);
                    string all = sr.ReadToEnd(); //读取网站的数据
                    sr.Close();
                    s.Close();
                    return all;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// 发送HTTP请求
        /// </summary>
        /// <param name="url">URL地址</param>
        /// <returns>接收的值</returns>
        public string SendDataByGET(String url)
        {
            string strValue ="";
            // strValue is returned only after a successful read; on failure the exception is
            // logged and rethrown with its original stack.
            lock (netWorkliteLock)
            {
                //声明一个HttpWebRequest请求 
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                try
                {
                    request.Method = "GET";
                    Stream s = ((HttpWebResponse)request.GetResponse()).GetResponseStream();
                    StreamReader sr = new StreamReader(s, Encoding.GetEncoding("utf-8"));

                    strValue = sr.ReadToEnd();
                    sr.Close();
                    s.Close();
                }
                catch (Exception ex)
                {
                    log.Error("SendDataByGET(): Http请求失败", ex);
                    throw;
                }
                return strValue;
            }
        }

        /// <summary>  
        /// 将消息转为utf字符串
        /// </summary>  
        /// <param name="str">被转换的字符串</param>  
        /// <returns>返回转换后的字符串</returns>  
        public string GBKUrlEncode(string str)//对网页地址参数进行字符转换
        {
            // Escapes backslash, braces, codes 31 to 47 (up to '/') and 58 to 64 (':' through '@')
            // as '%' plus the first GBK byte in lowercase hex without padding: a space gives
            // "%20", '?' gives "%3f" and code 31 gives "%1f". Letters, digits, other ASCII such as
            // '[' or '_', and all non-ASCII characters pass through unchanged.
            StringBuilder sb = new StringBuilder();
            char[] cArray = str.ToCharArray();
            for (int i = 0; i < cArray.Length; i++)
            {
                // && binds tighter than ||, so each range test is a single clause of the or.
                if (cArray[i] == '\\' || cArray[i] == '{' || cArray[i] == '}' || cArray[i]<(char)48 && cArray[i]>(char)30 || (char)57 < cArray[i] && cArray[i] < (char)65)
                    sb.Append("%" + Convert.ToString(Encoding.GetEncoding("GBK").GetBytes(cArray[i].ToString())[0], 16));
                else
                    sb.Append(cArray[i]);
            }
            return sb.ToString();
        }



        /// <summary>
        /// Turns each '%' followed by two hex digits into the single char with that code, so
        /// "a%41b" becomes "aAb". A byte above 0x7F becomes one char of that value, so multi-byte
        /// sequences are not recombined. A '%' with fewer than two characters after it is copied as
        /// is, and non-hex digits make uint.Parse throw FormatException.
        /// </summary>
        public string UrlDecode(string str)//将URL参数内容从GBK编码转成GB2312编码
        {
            StringBuilder sb = new StringBuilder();
            char[] cArray = str.ToCharArray();
            for (int i = 0; i < cArray.Length; i++)
            {
                if (cArray[i] == '%' && i + 2 < cArray.Length)
                {

                    char c = (char)(uint.Parse((cArray[i + 1].ToString() + cArray[i + 2].ToString()), System.Globalization.NumberStyles.AllowHexSpecifier));
                    sb.Append(c);
                    // These two increments and the loop's own increment step past both hex digits.
                    i++;
                    i++;
                }
                else
                {
                    sb.Append(cArray[i]);
                }
            }
            return sb.ToString();
        }
        #endregion
       

    }
}
