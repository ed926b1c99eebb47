/*
 * Value type pairing a data-type tag with an error code kept as text.
 */
namespace BizEntity
{
	public struct ErrorCode_Data
	{
		public string DataType;

		public string errorCode;
	}
}
