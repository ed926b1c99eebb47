/*
 * Camera settings kept as plain public strings; nothing here parses, checks or converts them.
 */
namespace BizEntity
{
	/// <summary>
	/// 相机参数（扫描任务用）
	/// </summary>
	public class CamInfo
	{
		public string camMac;

		public string camMode;

		public string camName;

		public string camNo;

		public string camExposure;

		public string camGain;

		public string camFrame;

		public string camGamma;
	}
}
