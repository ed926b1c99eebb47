namespace ScanForOutbound_GetOff
{
    namespace Vo
    {
        /// <summary>
        /// Numeric values are explicit and non-contiguous, so any stored or transmitted value must
        /// match these numbers exactly; renumbering or inserting members would change meaning. A
        /// value outside these members can still be cast without error.
        /// </summary>
        public enum ExceptionStartPos
        {
            /// <summary>
            /// 停.启.停
            /// </summary>
            StartAndStop = 0,

            /// <summary>
            /// 过.扫.启
            /// </summary>
            ScanAndThrough = 2,

            /// <summary>
            /// 停.过.扫.停
            /// </summary>
            CrashStop = 4,

            /// <summary>
            /// 拉袋子.触电下方.启
            /// </summary>
            PullBagLightElectricityTouch = 12,

            /// <summary>
            /// 拉袋子.触发稽送机光电。停
            /// </summary>
            PullBagStop = 22,

            /// <summary>
            /// 改码
            /// </summary>
            RepairCode = 28,
        }
    }
}
