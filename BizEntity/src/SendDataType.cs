/*
 * No member has an explicit value, so StopRun is 0 and each later member is one more, up to 36 for
 * the last; inserting or reordering members shifts every later number.
 */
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
		SoundControl,
		ALLDATA,
		CARCODE_SPECIALLATTICENO,
		CRC2_Fault_1,
		CarryOut_153,
		CloudPortData,
		CmdMessage,
		DwsOffScan,
		GeKou,
		Intercept_153,
		JBJ_GetIn,
		Light,
		LoginInfo,
		NeedWeightTube,
		OPEN_THREE,
		OPERATE_AREA_CODE,
		OpenPort,
		OpenStop,
		PackageCode,
		PullSignal,
		ReBackSortType,
		SendPost,
		ShowMaxWeight,
		ThroughMode,
		TriggerCpuCarryOut,
		ValidState,
		WarnSignal,
		WriteSocket,
		XIAOFEI,
		ZOUJI,
		输入拦截
	}
}
