/*
 * Members take 0 to 14 in declared order, starting with CameraState at 0; none has an explicit
 * value.
 */
namespace BizEntity
{
	/// <summary>
	/// 小机/称重设备上报的数据类型
	/// </summary>
	public enum ReceiveDataType
	{
		CameraState,
		PackageData,
		CodeCheck,
		ErrorCode,
		ErrorInfo,
		OtherErrorInfo,
		PeelBtnInfo,
		ExceptionTimeInfo,
		SixScan,
		DropLatticeData,
		LockDws,
		AbnormalForSuTai,
		QuickDropLatticeData,
		直接调用称获取重量,
		直接调用称获取重量并生成uid上传
	}
}
