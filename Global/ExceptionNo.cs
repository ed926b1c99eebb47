/*
 * Both chute numbers default to the text "0" when NonLatticeNo or AbnormalNo is missing.
 */
namespace Global
{
    /// <summary>
    /// 异常口：无格口件、异常件各走的格口号
    /// </summary>
    public class ExceptionNo
    {
        public string nonLattice { get; set; }
        public string abnormal { get; set; }
    }
}
