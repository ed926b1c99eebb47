namespace BizEntity
{
	/// <summary>
	/// 设备类型（GlobalConfig.CurrentDeviceType 的取值）
	/// </summary>
	public enum DevType
	{
		DEBUS_DEVICE = 1,
		DOWN_DEBUS_DEVICE = 2,
		PDD = 3,
		SIX_SIDE_SCAN = 4,
		X_RAY = 5
	}
}
