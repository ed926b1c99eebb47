namespace BizEntity
{
	/// <summary>
	/// 语音分层：网关返回的楼层号
	/// </summary>
	public struct VoiceLayerInfo
	{
		public string soundFloor;
	}
}
