/*
 * Gives the outbound get-off scan page's code named handles to functions on the hosted web page,
 * plus small helpers that read form values and push values back to the page. Each callback
 * property fetches its page function by name through GetJavascriptCallback. Read helpers take
 * their values from the currentForm object rather than querying the page. Write helpers send
 * values with ExecuteAsync without awaiting, so the page updates after the call returns. Error
 * text passes through one gate that can hide it while isLockDws is set.
 */
using BizEntity;
using CefSharp;
using CloneExtensions;
using common;
using Global;
using HttpTransport;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using NORRAREL.Automation.AcceptData;
using NORRAREL.Automation.Business;
using System.Drawing.Printing;
using System.Web;
using NorrarelWebViewFramework;
using System.Net.Http;
using log4net;
using System.Web.UI;

namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore : WebCore
    {
        #region ScanForOutboundGetOff页面需要定义的回调

        /// <summary>
        /// Every property here looks the callback up by its page-side name on each access and keeps
        /// no copy, so the string must match the function name the page registers exactly.
        /// </summary>
        private IJavascriptCallback SelectEntity
        {
            get { return GetJavascriptCallback("selectEntity"); }
        }

        private IJavascriptCallback SetTableWLH
        {
            get { return GetJavascriptCallback("setTableWLH"); }
        }

        private IJavascriptCallback InsertDetailDataToList
        {
            get { return GetJavascriptCallback("insertDetailDataToList"); }
        }

        private IJavascriptCallback SetIsAutoGetNextOrgCode
        {
            get { return GetJavascriptCallback("setIsAutoGetNextOrgCode"); }
        }

        private IJavascriptCallback DataUploadJavascriptCallback
        {
            get { return GetJavascriptCallback("dataUploadJavascriptCallback"); }
        }

        /// <summary>
        /// 称重回调
        /// </summary>
        private IJavascriptCallback GetPutinWeight
        {
            // The name is passed with a leading capital letter, unlike the other callbacks, and is
            // used exactly as written.
            get { return GetJavascriptCallback("GetPutinWeight"); }
        }

        private IJavascriptCallback SetPutinWeight
        {
            get { return GetJavascriptCallback("setPutinWeight"); }
        }

        /// <summary>
        /// 设置 称重输入框是否可用
        /// </summary>
        private IJavascriptCallback SetPutinWeightEnableFunc
        {
            get { return GetJavascriptCallback("setPutinWeightEnableFunc"); }
        }

        /// <summary>
        /// 设置 是否需要声纹回调
        /// </summary>
        private IJavascriptCallback IsNeedVoiceLayerFunc
        {
            get { return GetJavascriptCallback("isNeedVoiceLayerFunc"); }
        }

        /// <summary>
        /// 获取 车签号是否锁定
        /// </summary>
        private IJavascriptCallback GetIsCarcodeLocked
        {
            get { return GetJavascriptCallback("getIsCarcodeLocked"); }
        }

        /// <summary>
        /// 设置 表格选择
        /// </summary>
        private IJavascriptCallback SetTableItemSelect
        {
            get { return GetJavascriptCallback("setTableItemSelect"); }
        }

        private IJavascriptCallback SetVolumnWeight
        {
            get { return GetJavascriptCallback("setVolumnWeight"); }
        }

        /// <summary>
        /// 设置 保存按钮是否可用
        /// </summary>
        private IJavascriptCallback SetBtnSaveEnable
        {
            get { return GetJavascriptCallback("setBtnSaveEnable"); }
        }

        /// <summary>
        /// 设置 加载图片回调
        /// </summary>
        private IJavascriptCallback UploadLoadCallback
        {
            get { return GetJavascriptCallback("uploadLoadCallback"); }
        }

        /// <summary>
        /// 设置 ShowImage回调
        /// </summary>
        private IJavascriptCallback ShowImage
        {
            get { return GetJavascriptCallback("showImage"); }
        }

        private IJavascriptCallback SetNumberInCar
        {
            get { return GetJavascriptCallback("setNumberInCar"); }
        }

        /// <summary>
        /// 设置 修改失败提示
        /// </summary>
        private IJavascriptCallback SetModifyError
        {
            get { return GetJavascriptCallback("setModifyError"); }
        }

        /// <summary>
        /// 设置 修改成功提示
        /// </summary>
        private IJavascriptCallback SetModifySuccess
        {
            get { return GetJavascriptCallback("setModifySuccess"); }
        }

        /// <summary>
        /// 设置 删除成功提示
        /// </summary>
        private IJavascriptCallback SetDeleteSuccess
        {
            get { return GetJavascriptCallback("setDeleteSuccess"); }
        }

        private IJavascriptCallback SetSentArrivingCount
        {
            get { return GetJavascriptCallback("setSentArrivingCount"); }
        }

        /// <summary>
        /// 设置 车牌号信息
        /// </summary>
        private IJavascriptCallback SetCarNumInfo
        {
            get { return GetJavascriptCallback("setCarNumInfo"); }
        }

        /// <summary>
        /// 设置 是否需要称重
        /// </summary>
        private IJavascriptCallback SetIsNeedWeight
        {
            get { return GetJavascriptCallback("setIsNeedWeight"); }
        }

        /// <summary>
        /// 落格数据上传
        /// </summary>
        private IJavascriptCallback DropLatticeDataUpload
        {
            get { return GetJavascriptCallback("dropLatticeDataUpload"); }
        }

        /// <summary>
        /// 落格数据是否上传的回调
        /// </summary>
        private IJavascriptCallback HasDropLatticeDataUpload
        {
            get { return GetJavascriptCallback("hasDropLatticeDataUpload"); }
        }

        /// <summary>
        /// 设置六联扫描
        /// </summary>
        private IJavascriptCallback SetIsSixScan
        {
            get { return GetJavascriptCallback("setIsSixScan"); }
        }

        private IJavascriptCallback SetCarCodeLockPromot
        {
            get { return GetJavascriptCallback("setCarCodeLockPromot"); }
        }


        #endregion ScanForOutboundGetOff页面需要定义的回调

        /// <summary>
        /// Returns the packet code held in currentForm, so it reflects the form values as last
        /// stored there rather than what is currently typed on the page.
        /// </summary>
        private string GetPacketCodeValue()
        {
            return currentForm.PacketCode;
        }

        private void SetNextWebPointValue(string value)
        {
            // The null-conditional call sends nothing when the callback is null, and the task from
            // ExecuteAsync is discarded, so a failure on the page side is not seen here.
            SetNextWebPoint?.ExecuteAsync(value);
        }

        private void SetErrorMsg(string msg)
        {
            // While isLockDws is true the message is dropped silently, so the user sees no error
            // text during that state.
            if (this.isLockDws)
            { }
            else
            {
                // Unlike the other setters, this call has no null-conditional, so it requires
                // SetErrorMessage to be non-null.
                this.SetErrorMessage.ExecuteAsync(msg);
            }
        }

        /// <summary>
        /// With log set to true the message goes only to the log file and never reaches the page.
        /// With the default false it goes through SetErrorMsg, so the isLockDws gate still applies.
        /// </summary>
        private void SetOrLogErrorMsg(string msg, bool log= false)
        {
            if (log)
            {
                common.LogHelper.WriteLog(msg);
            }
            else
            {
                SetErrorMsg(msg);
            }
        }
        /// <summary>
        /// Read from currentForm, so this pairs with SetNextWebPointValue only once currentForm has
        /// been refreshed from the page.
        /// </summary>
        private string GetNextWebPointValue()
        {
            return currentForm.NextWebPoint;
        }

        private void SetPacketCodeValue(string value)
        {
            SetPacketCode?.ExecuteAsync(value);
        }

        private void SetRecvTypeValue(string value)
        {
            SetRecvType?.ExecuteAsync(value);
        }

        /// <summary>
        /// The option list and the default selection travel in a single asynchronous call, so the
        /// page receives both together.
        /// </summary>
        private void SetRecvTypesValue(List<IoTypesArrayData> items , string defaultValue)
        {
            SetRecvTypes?.ExecuteAsync(items,defaultValue);
        }

        private string GetRecvTypeValue()
        {
            // Returns the receive type string stored in currentForm, with no check for null or
            // empty.
            return currentForm.RecvType;
        }

        /// <summary>
        /// Builds the car sign number used by callers outside this class, depending on the double
        /// car code mode.
        /// </summary>
        public string GetCarSignNumValue()
        {
            // In double mode both numbers are joined with '#'. For example, "A1" and "B2" give
            // "A1#B2". If the second number is null or empty the result is "A1#", because
            // concatenating a null string adds nothing.
            if (GlobalConfig.IsDoubleCarCodeMode)
            {
                return currentForm.CarSignNum + "#" + currentForm.CarSignNum2;
            }

            // Outside double mode only the first number is returned, and CarSignNum2 is ignored.
            return currentForm.CarSignNum;

        }
    }
}
