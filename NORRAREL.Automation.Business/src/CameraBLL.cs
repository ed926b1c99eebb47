/*
 * Takes waybill records, writes each one as a text line on the camera's video overlay (OSD), and
 * then reports the print to a server. EnqueueFacade puts records on a shared static queue. Worker
 * tasks started from the static constructor take them off, skip waybill numbers seen recently,
 * strip an R02T/R02Z prefix, and print through either the CHCNetSDK path or the NETClient path,
 * chosen by GlobalConfig.DeviceMonitorType. A successful print is followed by OsdUpload over HTTP,
 * except for one operation name that is only printed. The CHCNetSDK path queries the device's
 * text-length capability while it is unknown, and the NETClient path caches the device's video
 * widget config in MelnoNexCfg, guarded by MelnoNexCfgLock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RenreTro;
using System.Threading;
using System.Runtime.InteropServices;
using common;
using Global;
using NORRAREL.Automation.Model.BusinessModel;
using HttpTransport;
using NORRAREL.Automation.Model.HttpModel;
using NORRAREL.Automation.Model;
using System.Xml;



namespace NORRAREL.Automation.Business
{
    /// <summary>
    /// All members are static, so one queue, one list of recent numbers and one cached widget
    /// config serve the whole process.
    /// </summary>
    public class CameraBLL
    {
        /// <summary>
        /// EnqueueFacade adds to this queue and every worker started by DequeueFacade takes from
        /// it. The workers treat a null Dequeue result as an empty queue.
        /// </summary>
        private static QueueHelp<CameraPrintCodeEntity> OsdQueue = new QueueHelp<CameraPrintCodeEntity>();

        //大华OSD
        #region 
        private static string CFG_CMD_VIDEOWIDGET = "VideoWidget";
        /// <summary>
        /// Cached video widget config for the NETClient path. A value equal to a freshly made
        /// struct means it is not loaded yet, which makes MelnoNexOsdPrint call GetConfig.
        /// GetConfig restores that default on failure, so the next print retries the read.
        /// </summary>
        private static NET_AV_CFG_VideoWidget MelnoNexCfg = new NET_AV_CFG_VideoWidget();
        /// <summary>
        /// Counts capability reads started from HaiKangOsdPrint. After 3 reads no more are made,
        /// even if HKDeviceSupportCharCount is still 0.
        /// </summary>
        private static int tryGetCount = 0;  // 尝试次数
        /// <summary>
        /// Taken for the whole body of MelnoNexOsdPrint, so workers on the NETClient path print one
        /// at a time and do not interleave changes to MelnoNexCfg.
        /// </summary>
        private static readonly object MelnoNexCfgLock = new object();
        #endregion
        /// <summary>
        /// Runs once, on first use of CameraBLL. The OSD workers start only if IsPrintOSD is true
        /// at that moment; a later change of config starts none unless DequeueFacade is called
        /// again.
        /// </summary>
        static CameraBLL()
        {
            DequeueFacade();
        }
        /// <summary>
        /// Records that arrive while IsPrintOSD is false, and null records, are discarded, not held
        /// for later.
        /// </summary>
        public static void EnqueueFacade(CameraPrintCodeEntity cameraPrintCodeEntity)
        {
            if (!CommonBLL.IsPrintOSD() || cameraPrintCodeEntity == null)
            {
                return;
            }

            // Stamps the device type and character capacity known at enqueue time. The worker
            // still dispatches on GlobalConfig.DeviceMonitorType as it reads it when handling the
            // record.
            cameraPrintCodeEntity.OsdDevice = GlobalConfig.DeviceMonitorType;
            cameraPrintCodeEntity.MaxTextSize = GlobalConfig.HKDeviceSupportCharCount;

            OsdQueue.Enqueue(cameraPrintCodeEntity);
        }

        /// <summary>
        /// Holds the most recent waybill numbers, newest at index 0, to skip repeats. Several worker
        /// threads touch it, each under a lock on the list.
        /// </summary>
        private static readonly List<string> OsdUploadList = new List<string>();

        /// <summary>
        /// Starts OsdThreadCount() endless worker tasks that all drain OsdQueue. Each call that
        /// passes the IsPrintOSD check adds another set of workers; nothing starts when printing is
        /// off.
        /// </summary>
        public static void DequeueFacade()
        {
            if (!CommonBLL.IsPrintOSD())
            {
                return;
            }

            for (int i = 0; i < ToolsNorrarelConfig.OsdThreadCount(); i++)
            {
                Task.Factory.StartNew(() =>
                {
                    while (true)
                    {
                        try
                        {
                            CameraPrintCodeEntity codeEntity = CameraBLL.OsdQueue.Dequeue();
                            if (codeEntity == null)
                            {
                                // Empty queue: poll again after 5 ms instead of blocking.
                                Thread.Sleep(5);
                                continue;
                            }
                            // The result is discarded and the record is not put back on the queue,
                            // so a failed print or upload is not retried.
                            OsdPrintUploadFacade(codeEntity);
                        }
                        catch (Exception ex)
                        {
                            // Any exception is logged and the loop keeps running, so one bad
                            // record does not stop this worker.
                            LogHelper.WriteLog("CameraBLL-DequeueFacade-Exception：" + ex.ToString());
                        }
                    }
                });
            }
        }
        public static int OsdQueueCount(Model.HttpModel.OpCodeEnum type)
        {
            // Counts only records still waiting in OsdQueue whose OpCodeEnum matches type; records
            // a worker has already taken are not counted.
            return OsdQueue.GetCurrentQueue().Where(t => t.OpCodeEnum == type).Count();
        }

        /// <summary>
        /// Handles one record in order: duplicate check, prefix strip, print on the configured
        /// device, then upload. The upload runs only after a successful print; a failed print
        /// returns that print's result. An exception is logged with the serialized record and
        /// returned as a failure carrying the exception message.
        /// </summary>
        static BusinessResultBase OsdPrintUploadFacade(CameraPrintCodeEntity codeEntity)
        {
            try
            {
                // The lock makes the check and the insert one step across workers, so two workers
                // handling the same number at once cannot both pass.
                lock (OsdUploadList)
                {
                    // The check uses the number as received, before the prefix is stripped. The
                    // number is recorded before printing, so a repeat is rejected even when the
                    // first print or upload failed.
                    if (OsdUploadList.Contains(codeEntity.WayBillNo))
                    {
                        return new BusinessResultBase()
                        {
                            IsSuccess = false,
                            Msg = "code is uploaded",
                        };
                    }
                    else
                    {
                        //如果是包7转运，单号开头是 R02T 或者 R02Z 的，上报的单号去除R02T
                        OsdUploadList.Insert(0, codeEntity.WayBillNo);
                        // After the insert brings the list to 100, the oldest entry is dropped. At
                        // most 99 recent numbers are remembered, so an older number can pass
                        // again.
                        if (OsdUploadList.Count >= 100)
                        {
                            OsdUploadList.RemoveAt(OsdUploadList.Count - 1);
                        }

                        // The prefix test is case-sensitive, but the replace runs on the
                        // upper-cased number and removes every occurrence of either prefix, not
                        // only the leading one. For example, R02T123 becomes 123 and R02Zab
                        // becomes AB. Printing and upload see the stripped number, while the list
                        // above keeps the original.
                        if (codeEntity.WayBillNo.StartsWith("R02T")||codeEntity.WayBillNo.StartsWith("R02Z"))
                        {
                            codeEntity.WayBillNo = codeEntity.WayBillNo.ToUpper().Replace("R02T","").Replace("R02Z", "");
                        }
                        
                    }
                }

                // 0 selects the CHCNetSDK path and 1 the NETClient path. Any other value fails the
                // record without printing or uploading.
                if (GlobalConfig.DeviceMonitorType == 0)
                {
                    BusinessResultBase result1 = HaiKangOsdPrint(codeEntity);
                    if (!result1.IsSuccess)
                    {
                        return result1;
                    }
                }
                else if (GlobalConfig.DeviceMonitorType == 1)
                {
                    BusinessResultBase result1 = MelnoNexOsdPrint(codeEntity);
                    if (!result1.IsSuccess)
                    {
                        return result1;
                    }
                }
                else
                {
                    LogHelper.WriteLog("监控设备配置有误");
                    return new BusinessResultBase()
                    {
                        IsSuccess = false,
                        Msg = "监控设备配置有误",
                    };
                }


                //六面扫OSD无需上传
                if (codeEntity.OpName == "六面扫")
                {
                    // This returns IsSuccess false with an explanatory Msg even though the print
                    // itself succeeded.
                    return new BusinessResultBase()
                    {
                        IsSuccess = false,
                        Msg = "六面扫无需上传OSD到服务器，只需本地打印",
                    };
                }
                // Reached only after a successful print; the upload's result becomes the record's
                // result.
                return OsdUpload(codeEntity);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("CameraBLL-OsdPrintUploadFacade-" + ex.ToString() + "##" + DataConvertHelper.SerializeObject(codeEntity));
                return new BusinessResultBase()
                {
                    IsSuccess = false,
                    Msg = ex.Message,
                };
            }
        }



        //获取视频OSD打印字符能力集
        private static void GetTextOverlaySize()
        {
            // Asks the device, through NET_DVR_STDXMLConfig with an ISAPI GET on video input
            // channel 1's overlay capabilities, for the maximum text overlay length, and stores it
            // in GlobalConfig.HKDeviceSupportCharCount. A failed call, a missing VideoOverlay
            // node, a missing max attribute or a non-numeric value is logged, and the stored count
            // stays unchanged.
            try
            {
                CHCNetSDK.NET_DVR_XML_CONFIG_INPUT m_struInput;
                m_struInput = new CHCNetSDK.NET_DVR_XML_CONFIG_INPUT();
                int nInSize = Marshal.SizeOf(m_struInput);
                m_struInput.dwSize = (uint)nInSize;

                string strURI = "GET /ISAPI/System/Video/inputs/channels/1/overlays/capabilities";
                uint dwLen = (uint)strURI.Length;

                // 将URL字符串转换为非托管内存
                m_struInput.lpRequestUrl = Marshal.StringToHGlobalAnsi(strURI);
                m_struInput.dwRequestUrlLen = dwLen;

                // The GET has no request body, so an empty string of length 0 is passed.
                string strInput = "";
                // 将输入条件字符串转换为非托管内存
                m_struInput.lpInBuffer = Marshal.StringToHGlobalAnsi(strInput);
                m_struInput.dwInBufferSize = (uint)strInput.Length;

                CHCNetSDK.NET_DVR_XML_CONFIG_OUTPUT m_struOutput;
                m_struOutput = new CHCNetSDK.NET_DVR_XML_CONFIG_OUTPUT();
                m_struOutput.dwSize = (uint)Marshal.SizeOf(m_struInput);

                // 分配非托管内存用于接收输出数据
                m_struOutput.lpOutBuffer = Marshal.AllocHGlobal(3 * 1024 * 1024); // 3MB
                // The SDK writes the response XML into this 3 MB buffer. It is read back below as
                // an ANSI string up to the first zero byte.
                m_struOutput.dwOutBufferSize = 3 * 1024 * 1024;

                // 分配内存用于接收状态信息
                m_struOutput.lpStatusBuffer = Marshal.AllocHGlobal(16 * 1024);
                m_struOutput.dwStatusSize = 16 * 1024; // 16KB

                // 调用非托管函数
                if (!CHCNetSDK.NET_DVR_STDXMLConfig(GlobalConfig.HCNetSDKUserID, ref m_struInput, ref m_struOutput))
                {
                    // On failure only the SDK error code is logged, and HKDeviceSupportCharCount
                    // stays as it was, so HaiKangOsdPrint may try again while tryGetCount is below
                    // 3.
                    uint iLastError = CHCNetSDK.NET_DVR_GetLastError();
                    string str = iLastError.ToString();
                    LogHelper.WriteLog($"OSD透析xml失败:{str}");
                    return;
                }
                else
                {
                    // 将输出数据转换为字符串
                    string outputXml = Marshal.PtrToStringAnsi(m_struOutput.lpOutBuffer);
                    LogHelper.WriteLog($"OSD透析xml详情:{outputXml}");
                    // 加载XML文件
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, loading the response fetches no external resources.
                    doc.XmlResolver = null;
                    doc.LoadXml(outputXml);

                    // 处理命名空间
                    XmlElement root = doc.DocumentElement;
                    // 创建命名空间管理器
                    XmlNamespaceManager nsm = new XmlNamespaceManager(doc.NameTable);
                    // The response elements live in a default namespace, so the XPath query needs
                    // a prefix bound to it. The ab prefix is used only for the query below.
                    nsm.AddNamespace("ab", "http://www.hikvision.com/ver20/XMLSchema");

                    // 选择节点
                    XmlNode rootNode = doc.SelectSingleNode("/ab:VideoOverlay", nsm);

                    // rootNode is null when the response has no VideoOverlay root in that
                    // namespace. The resulting exception is caught and logged below.
                    if (rootNode.HasChildNodes)
                    {
                        // 遍历父节点的子节点
                        for (int i = 0; i < rootNode.ChildNodes.Count; i++)
                        {
                            // Names are compared trimmed and upper-cased, so any letter case of
                            // TextOverlaySize matches. The first matching child with a non-empty
                            // max attribute wins.
                            if (rootNode.ChildNodes[i].Name.Trim().ToUpper() == "TEXTOVERLAYSIZE")
                            {
                                string TextOverlaySize = rootNode.ChildNodes[i].Attributes["max"].Value;
                                if (!string.IsNullOrEmpty(TextOverlaySize))
                                {
                                    LogHelper.WriteLog($"获取OSD字符能力集成功,{rootNode.ChildNodes[i].Name}={TextOverlaySize}");
                                    // int.Parse throws on a non-numeric value. The catch logs it
                                    // and the count stays unchanged.
                                    GlobalConfig.HKDeviceSupportCharCount = int.Parse(TextOverlaySize);
                                    break;
                                }
                            }
                        }
                        LogHelper.WriteLog($"结束遍历,");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog($"获取OSD字符能力集异常,{ex}");
            }
        }
        //海康OSD
        public static BusinessResultBase HaiKangOsdPrint(CameraPrintCodeEntity codeEntity)
        {
            // Writes the record's text as one OSD line on channel 1 of the CHCNetSDK device. It
            // reads the current SHOWSTRING_V30 config, changes the configured line, and writes the
            // whole struct back. While the capacity is still 0, each call first makes a capability
            // read, up to three in total. The result is IsSuccess true only when the set call
            // succeeds. A failed read is logged but the write still goes ahead, and exceptions
            // yield false.
            if (GlobalConfig.HKDeviceSupportCharCount == 0 && tryGetCount < 3)
            {
                // 尝试通过转E9获取能力集
                GetTextOverlaySize();
                tryGetCount++;
            }
                
            BusinessResultBase result = new BusinessResultBase()
            {
                IsSuccess = false,
            };
            // Start of the elapsed time logged on success. Environment.TickCount counts
            // milliseconds.
            int tick1 = Environment.TickCount;
            try
            {
                CHCNetSDK.NET_DVR_SHOWSTRING_V30 struShowStrBefore = new CHCNetSDK.NET_DVR_SHOWSTRING_V30();
                // Created up front so that, if the read below fails, the struct still has 8
                // entries to index.
                struShowStrBefore.struStringInfo = new CHCNetSDK.NET_DVR_SHOWSTRINGINFO[8]; //支持8行OSD
                UInt32 uintReturnLenBefore = 0;
                int sizeBefore = Marshal.SizeOf(struShowStrBefore);
                IntPtr ptrShowStrBefore = Marshal.AllocHGlobal(sizeBefore);
                Marshal.StructureToPtr(struShowStrBefore, ptrShowStrBefore, false);

                // Reads the current 8-line config so that lines not changed here are written back
                // with their existing values. If the read fails, the struct keeps its new, zeroed
                // entries, and those are what the later set call sends.
                if (!CHCNetSDK.NET_DVR_GetDVRConfig(GlobalConfig.HCNetSDKUserID, CHCNetSDK.NET_DVR_GET_SHOWSTRING_V30, 1, ptrShowStrBefore, (uint)sizeBefore, ref uintReturnLenBefore))
                {
                    uint iLastError = CHCNetSDK.NET_DVR_GetLastError();
                    LogHelper.WriteLog("OSD打印获取信息失败，函数名【NET_DVR_GetDVRConfig】，错误码:= " + iLastError);
                }
                else
                {
                    struShowStrBefore =
                        (CHCNetSDK.NET_DVR_SHOWSTRING_V30)Marshal.PtrToStructure(ptrShowStrBefore,
                            typeof(CHCNetSDK.NET_DVR_SHOWSTRING_V30));
                }
                // Freed right after the read; the write uses a separate buffer.
                Marshal.FreeHGlobal(ptrShowStrBefore);
                Int32 nTunnelOrder = 0;  //OSD行数，4代行表4行OSD，8代表8行OSD
                UInt16 uXpos = 0;        //字符起始位置x,点数
                UInt16 uYpos = 0;        //字符起始位置y,点数

                int.TryParse(ToolsSystemConfig.GetConfig().OSDConfig.TunnelOrder, out nTunnelOrder);
                UInt16.TryParse(ToolsSystemConfig.GetConfig().OSDConfig.xPos, out uXpos);
                UInt16.TryParse(ToolsSystemConfig.GetConfig().OSDConfig.yPos, out uYpos);

                struShowStrBefore.struStringInfo[nTunnelOrder].wShowString = 1;
                // The record passed here already has any R02T/R02Z prefix removed.
                string strText = BizEntityUtils.BizEntityUtils.GetOsdPrintText(codeEntity);
                LogHelper.WriteLog($"【OSD打印hik】准备写入({codeEntity.WayBillNo})：{strText}");
                // The declared length is the device's reported capacity, or 44 while the capacity
                // is still unknown. For example, a reported max of 64 gives 64.
                struShowStrBefore.struStringInfo[nTunnelOrder].wStringSize = GlobalConfig.HKDeviceSupportCharCount == 0 ? (UInt16)44 : (UInt16)GlobalConfig.HKDeviceSupportCharCount; //string字符长度
                struShowStrBefore.struStringInfo[nTunnelOrder].wShowStringTopLeftX = uXpos;
                struShowStrBefore.struStringInfo[nTunnelOrder].wShowStringTopLeftY = uYpos;
                struShowStrBefore.struStringInfo[nTunnelOrder].sString = strText;
                int nSize = Marshal.SizeOf(struShowStrBefore);
                struShowStrBefore.dwSize = (uint)nSize;
                IntPtr StrInfoPtrBefore = Marshal.AllocHGlobal(nSize);
                Marshal.StructureToPtr(struShowStrBefore, StrInfoPtrBefore, false);

                // Writes the whole struct back. The changed line's wShowString was set to 1 above
                // so that it is displayed.
                if (!CHCNetSDK.NET_DVR_SetDVRConfig(GlobalConfig.HCNetSDKUserID, CHCNetSDK.NET_DVR_SET_SHOWSTRING_V30,
                    1, StrInfoPtrBefore, (uint)nSize))
                {
                    LogHelper.WriteLog($"CameraBLL-OsdPrint-失败，错误码：{CHCNetSDK.NET_DVR_GetLastError()}##参数{DataConvertHelper.SerializeObject(codeEntity)}nTunnelOrder = {nTunnelOrder};uXpos = {uXpos};uYpos = {uYpos}");
                }
                else
                {
                    result.IsSuccess = true;
                }
                Marshal.FreeHGlobal(StrInfoPtrBefore);
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog($"CameraBLL-OsdPrint-异常：{ex.ToString()}##参数{DataConvertHelper.SerializeObject(codeEntity)}");
            }
            // Elapsed milliseconds since before the device calls. It is logged only on success,
            // together with the serialized record.
            int tick2 = Environment.TickCount;
            if (result.IsSuccess)
            {
                LogHelper.WriteLog("CameraBLL-OsdPrint-成功##耗时毫秒：" + (tick2 - tick1) + "##参数" + DataConvertHelper.SerializeObject(codeEntity));
            }
            return result;
        }
        //大华OSD开始
        public static BusinessResultBase MelnoNexOsdPrint(CameraPrintCodeEntity codeEntity)
        {
            // Writes the record's text as one custom title line on channel 0 through NETClient.
            // Everything after creating the result runs under MelnoNexCfgLock, so workers on this
            // path print one at a time and share the cached MelnoNexCfg. The result is IsSuccess
            // true only when SetNewDevConfig succeeds; a failed config read, a failed set or an
            // exception yields false.
            BusinessResultBase result = new BusinessResultBase()
            {
                IsSuccess = false,
            };

            // Reads the config only while MelnoNexCfg still equals a default struct. After a
            // successful read it is reused for every later print.
            lock (MelnoNexCfgLock)
            {
                // Equality with a new struct means the config has not been read yet or the last
                // read failed. Only then does && let GetConfig run, and if that read fails the
                // print is abandoned.
                if (MelnoNexCfg.Equals(new NET_AV_CFG_VideoWidget()) && !GetConfig())
                {
                    LogHelper.WriteLog($"CameraBLL-OsdPrint-异常：");
                    result.IsSuccess = false;
                    return result;
                }

                // Clears every update flag left in the cached config, so only the line set below
                // is flagged in this call.
                for (int i = 0; i < 8; i++)
                {
                    MelnoNexCfg.stuCustomTitle[i].bUpdate = false;
                }
                int tick1 = Environment.TickCount;
                // The catch below turns any exception raised by the SDK into a failed result.
                NETClient.SetThrowErrorMessage(true);  //抛出异常
                try
                {
                    Int32 nTunnelOrder = 0;     //OSD行数，4代行表4行OSD，8代表8行OSD
                    UInt16 uXpos = 0;        //字符起始位置x,点数
                    UInt16 uYpos = 0;        //字符起始位置y,点数

                    // Same parsing as the CHCNetSDK path: unparsable values become 0, and an index
                    // outside the 8 custom titles throws and is logged as a failure.
                    int.TryParse(ToolsSystemConfig.GetConfig().OSDConfig.TunnelOrder, out nTunnelOrder);
                    UInt16.TryParse(ToolsSystemConfig.GetConfig().OSDConfig.xPos, out uXpos);
                    UInt16.TryParse(ToolsSystemConfig.GetConfig().OSDConfig.yPos, out uYpos);

                    string strText = BizEntityUtils.BizEntityUtils.GetOsdPrintText(codeEntity);
                    LogHelper.WriteLog($"【OSD打印dh】准备写入({codeEntity.WayBillNo})：{strText}，IP:{ToolsSystemConfig.GetConfig().OSDConfig.IpAddress},nTunnelOrder:{nTunnelOrder}");
                    // Text and position are written into the cached config and stay there, so
                    // later prints start from this record's values for that line.
                    MelnoNexCfg.stuCustomTitle[nTunnelOrder].szText = strText;
                    // 设置osd的位置：
                    MelnoNexCfg.stuCustomTitle[nTunnelOrder].stuRect.nLeft = uXpos;
                    MelnoNexCfg.stuCustomTitle[nTunnelOrder].stuRect.nTop = uYpos;
                    MelnoNexCfg.stuCustomTitle[nTunnelOrder].bUpdate = true;
                    MelnoNexCfg.stuCustomTitle[nTunnelOrder].bEncodeBlend = true;
                    // Sends the whole cached widget config for channel 0 with a 3000 ms timeout. A
                    // false return is logged with the record but no SDK error code.
                    if (!NETClient.SetNewDevConfig(GlobalConfig.MelnoNexSDKUserID, 0, CFG_CMD_VIDEOWIDGET, MelnoNexCfg, typeof(NET_AV_CFG_VideoWidget), 3000)) // 参数配置接口
                    {
                        LogHelper.WriteLog("CameraBLL-OsdPrint-失败##参数" + DataConvertHelper.SerializeObject(codeEntity));
                    }
                    else
                    {
                        result.IsSuccess = true;
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteLog($"CameraBLL-OsdPrint-异常：{ex.ToString()}##参数{DataConvertHelper.SerializeObject(codeEntity)}");
                }
                int tick2 = Environment.TickCount;
                if (result.IsSuccess)
                {
                    LogHelper.WriteLog("CameraBLL-OsdPrint-成功##耗时毫秒：" + (tick2 - tick1) + "##参数" + DataConvertHelper.SerializeObject(codeEntity));
                }
            }
            return result;
        }

        /// <summary>
        /// Rebuilds MelnoNexCfg from scratch. It sets each nested nStructSize to the marshalled
        /// size of its type and allocates the fixed arrays: 16 covers, 8 custom titles, and 2
        /// sensor infos with 4 descriptions each. It then asks the device for its current
        /// VideoWidget config on channel 0 with a 5000 ms timeout. On success it returns true and
        /// keeps the device's values; on any failure MelnoNexCfg is reset to a default struct so
        /// the next print tries again.
        /// </summary>
        public static bool GetConfig()
        {
            bool isSuccess = false;
            //先获取主码流的
            try
            {
                // Starts from a fresh struct, so nothing from an earlier read goes into the query.
                MelnoNexCfg = new NET_AV_CFG_VideoWidget();
                MelnoNexCfg.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_VideoWidget));
                MelnoNexCfg.stuChannelTitle.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_VideoWidgetChannelTitle));
                MelnoNexCfg.stuChannelTitle.stuFrontColor.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_Color));
                MelnoNexCfg.stuChannelTitle.stuBackColor.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_Color));
                MelnoNexCfg.stuChannelTitle.stuRect.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_Rect));

                MelnoNexCfg.stuTimeTitle.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_VideoWidgetTimeTitle));
                MelnoNexCfg.stuTimeTitle.stuFrontColor.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_Color));
                MelnoNexCfg.stuTimeTitle.stuBackColor.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_Color));
                MelnoNexCfg.stuTimeTitle.stuRect.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_Rect));

                MelnoNexCfg.stuCovers = new NET_AV_CFG_VideoWidgetCover[16];
                for (int i = 0; i < 16; ++i)
                {
                    MelnoNexCfg.stuCovers[i].nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_VideoWidgetCover));
                    MelnoNexCfg.stuCovers[i].stuFrontColor.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_Color));
                    MelnoNexCfg.stuCovers[i].stuBackColor.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_Color));
                    MelnoNexCfg.stuCovers[i].stuRect.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_Rect));
                }

                MelnoNexCfg.stuCustomTitle = new NET_AV_CFG_VideoWidgetCustomTitle[8];
                for (int i = 0; i < 8; i++)
                {
                    MelnoNexCfg.stuCustomTitle[i].nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_VideoWidgetCustomTitle));
                    MelnoNexCfg.stuCustomTitle[i].stuFrontColor.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_Color));
                    MelnoNexCfg.stuCustomTitle[i].stuBackColor.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_Color));
                    MelnoNexCfg.stuCustomTitle[i].stuRect.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_Rect));
                }

                MelnoNexCfg.stuSensorInfo = new NET_AV_CFG_VideoWidgetSensorInfo[2];
                for (int i = 0; i < 2; i++)
                {
                    MelnoNexCfg.stuSensorInfo[i].nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_VideoWidgetSensorInfo));
                    MelnoNexCfg.stuSensorInfo[i].stuRect.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_Rect));
                    MelnoNexCfg.stuSensorInfo[i].stuDescription = new NET_AV_CFG_VideoWidgetSensorInfo_Description[4];
                    for (int j = 0; j < 4; j++)
                    {
                        MelnoNexCfg.stuSensorInfo[i].stuDescription[j].nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_VideoWidgetSensorInfo_Description));
                    }
                }

                MelnoNexCfg.stuGPSTitle.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_VideoWidgetCover));
                MelnoNexCfg.stuGPSTitle.stuFrontColor.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_Color));
                MelnoNexCfg.stuGPSTitle.stuBackColor.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_Color));
                MelnoNexCfg.stuGPSTitle.stuRect.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_Rect));

                MelnoNexCfg.stuCarNoTitle.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_VideoWidgetCover));
                MelnoNexCfg.stuCarNoTitle.stuFrontColor.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_Color));
                MelnoNexCfg.stuCarNoTitle.stuBackColor.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_Color));
                MelnoNexCfg.stuCarNoTitle.stuRect.nStructSize = Marshal.SizeOf(typeof(NET_AV_CFG_Rect));

                // GetNewDevConfig takes the config as a ref object, so the struct is boxed here
                // and unboxed back into MelnoNexCfg only on success.
                object MelnoNexCfg1 = MelnoNexCfg;
                isSuccess = NETClient.GetNewDevConfig(GlobalConfig.MelnoNexSDKUserID, 0, CFG_CMD_VIDEOWIDGET, ref MelnoNexCfg1, typeof(NET_AV_CFG_VideoWidget), 5000);  //参数查询接口
                if (isSuccess)
                {
                    MelnoNexCfg = (NET_AV_CFG_VideoWidget)MelnoNexCfg1;
                    LogHelper.WriteLog("MelnoNexNewOSD Get config success:","");
                }
                else
                {
                    LogHelper.WriteLog("MelnoNexNewOSD Get config fail:"+NETClient.GetLastError(), "");
                }
            }
            catch (NETClientExcetion ex)
            {
                // Exceptions go to the console, not the log file, and isSuccess stays false.
                Console.WriteLine(ex.Message);  //打印SDK异常
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            // Resetting to the default keeps a failed read from staying cached, and keeps the
            // equality test in MelnoNexOsdPrint triggering a new read.
            if (!isSuccess) MelnoNexCfg = new NET_AV_CFG_VideoWidget();
            return isSuccess;
        }
        //大华结束

        static BusinessResultBase OsdUpload(CameraPrintCodeEntity codeEntity)
        {
            // Reports one printed waybill to the server through HttpFacade.OsdUpload. Success
            // means the response code is exactly "201", and the code and message are copied into
            // the result. Exceptions are logged with the serialized record and returned as a
            // failure.
            try
            {
                OsdUploadRequest request = new OsdUploadRequest();
                request.wayBillNo = codeEntity.WayBillNo;
                request.orgCode = ServiceConfigHelper.CurrentUserInfo.orgCode;
                // createTime keeps the record's own OptTime when present, else the current local
                // time. operTime is always the send time. Both use the yyyy-MM-dd HH:mm:ss format.
                request.createTime = string.IsNullOrEmpty(codeEntity.OptTime) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") : codeEntity.OptTime;
                // The host and port from the OSD config, joined with a colon.
                request.monitorHost = string.Format("{0}:{1}", ToolsSystemConfig.GetConfig().OSDConfig.IpAddress, ToolsSystemConfig.GetConfig().OSDConfig.Port);
                request.monitorNo = GlobalConfig.CameraCode;
                // The numeric value of OpCodeEnum, sent as text.
                request.opCode = ((int)codeEntity.OpCodeEnum).ToString();
                request.operTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                BaseResponse<string> result = new HttpFacade().OsdUpload(request);
                return new BusinessResultBase()
                {
                    IsSuccess = result.respcode == "201",
                    Code = result.respcode,
                    Msg = result.respMessage,
                };
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("CameraBLL-OsdUpload-异常：" + ex.ToString() + "##参数" + DataConvertHelper.SerializeObject(codeEntity));
                return new BusinessResultBase()
                {
                    IsSuccess = false,
                    Msg = ex.Message,
                };
            }
        }




    }
}
