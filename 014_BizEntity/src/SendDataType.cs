namespace BizEntity
{
	/// <summary>
	/// 发给海康小机的消息类型
	/// </summary>
	public enum SendDataType
	{
		StopRun,
		LatticeNoOK,
		AutoCheck_New,
		MustArrivalSuccess,
		BigBag,
		PackageCodeToDevice,
		SoundControl
	}
}
