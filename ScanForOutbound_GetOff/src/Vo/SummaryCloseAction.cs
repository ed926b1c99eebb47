/*
 * Holds a weight and an integer quantity, with an explicit empty constructor.
 */
using common;
using PostSharp.Aspects;
using PostSharp.Extensibility;
namespace ScanForOutbound_GetOff.Vo
{
    /// <summary>
    /// 合包器具关闭确认的action
    /// </summary>
    public class SummaryCloseAction
    {
        /// <summary>
        /// Typed object, so it can hold a number, a string or null.
        /// </summary>
        [LogMethod]
        public object weight { get; set; }
        [LogMethod]
        public int Quantity { get; set; }
        [LogMethod]
        public SummaryCloseAction() { }
    }
}
