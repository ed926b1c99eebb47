namespace Entities
{
    /// <summary>
    /// Apply task row; PACKAGE_TYPE and BUSINESS_TYPE are 0/1 flags as the field comments give.
    /// </summary>
    public class SiteInfoT
    {
        //站点名称
        public string SITE_NAME { get; set; }
        //站点编码
        public string SITE_CODE { get; set; }
        /// <summary>
        /// Kept as sent by the server; no meaning is fixed here.
        /// </summary>
        public string USER_SITE { get; set; }
        //申请实到数量
        public string APPLY_REAL_NUM { get; set; }
        //行ID
        public int ROW_ID { get; set; }
        //申请状态
        public int APPLY_STATUS { get; set; }
        //申请任务ID
        public int APPLY_ID { get; set; }
        //任务类型0-大包，1-小袋
        public int PACKAGE_TYPE { get; set; }
        // 是否是企配业务 0-非企配，1-企配
        public int BUSINESS_TYPE { get; set; }
    }
    /// <summary>
    /// Allocation task row as listed for outbound work; TASK_STATUS uses the same codes as
    /// SiteInfoDI.
    /// </summary>
    public class SiteInfoDO
    {
        //站点名称
        public string SITE_NAME { get; set; }
        //出站站点编码
        public string CALL_OUT_SITE_CODE { get; set; }
        //调拨单号
        public string ALLOCATION_NUM { get; set; }
        //目的站点编码
        public string ACCEPT_SITE_CODE { get; set; }
        // 行ID
        public int ROW_ID { get; set; }
        //任务ID
        public int TASK_ID { get; set; }
        // 任务状态 1 提交 2驳回 3 已出库 4已入库
        public int TASK_STATUS { get; set; }
        //任务类型0-大包，1-小袋
        public int PACKAGE_TYPE { get; set; }

    }

    /// <summary>
    /// Allocation task detail row; times are kept as strings, so any date parsing or ordering is
    /// left to the caller.
    /// </summary>
    public class SiteInfoDI
    {
        //操作人工号
        public string TASK_USER { get; set; }
        // 任务状态 1 提交 2驳回 3 已出库 4已入库
        public int TASK_STATUS { get; set; }
        //目的站点编码
        public string ACCEPT_SITE_CODE { get; set; }
        /// <summary>
        /// Held as a string here, unlike the int task type codes used in the query models.
        /// </summary>
        public string TASK_TYPE { get; set; }
        //调拨单号
        public string ALLOCATION_NUM { get; set; }

        //备注
        public string REMARKS { get; set; }
        //创建时间
        public string CREATE_TIME { get; set; }
        //出站站点
        public string CALL_OUT_SITE_CODE { get; set; }
        //站点名称
        public string SITE_NAME { get; set; }
        //任务ID
        public int TASK_ID { get; set; }
        //修改时间
        public string MODIFY_TIME { get; set; }
        //行ID
        public int ROW_ID { get; set; }
    }

    /// <summary>
    /// 待申请任务查询
    /// </summary>
    public class MyTask
    {
        
        public string staffAcount { get; set; }//用户账户
        /// <summary>
        /// Only 0, 1 and 2 are listed; other values reach the server unchecked.
        /// </summary>
        public int ApplyType { get; set; }//申请类型 0-流转袋待申请列表 1-企配营业厅借用待申请列表 2-企配仓库借用列表               
        public int pageNum { get; set; }//页码
    }
    /// <summary>
    /// 已申请/出库任务列表查询
    /// </summary>
    public class MyTaskdOut
    {
        public string staffAcount { get; set; }//用户账户
        /// <summary>
        /// The code picks which list comes back, so the same class serves both applied and outbound
        /// queries.
        /// </summary>
        public int taskType { get; set; } //任务类型（必输，代表已申请任务） 4-流转袋已申请列表 5-企配营业厅借用已申请列表 6-企配仓库借用列表 2-流转袋出库列表 3-企配仓库借用出库列表                   
        public int pageNum { get; set; }//页码
    }
    /// <summary>
    /// 入站任务列表查询
    /// </summary>
    public class MyTaskdIn
    {
        public string siteCode { get; set; }//站点编码
        /// <summary>
        /// Only 10 is listed for the inbound query.
        /// </summary>
        public int taskType { get; set; } //10- 流转袋入库
        public int pageNum { get; set; }//页码
    }
    /// <summary>
    /// 我的待申请任务次级界面
    /// </summary>
    public class mytask1
    {
        public int taskId { get; set; }//任务ID
        /// <summary>
        /// Only 1 and 2 are listed.
        /// </summary>
        public int type { get; set; }//任务类型 1-出库 2-入库
    }
    /// <summary>
    /// 我的已申请/出库任务次级界面
    /// </summary>
    public class mytask2
    {
        public int taskId { get; set; }//任务ID
    }

    /// <summary>
    /// Query body for a repair lookup by tag; the reply comes back as ReturnRepairInfoMsg.
    /// </summary>
    public class repairInfo
    {
        public string tagIfid { get; set; }
    }
}
