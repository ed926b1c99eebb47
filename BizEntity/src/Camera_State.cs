/*
 * Camera-list message: a data-type tag plus the wrapped list of camera entries.
 */
namespace BizEntity
{
	/// <summary>
	/// 相机状态（相机列表）
	/// </summary>
	public class Camera_State
	{
		public string DataType;

		public Camera_State_Out cameraState;
	}
}
