/*
 * Parcel record whose sizes and weight stay strings, so the caller does any parsing.
 */
namespace BizEntity
{
	/// <summary>
	/// 包裹数据（条码、尺寸、重量）
	/// </summary>
	public class Package_Data
	{
		public string DataType;

		public string code;

		public string length;

		public string width;

		public string height;

		public string weight;

		public string mac;
	}
}
