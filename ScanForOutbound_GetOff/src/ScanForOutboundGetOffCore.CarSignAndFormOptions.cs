/*
 * Bridges the form state of the hosting web page and the scanning core. SetFormInput replaces
 * currentForm with a clone of the request the page sends. The getters read plate, next-point,
 * lock, weight and size fields from that snapshot, and a few also consult GlobalConfig for
 * double-plate mode, return-line weight rules and special-shaped sorting. Setters write the new
 * value into currentForm when it exists, then push it to the page through the matching JavaScript
 * callback with ExecuteAsync. Most getters dereference currentForm without a null check, so
 * SetFormInput must run before they are called.
 */
using System.Collections.Concurrent;
using NorrarelWebViewFramework;
using System.Windows.Forms;
using common;
using Global;
using NORRAREL.Automation.DAL;
using CloneExtensions;
using NORRAREL.Automation.AcceptData;
using BizEntity;
using Newtonsoft.Json;
using CefSharp;
using System.Net.WebSockets;
using System.Net.Http;
using System.Net.Http.Headers;
using MyWebSocket;
using System.Runtime.CompilerServices;
using NORRAREL.Automation.Model.BusinessModel;

namespace ScanForOutbound_GetOff
{
    public partial class ScanForOutboundGetOffCore : WebCore
    {
        /// <summary>
        /// 获取发车界面车牌
        /// </summary>
        public string GetCarSignNumValue1()
        {
            return this.currentForm.CarSignNum;
        }

        /// <summary>
        /// 获取发车界面车牌2
        /// </summary>
        public string GetCarSignNumValue2()
        {
            return this.currentForm.CarSignNum2;
        }

        /// <summary>
        /// 双车牌模式下返回两个车牌，以#分隔
        /// </summary>
        public string GetAllCarSignNumValue()
        {
            // Starts empty so single-plate mode returns an empty string; in double-plate mode
            // plates "A1" and "B2" give "A1#B2".
            string re = "";
            if (GlobalConfig.IsDoubleCarCodeMode)
            {
                re = this.currentForm.CarSignNum + "#" + this.currentForm.CarSignNum2;
            }
            return re;
        }


        public string GetVehiclePlateNoValue()
        {
            return this.currentForm.CarNumInfo;
        }

        /// <summary>
        /// Pushes the plate to the page callback if one is registered, then starts DisplayCarSign
        /// through BeginInvoke without waiting for it. Unless sendCardSignMessage is false, it also
        /// sends the input-plate message with cpCode and type 1. currentForm is not changed here,
        /// so GetCarSignNumValue1 keeps the old plate until the page sends a new form.
        /// </summary>
        public void SetCarSignNumberValue(string value, bool sendCardSignMessage = true, string cpCode = "")
        {
            if (SetCarSignNum != null)
                SetCarSignNum.ExecuteAsync(value);
            if (DisplayCarSign != null)
            {
                DisplayCarSign.BeginInvoke(value, null, null);
            }

            if (sendCardSignMessage)
            {
                SendInputCarSignMessage(value, cpCode, 1);
            }

        }
        public string GetNextWebPointNameValue()
        {
            return this.currentForm.NextWebPointName;
        }

        public void SetNextWebPointNameValue(string value)
        {
            if (SetNextWebPointName != null)
                SetNextWebPointName.ExecuteAsync(value);
        }

        public bool IsNeedVoiceLayer()
        {
            return this.currentForm.IsNeedVoiceLayer;
        }

        public bool NotCheckReScan()
        {
            return this.currentForm.NotCheckReScan;
        }

        public bool GetAutoCreateCarCodeState()
        {
            return autoCreateCarCodeState;
        }

        public bool GetAutoCreateCarCodeState2()
        {
            return autoCreateCarCodeState2;
        }

        /// <summary>
        /// Numbers 0 and 1 both select the first plate's flag and 2 selects the second; any other
        /// number leaves both flags unchanged.
        /// </summary>
        public void SetAutoCreateCarCodeState(bool value, int nCarSignNo = 0)
        {
            if (nCarSignNo == 0 || 1 == nCarSignNo)
                autoCreateCarCodeState = value;
            else if (2 == nCarSignNo)
                autoCreateCarCodeState2 = value;
        }

        /// <summary>
        /// 量方数据
        /// </summary>
        /// <returns></returns>
        public PackageSize GetNorrarelSizeValue()
        {
            return this.currentForm.PackageSize;
        }

        private bool GetIsAutoGetNextOrgCode()
        {
            return this.currentForm.AutoGetNextOrgCode;
        }

        /// <summary>
        /// Writes the snapshot first so later reads through GetIsAutoGetNextOrgCode return the new
        /// value, then informs the page.
        /// </summary>
        private void SetIsAutoGetNextOrgCodeValue(bool b)
        {
            if (currentForm != null) this.currentForm.AutoGetNextOrgCode = b;
            if (SetIsAutoGetNextOrgCode != null)
                SetIsAutoGetNextOrgCode.ExecuteAsync(b);
        }

