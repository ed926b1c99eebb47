/*
 * One entry of Camera_State_Out.camList: a camera's MAC, number, model and status, all strings.
 */
namespace BizEntity
{
	public class Camera_State_Body
	{
		public string camMac;

		public string camNo;

		public string camModel;

		public string camStatus;
	}
}
