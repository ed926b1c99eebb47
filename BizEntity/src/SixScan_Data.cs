/*
 * Value-type counterpart of Package_Data without mac; sizes and weight stay strings.
 */
namespace BizEntity
{
	/// <summary>
	/// 六面扫数据（条码、尺寸、重量）
	/// </summary>
	public struct SixScan_Data
	{
		public string DataType;

		public string code;

		public string length;

		public string width;

		public string height;

		public string weight;
	}
}
