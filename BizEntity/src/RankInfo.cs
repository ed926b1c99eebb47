namespace BizEntity
{
	/// <summary>
	/// 排行榜推送
	/// </summary>
	public struct RankInfo
	{
	}
}