        /// <summary>
        /// 格口数据收集通知JS
        /// </summary>
        /// <param name="value"></param>
        public void DropLatticeDataUploadCallback(string value)
        {
            if (DropLatticeDataUpload != null)
                DropLatticeDataUpload.ExecuteAsync(value);
        }
        public void HasDropLatticeDataUploadCallback(bool value)
        {
            if (HasDropLatticeDataUpload != null)
                HasDropLatticeDataUpload.ExecuteAsync(value);
        }

        private bool GetIsNeedWeightValue()
        {
            return this.currentForm.IsNeedWeight;
        }

        private string GetPutinWeightValue()
        {
            // When the return line is configured as "1" and weight is not required, "0" is
            // reported whatever was typed.
            if (GlobalConfig.IsBackLine == "1" && GlobalConfig.RequiredWeight == 0)
            {
                return "0";
            }
            // Concatenating with an empty string turns a null InputWeight into an empty string.
            return this.currentForm.PackageSize.InputWeight + "";
        }

        public void SetPutinWeightValue(double value)
        {
            // The form keeps weight as text, so 1.5 is stored as "1.5", formatted with the current
            // culture.
            if (currentForm != null)
                this.currentForm.PackageSize.InputWeight = value + "";
            if (SetPutinWeight != null)
                SetPutinWeight.ExecuteAsync(value);
        }

        private void SetPutinWeightEnable(bool b)
        {
            if (SetPutinWeightEnableFunc != null)
                SetPutinWeightEnableFunc.ExecuteAsync(b);
        }

        private void SetIsNeedVoiceLayerEnable(bool b)
        {
            if (IsNeedVoiceLayerFunc != null)
                IsNeedVoiceLayerFunc.ExecuteAsync(b);
        }

        /// <summary>
        /// Outside double-plate mode only plate 1 matters. In double-plate mode the result is true
        /// only when both plates are locked; plate 1 locked with plate 2 unlocked returns false.
        /// </summary>
        private bool GetIsCarcodeLockedValue()
        {

            if (!GlobalConfig.IsDoubleCarCodeMode)
            {
                return this.currentForm.LockedCarSignNum;
            }
            else
            {
                if (this.currentForm.LockedCarSignNum)  //车牌1已锁定
                {
                    return this.currentForm.LockedCarSignNum2;
                }
                else
                {
                    return false;
                }
            }

        }

        private bool GetIsCarcode1LockedValue()
        {
            return this.currentForm.LockedCarSignNum;
        }

        private bool GetIsCarcode2LockedValue()
        {
            return this.currentForm.LockedCarSignNum2;
        }

        private bool GetIsNextWebPointLockedValue()
        {
            return this.currentForm.NextWebPointLock;
        }

        private void SetBtnSaveEnableValue(bool b)
        {
            SetBtnSaveEnable.ExecuteAsync(b);
        }



        private void SetSentArrivingCountValue(int notSentCount, int notArrivingCount)
        {
            SetSentArrivingCount.ExecuteAsync(notSentCount, notArrivingCount);
        }

        private void SetVolumnWeightValue(double weight)
        {
            // Like the weight setter, the value is stored as text in the snapshot before it is
            // pushed to the page.
            if (currentForm != null)
                this.currentForm.PackageSize.VolumnWeight = weight + "";
            SetVolumnWeight.ExecuteAsync(weight);
        }

        private void ClearScanArea()
        {
        }

        public bool SetFormInput(OnCodeGetReqVo reqVo)
        {
            // Logs the incoming request as JSON before it is stored.
            common.MyDebug.WriteLine(JsonConvert.SerializeObject(reqVo));
            // Stores a clone rather than the request itself, so the snapshot is not tied to the
            // caller's object.
            this.currentForm = reqVo.Clone();
            return true;

        }


        public bool RecvTypeIsNormal()
        {
            // Compares the form's receive type with NoramlRecvType to tell normal receiving from
            // the other modes.
            return this.currentForm.RecvType == NoramlRecvType;
        }


        public void ShowImageValue(string img64)
        {
        }

        public void regist_ranklistupdate(IJavascriptCallback callback)
        {
           // Stores the callback under a fixed key; registering again replaces the earlier
           // callback.
           callbackdic["ranklistupdatecallback"] = callback;

        }
        public void DisPlayRankList(RankingListEntity rankingListEntity)
        {
            // The null-conditional call skips the push when the stored callback is null.
            callbackdic["ranklistupdatecallback"]?.ExecuteAsync(rankingListEntity);
        }

        /// <summary>
        /// 是否允许异形分拣
        /// </summary>
        /// <returns></returns>
        public bool HasSpecialShapedSorting()
        {
            return GlobalConfig.IsAllowSpecialShapedSorting;
        }
        /// <summary>
        /// 设置是否开放计费特殊形状多个格子
        /// </summary>
        /// <param name="isChecked"></param>
        public void SetSpecialSharpedLitticeNoToElrolin(bool isChecked)
        {
            // Passes the checkbox state unchanged to SendSpecialSharpLitticeNo.
            SendSpecialSharpLitticeNo(isChecked);
        }
    }
}
