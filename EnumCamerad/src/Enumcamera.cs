/*
 * Gathers the Key of each device from Enumerator.EnumerateDevices into a new string list.
 */
using ThridLibray;
using System.Collections.Generic;

namespace EnumCamerad
{
	public class Enumcamera
	{
		public static List<string> EnumCameraKey()
		{
			List<string> str = new List<string>();
			List<IDeviceInfo> Devices = Enumerator.EnumerateDevices();
			if (Devices.Count > 0)
			{
				for (int i = 0; i < Devices.Count; i++)
				{
					str.Add(Devices[i].Key);
				}
			}
			// With no devices the list is empty, not null.
			return str;
		}
	}
}
