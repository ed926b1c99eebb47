/*
 * Values run from NOBARCODE = 1 up to RESET = 9 in declared order.
 */
namespace BizEntity
{
	/// <summary>
	/// 设备错误码（小机以数字上报）
	/// </summary>
	public enum ErrorCode
	{
		NOBARCODE = 1,
		NOBARCODE_MUTICODE,
		DIM_NOWEIGHT,
		DIM_OVERHEIGHT,
		DIM_NOSIZE,
		DIM_OVERSIZE,
		DIM_OVERTIME,
		CLEAR,
		RESET
	}
}
