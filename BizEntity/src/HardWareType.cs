/*
 * None is 0; the others run 11 to 15, clear of DevType's 2 to 8.
 */
namespace BizEntity
{
	/// <summary>
	/// 硬件类型（GlobalConfig.CurrentDeviceType 的取值）
	/// </summary>
	public enum HardWareType
	{
		None = 0,
		DWS = 11,
		PK = 12,
		CrossBelt = 13,
		DoubleBarrel = 14,
		AnDeChuang = 15
	}
}
