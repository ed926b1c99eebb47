/*
 * Message types exchanged with the server: generic single-item and list result wrappers, a
 * non-generic result built on a two-level base chain, scan, push and login payloads, and ApiEnum.
 * ApiEnum's Display names are the API strings that GetDisplayAttribute reads back. The response
 * classes layer success and error fields over the message, status and time fields from BaseMSgnew.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Entities
{
    /// <summary>
    /// 服务器返回实体类
    /// </summary>
    public class ReturnMsg<T> where T : class
    {
        /// <summary>
        /// T is limited to reference types, so an absent result leaves data null.
        /// </summary>
        public T data { get; set; }
        public bool success { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string errorMsg { get; set; }
        public string errorCode { get; set; }
    }
    /// <summary>
    /// Same shape as ReturnMsg&lt;T&gt; but carries a list of results; the two share no base type,
    /// so code handling both must treat them separately.
    /// </summary>
    public class ReturnListMsg<T> where T : class
    {
        public List<T> data { get; set; }
        public bool success { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string errorMsg { get; set; }
        public string errorCode { get; set; }
    }

    /// <summary>
    /// A separate type from ReturnMsg&lt;T&gt; despite the shared name; through BaseMsg and
    /// BaseMSgnew it also carries success, errorMsg, errorCode, message, status and time.
    /// </summary>
    public class ReturnMsg : BaseMsg
    {
        /// <summary>
        /// 返回来的结果
        /// </summary>
        public Object data { get; set; }
        /// <summary>
        /// 操作类型
        /// </summary>
        public string action { get; set; }
    }
    /// <summary>
    /// 服务器返回的基础类
    /// </summary>
    public class BaseMsg : BaseMSgnew
    {
        public bool success { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string errorMsg { get; set; }
        public string errorCode { get; set; }
    }

    /// <summary>
    /// Root of the response chain; status here is a string, while BaseMsg adds a boolean success,
    /// so a derived message can carry both kinds of outcome flag.
    /// </summary>
    public class BaseMSgnew
    {
        public string message { get; set; }
        public string status { get; set; }
        public string time { get; set; }
    }
    /// <summary>
    /// Repair lookup result for one tag; it inherits only message, status and time, not success or
    /// the error fields.
    /// </summary>
    public class ReturnRepairInfoMsg:BaseMSgnew
    {
        public string tagIfid { get; set; }
        public string repairStatus { get; set; }
        public string repairDealRemark { get; set; }
        public string arbitrationDealRemark { get; set; }
        public string tagUseNum { get; set; }
    }
    /// <summary>
    /// 同步扫描数据实体类
    /// </summary>
    public class ScanData
    {

        public string data_size { get; set; }

        public string pda_sn { get; set; }

        public List<ScanList> list { get; set; }
    }

    /// <summary>
    /// Groups many tags under one scan: scanType, scanSite, scanTime and scanMandId apply to every
    /// entry in tagIfids, whereas each ScanList row carries its own.
    /// </summary>
    public class ScanData1
    {

        public string scanMandId { get; set; }

        public string scanSite { get; set; }

        public string scanTime { get; set; }

        public string scanType { get; set; }

        public List<string> tagIfids { get; set; }
    }

    /// <summary>
    /// 推送消息实体类
    /// </summary>
    public class PushMessage
    {
        public string tunnelMachineCode { get; set; }

        public string siteCode { get; set; }

        public string siteName { get; set; }

        public string recordType { get; set; }

        public string recordNum { get; set; }

        public string startTime { get; set; }

        public string endTime { get; set; }
    }

    public class ScanList
    {
        /// <summary>
        /// 扫描类型1-出库扫描 2-入库扫描 3-工厂入库 4.仓库形成
        /// </summary>
        public string scanType { get; set; }

        /// <summary>
        /// One row per tag, repeating its own scan type, site, time and scanManId, plus pack and
        /// task ids.
        /// </summary>
        public string tagIfid { get; set; }

        public string scanSite { get; set; }

        public string relationSite { get; set; }

        public string scanTime { get; set; }

        public string scanManId { get; set; }

        public string pack_id { get; set; }

        public string scanTaskId { get; set; }
    }

    /// <summary>
    /// Same fields as ScanData1 in a different order; the two are distinct types, so one cannot be
    /// passed where the other is expected.
    /// </summary>
    public class ScanListFactory
    {
        public string scanType { get; set; }

        public List<string> tagIfids { get; set; }

        public string scanSite { get; set; }

        public string scanTime { get; set; }

        public string scanMandId { get; set; }
    }

    public class SuccessModel
    {

        public string userSite { get; set; }
        public string userName { get; set; }
        public string userSiteType { get; set; }
        public string userStatus { get; set; }
        public string tokey { get; set; }
        public string serverDate { get; set; }
    }

    /// <summary>
    /// 登录信息实体类
    /// </summary>
    public class UserLogin
    {
        public string ver { get; set; }

        public string sys_sn { get; set; }

        public string manufacturer { get; set; }

        public string machineType { get; set; }

        public string userPasswd { get; set; }

        public string key { get; set; }

        public string uCompany { get; set; }

        public string uCode { get; set; }

        /// <summary>
        /// phone is static, so it belongs to the type rather than to any instance: one value is
        /// shared by every UserLogin.
        /// </summary>
        public static string phone { get; set; }

    }

    /// <summary>
    /// 请求接口
    /// </summary>
    public enum ApiEnum
    {
        /// <summary>
        /// Numeric values are not in declaration order (CheckTask = 4 follows SureAsTask = 7); only
        /// the Display name supplies the API string.
        /// </summary>
        [Display(Name = "PDA_LEASE_USER_CHILD_LOGIN")]
        Login = 1,
        [Display(Name = "PDA_LEASE_SCAN_DATA")]
        Scan = 2,
        [Display(Name = "PDA_LEASE_APPLY_RECORD")]
        GetTask = 3,
        [Display(Name = "PDA_LEASE_ALICATION_LIST_TASK")]
        GetATask = 5,
        [Display(Name = "PDA_LEASE_ALICATION_INFO_LIST")]
        GetAsTask = 6,
        [Display(Name = "PDA_LEASE_ALICATION_INFO_CONFIRM")]
        SureAsTask = 7,
        [Display(Name = "PDA_LEASE_DETECTION")]
        CheckTask = 4,
        [Display(Name = "LEASE_IN_NEWBAG")]
        NewINLibrary = 12,
        [Display(Name = "inBoundReturnBag")]
        OUTLibrary = 60,

        [Display(Name = "LEASE_IN_ALLOCATTON")]
        AllocationINLibrary = 13,
        [Display(Name = "LEASE_IN_REMOVEBAG")]
        RemoveINLibrary = 14,
        [Display(Name = "LEASE_OUT_GRANT")]
        OutBag = 22,
        [Display(Name = "LEASE_IN_GRANT")]
        InBag = 25,
        [Display(Name = "LEASE_OUT_ALLOCATTON")]
        AllocationOutLibrary = 23,
        [Display(Name = "getRepairInfoByTagIfid")]
        GetRepairInfo = 8,
        [Display(Name = "repaireFactoryStockIn")]
        FactoryScan = 44,
        [Display(Name = "centralWarehouseStockIn")]
        WarehouseScan = 48,

        [Display(Name = "PDA_LEASE_APPLY_RECORD_PROVIDING")]
        GetProvidingTask = 49,

        // Names used by UHFServices.RequestServices; a value shared with a member above takes
        // that member's Display name.
        login = Login,
        pdaScan = Scan,
        inBoundReturnBag = OUTLibrary,
        getRepairInfoByTagIfid = GetRepairInfo,
        repaireFactoryStockIn = FactoryScan,
        centralWarehouseStockIn = WarehouseScan,
        /// <summary>
        /// claimTask and finishTask use fresh values 61 and 62, so unlike the aliases above they
        /// carry their own Display names.
        /// </summary>
        [Display(Name = "claimTask")]
        claimTask = 61,
        [Display(Name = "finishTask")]
        finishTask = 62
    }
}
