/*
 * Operation codes in two numbered runs.
 */
namespace NORRAREL.Automation.Model.HttpModel
{
    /// <summary>
    /// 操作码
    /// </summary>
    public enum OpCodeEnum
    {
        Getoff = 171,
        /// <summary>
        /// Takes 172, one past Getoff; the aliases below reuse 171 and do not shift it.
        /// </summary>
        WL_OUT_VEHICLE,
        OpCode171 = Getoff,
        OpCode_171 = Getoff,
        SCAN_FOR_OUTBOUND_GETOFF = Getoff,
        /// <summary>
        /// Restarts at 200, so the next four members are 201 to 204.
        /// </summary>
        DWS_SORT_QUERY = 200,
        LATTICE_NULL,
        NEW_UNLOAD_SCAN,
        getBagNotice,
        opBizUp
    }
}
