/*
 * Value type holding one code string; a default instance has code null.
 */
namespace BizEntity
{
	public struct CodeCheck_Data
	{
		public string code;
	}
}
