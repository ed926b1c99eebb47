/*
 * Value type with a waybill number and three unparsed size strings.
 */
namespace BizEntity
{
	/// <summary>
	/// 网关推送的包裹尺寸
	/// </summary>
	public struct WebSocketVolumnInfo
	{
		public string wayBillNo;

		public string length;

		public string width;

		public string height;
	}
}
