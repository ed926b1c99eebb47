/*
 * Value type pairing a data-type tag with a free-text error string.
 */
namespace BizEntity
{
	public struct ErrorInfo_Data
	{
		public string DataType;

		public string ErrorString;
	}
}
