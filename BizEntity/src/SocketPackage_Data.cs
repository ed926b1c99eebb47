namespace BizEntity
{
	/// <summary>
	/// 小机送来的包裹数据，带本次称重的 uid
	/// </summary>
	public class SocketPackage_Data : Package_Data
	{
		public string uid;
	}
}
