namespace BizEntity
{
	/// <summary>
	/// 拦截等级（与 codeInterceptioLevel 的 level 同值）
	/// </summary>
	public enum InterceptLevel
	{
		拦截预警 = 1,
		预警拦截 = 3
	}
}
