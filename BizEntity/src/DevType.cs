namespace BizEntity
{
	/// <summary>
	/// 设备类型（GlobalConfig.CurrentDeviceType 的取值）
	/// </summary>
	public enum DevType
	{
		DEBUS_DEVICE = 2,
		DOWN_DEBUS_DEVICE = 5,
		X_RAY = 6,
		PDD = 7,
		SIX_SIDE_SCAN = 8
	}
}
