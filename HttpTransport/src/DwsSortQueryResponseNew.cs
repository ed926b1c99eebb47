/*
 * Chute lookup result: HttpFacade.DwsSortQueryNew returns it as BaseResponse data, and
 * DWS_Sort_Return carries it in its data field. Json.NET fills the properties by name from the
 * reply's keys, so a renamed property would silently stay null.
 */
namespace HttpTransport
{
    /// <summary>
    /// 三段码（格口）查询结果
    /// </summary>
    public class DwsSortQueryResponseNew
    {
        public string WAYBILL_NO { get; set; }
        /// <summary>
        /// LATTICE_NO is a string here, whereas Return_Port_Websocket_Data.latticeNo is an int.
        /// </summary>
        public string LATTICE_NO { get; set; }
        public string DEST_ORG { get; set; }
        public string DA_TOU_BI { get; set; }
        public string SOUND_FLOOR_NO { get; set; }
        public string EXTEND1 { get; set; }
        public string RETURN_FLAG { get; set; }
        public string POP_FLAG { get; set; }
        public string SCHEME_ID { get; set; }
        public string ORG_CODE { get; set; }
        public string ORG_NAME { get; set; }
        public string EMPLOYEE_NO { get; set; }
        public string CURRENT_TIME { get; set; }
        public string WAYBILL_TYPE { get; set; }
        public string FRONT_INTERCEPT { get; set; }
        public string UPLOAD_OPT_FLAG { get; set; }
        public string UPLOAD_ERROR_FLAG { get; set; }
        public string INTERCEPT_FLAG { get; set; }
        public string IN_SSI_WHITE_LIST { get; set; }
        public string IN_OUT_FLAG { get; set; }
        public string EXTEND5 { get; set; }
        public string LATTICE_FLAG { get; set; }
    }
}
