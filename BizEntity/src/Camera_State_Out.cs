/*
 * Wraps the list of camera entries carried inside a Camera_State message.
 */
using System.Collections.Generic;

namespace BizEntity
{
	public class Camera_State_Out
	{
		public List<Camera_State_Body> camList;
	}
}
