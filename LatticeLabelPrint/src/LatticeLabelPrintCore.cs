/*
 * Prints lattice labels on request from a web page: the page passes a list of label records, a
 * printer name and a paper size, and each record is normalized and printed through a FastReport
 * template chosen by the record's own printMode. Records are handled one at a time, each becoming
 * a one-row DataTable registered as "data" before printing. The login data stored through
 * SetLoginData is not read anywhere in this class.
 */
using HttpTransport;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using NorrarelWebViewFramework;

namespace LatticeLabelPrint
{
    public class LatticeLabelPrintCore : WebCore
    {
        /// <summary>
        /// 当前登录信息
        /// </summary>
        private LoginData_Return _loginData;
        public void OnLoad()
        {
            
            
        }
        public void SetLoginData(LoginData_Return loginData)
        {
            _loginData = loginData;
        }

        /// <summary>
        /// Expects vals[0] as the list of label records, vals[1] as the printer name and vals[2] as
        /// the paper size. Returns an empty string once the loop finishes, a Chinese validation
        /// message for missing input, or the exception message. Because records print one by one,
        /// an exception partway through leaves the earlier labels already printed.
        /// </summary>
        public string SubmitPrint(params object[] vals)
        {
            try
            {
                // 获取打印模式、格口名称、三段码、目的地、班车时刻等信息
                object[] printDataArray = NorrarelWebViewFramework.WebUtils.GetListValue(vals, 0);
                if (printDataArray.Length == 0)
                {
                    return "请选择要打印的格口标签";
                }

                // Despite its name, this value is assigned to PrintSettings.Printer below, so it
                // is the printer name; the per-record mode is printMode_.
                string printMode = WebUtils.GetStrValue(vals, 1);
                if (string.IsNullOrEmpty(printMode))
                {
                    return "请选择要打印的打印机";
                }
                // The paper size is only checked for presence and written to the log; it plays no
                // part in choosing a template.
                string labelType = WebUtils.GetStrValue(vals, 2);
                if (string.IsNullOrEmpty(labelType))
                {
                    return "请选择要打印的纸张大小";
                }
                var data = Newtonsoft.Json.Linq.JArray.FromObject(printDataArray);
                for (int j = 0; j < data.Count; j++)
                {
                    var printData = (Newtonsoft.Json.Linq.JObject)data[j];
                    // The record's own mode selects both the template and the name fallback below.
                    var printMode_ = printData["printMode"].Value<string>();
                    // 增加自定义打印名称
                    var printName = "";
                    if (printData.ContainsKey("customLatticeName") && !string.IsNullOrEmpty(printData["customLatticeName"].Value<string>()))
                    {
                        var customName = printData["customLatticeName"].Value<string>();
                        common.LogHelper.WriteLog("获取自定义名称：" + customName, "");
                        printName = customName;
                    }
                    // This is checked after customLatticeName, so when both are set customName
                    // wins.
                    if (printData.ContainsKey("customName") && !string.IsNullOrEmpty(printData["customName"].Value<string>()))
                    {
                        var customName = printData["customName"].Value<string>();
                        common.LogHelper.WriteLog("获取自定义名称：" + customName, "");
                        printName = customName;
                    }
                    // Fallback example: an outMode record with packageName "A" and latticeName "B"
                    // gets "A", while an inMode record gets "B" whatever its packageName holds.
                    if (string.IsNullOrEmpty(printName))
                    {
                        if (printMode_ == "outMode")
                        {
                            // 单出使用包封名称
                            if (printData.ContainsKey("packageName") && !string.IsNullOrEmpty(printData["packageName"].Value<string>()))
                            {
                                printName = printData["packageName"].Value<string>();
                            }
                            else
                            {
                                printName = printData["latticeName"].Value<string>();
                            }
                        }
                        else
                        {
                            printName = printData["latticeName"].Value<string>();
                        }
                    }
                    // The resolved name overwrites packageName, which is the field the label name
                    // is printed from.
                    printData["packageName"] = printName;
                    common.LogHelper.WriteLog("打印 printName：" + printName, "");
                    // A list such as ["a","b"] becomes "a,b"; a missing or empty list becomes "".
                    var values = printData["threeCodeList"]?.Values<string>();
                    if (values != null && values.Any()) printData["threeCodeList"] = string.Join(",", values);
                    else printData["threeCodeList"] = "";

                    // 末端驿站打印班次
                    // 由于格口标签需要打印两行班次时间，而班车时间库存到数据库中是一行数据，需要进行处理，把多余的班车时间部分移动到shift2字段
                    if (printData.ContainsKey("departTimeList") && printData["departTimeList"].HasValues == true)
                    {
                        // Example: seven times give shift1 as the first three joined by ";" and
                        // shift2 as the next three; the seventh is not printed.
                        var sl = printData["departTimeList"].ToObject<List<string>>();
                        if (sl.Count() > 0) printData["shift1"] = string.Join(";", sl.Take(3));
                        if (sl.Count() > 3) printData["shift2"] = string.Join(";", sl.Skip(3).Take(3));
                    }
                    // These defaults make sure the keys exist, so the DataTable built below has
                    // these columns.
                    if (!printData.ContainsKey("shift1")) printData["shift1"] = "";
                    if (!printData.ContainsKey("shift2")) printData["shift2"] = "";

                    // Missing device name and lattice number are filled with placeholder text
                    // rather than left blank.
                    if (!printData.ContainsKey("deviceName")) printData["deviceName"] = "设备名称";
                    if (!printData.ContainsKey("latticeNo")) printData["latticeNo"] = "格口号";

                    if (!printData.ContainsKey("deviceName")) printData["deviceName"] = "";
                    if (!printData.ContainsKey("packageCode")) printData["packageCode"] = "";
                    if (!printData.ContainsKey("packageName")) printData["packageName"] = "";

                    // 异常件打印特殊处理
                    if (printMode_ == "exceptionMode")
                    {
                        // For exceptions, the joined code string is printed in the package code
                        // field, and the three-code field is cleared.
                        printData["packageCode"] = printData["threeCodeList"];
                        printData["threeCodeList"] = "";
                    }

                    // Each record is wrapped alone, so each print job gets a single-row table.
                    Newtonsoft.Json.Linq.JArray printArray = new Newtonsoft.Json.Linq.JArray();
                    printArray.Add(printData);

                    // exceptionMode reuses the outMode template resource.
                    Dictionary<string, System.IO.MemoryStream> reportType = new Dictionary<string, System.IO.MemoryStream>()
                    {
                        { "exceptionMode", new System.IO.MemoryStream(Resource.latticePrint_outMode)},  // 异常件打印
                        { "inMode", new System.IO.MemoryStream(Resource.latticePrint_inMode) },  // 进口件打印
                        { "outMode", new System.IO.MemoryStream(Resource.latticePrint_outMode) }, // 出口件打印
                    };
                    var report = new FastReport.Report();
                    // An unknown mode is only logged and skipped, so the method still returns an
                    // empty string for it.
                    if (reportType.ContainsKey(printMode_))
                    {
                        MemoryStream ms = reportType[printMode_];
                        report.Load(ms);
                        // 指定打印机
                        report.PrintSettings.Printer = printMode;
                        var dt = printArray.ToObject<DataTable>();
                        // The table is registered under the name "data" inside the DataSet passed
                        // to the report.
                        dt.TableName = "data";
                        var ds = new DataSet();
                        ds.Tables.Add(dt);
                        report.RegisterData(ds);
                        report.Print();
                        ms.Dispose();
                        common.LogHelper.WriteLog("格口标签打印: " + printMode_ + ", 纸张: " + labelType + ", 打印机: " + printMode, "");
                    }
                    else
                    {
                        common.LogHelper.WriteLog("格口标签打印: " + printMode_ + ", 纸张: " + labelType + ", 打印机: " + printMode + ", 打印模板不存在: " + printMode_, "");
                    }
                }

                return "";
            }catch (Exception ex)
            {
                // The full exception text goes to the log, while only its message is returned to
                // the page.
                common.LogHelper.WriteLog("格口标签打印错误" + ex.ToString(), "");
                return ex.Message;
            }
        }
    }
}
