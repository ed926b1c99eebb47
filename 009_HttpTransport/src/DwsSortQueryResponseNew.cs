namespace HttpTransport
{
    /// <summary>
    /// 三段码（格口）查询结果
    /// </summary>
    public class DwsSortQueryResponseNew
    {
        public string WAYBILL_NO { get; set; }
        public string LATTICE_NO { get; set; }
        public string DEST_ORG { get; set; }
        public string DA_TOU_BI { get; set; }
        public string SOUND_FLOOR_NO { get; set; }
        public string EXTEND1 { get; set; }
    }
}
