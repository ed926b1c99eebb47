namespace BizEntity
{
	/// <summary>
	/// 进出港标记
	/// </summary>
	public enum InOutFlagEnum
	{
		ENTERING_STATION = 1
	}
}
