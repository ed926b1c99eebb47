/*
 * Holds the fault-code enum, whose eight members take values 0 to 7 in declared order.
 */
namespace BizEntity
{
	public static class EnumHelper
	{
		/// <summary>
		/// 异常复位的故障码（按异常明细类型）
		/// </summary>
		public enum FeaultCode
		{
			Err_116_000,
			Err_116_101,
			Err_116_102,
			Err_116_103,
			Err_116_104,
			Err_116_105,
			Err_116_106,
			Err_116_107
		}
	}
}
