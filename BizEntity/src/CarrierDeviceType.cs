namespace BizEntity
{
	/// <summary>
	/// 载具设备类型（与 GlobalConfig.CurrentDeviceType 比较）
	/// </summary>
	public static class CarrierDeviceType
	{
		public const int baojianji = 21;

		public const int youhua = 22;
	}
}
