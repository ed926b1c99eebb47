/*
 * Holds fixed byte frames; most start with 0x88, and the others start with 0xFF, 0x99 or 0x40.
 * readonly only stops a field from being reassigned: the bytes inside every array here can still
 * be changed, and BaiBiPlcHelper writes into NoPortDataErrorCmd.
 */
namespace ElroLin.Helpers
{
	public class CommandHelper
	{
		//8802
		public static readonly byte[] Cmd8802Start = new byte[] { 0x88, 0x02, 0x0C, 0x00 }; 

		//8881(停止工作)
		public static readonly byte[] Cmd8881 = new byte[] { 0x88, 0x81, 0x08, 0x00 };

		//8880
		public static readonly byte[] Cmd8880 = new byte[] { 0x88, 0x80, 0x0C, 0x00 };

		//8884
		public static readonly byte[] Cmd8884 = new byte[] { 0x88, 0x84, 0x08, 0x00 };

		// 888B
		public static readonly byte[] Cmd888B = new byte[] { 0x88, 0x8B, 0x08, 0x00 };

		/// <summary>
		/// Same layout as Cmd888B and differs only in byte 1.
		/// </summary>
		public static readonly byte[] Cmd888C = new byte[] { 0x88, 0x8C, 0x08, 0x00 };

		//8886
		public static readonly byte[] Cmd8886 = new byte[] { 0x88, 0x86, 0x08, 0x00 };

		//8882
		public static readonly byte[] Cmd8882 = new byte[] { 0x88, 0x82, 0x08, 0x00 };

		//8883 0x01
		public static readonly byte[] Cmd88830105 = { 0x88, 0x83, 0x0E, 0x00, 0x01, 0x05 };

		//8883 0x01
		public static readonly byte[] Cmd88830106 = { 0x88, 0x83, 0x0E, 0x00, 0x01, 0x06 };

		//8883 0x01
		public static readonly byte[] Cmd88830107 = { 0x88, 0x83, 0x0E, 0x00, 0x01, 0x07 };

		//8883 0x01
		public static readonly byte[] Cmd8883010F = { 0x88, 0x83, 0x0E, 0x00, 0x01, 0x0F };

		//百币分拣acepip开始指令
		public static readonly byte[] BaibiCmdStart = new byte[] {0x40, 0x40, 0x00, 0x03, 0x00, 0xFF, 0xFF };

		//dws发送开机
		public static readonly byte[] Cmd8889 = new byte[] { 0x88, 0x89, 0x08, 0x00 };

		/// <summary>
		/// CmdFF8901 and CmdFF8900 differ only in byte 2, as do CmdFF8701 and CmdFF8700 below.
		/// </summary>
		public static readonly byte[] CmdFF8901 = new byte[] { 0xFF, 0x89, 0x01, 0x00 };

		public static readonly byte[] CmdFF8900 = new byte[] { 0xFF, 0x89, 0x00, 0x00 };

		/// <summary>
		/// Equals the first byte of every 0x88 frame in this class.
		/// </summary>
		public const byte CmdStart = 0x88;

		/// <summary>
		/// Cmd88830106 followed by 0x01 and 0x0E.
		/// </summary>
		public static byte[] Cmd0106Error = new byte[] { 0x88, 0x83, 0x0E, 0x00, 0x01, 0x06, 0x01, 0x0E };

		public static readonly byte[] CmdSuppleCodeCmd = new byte[] { 0x01, 0x08 };//请求补码 1

		public static readonly byte[] CmdSuccessful = new byte[] //2
		{
			0x88,
			0x07,
			0x08,
			0x00,
			0x0F,
			0x01
		};

		/// <summary>
		/// Cmd88830105 followed by 0x01 and 0x0D. When a PLC command fails, BaiBiPlcHelper
		/// overwrites byte 2, which starts as 0x0E, with 1.
		/// </summary>
		public static byte[] NoPortDataErrorCmd = new byte[] { 0x88, 0x83, 0x0E, 0x00, 0x01, 0x05, 0x01, 0x0d };

		/// <summary>
		/// Same layout as NoPortDataErrorCmd, but with 0x09 in byte 5 and 0x11 as the last byte.
		/// </summary>
		public static byte[] NoCodeErrorCmd = new byte[] { 0x88, 0x83, 0x0E, 0x00, 0x01, 0x09, 0x01, 0x11 };

		public static byte[] CmdFF8700 = new byte[] {0xFF, 0x87, 0x00, 0x00 };

		public static byte[] CmdFF8701 = new byte[] {0xFF, 0x87, 0x01, 0x00 };

		/// <summary>
		/// Every frame in this 0x99 group ends with 0xF0, and only bytes 2 and 4 differ between
		/// them.
		/// </summary>
		public static byte[] Cmd99FF400000F0 = new byte[] { 0x99, 0xff, 0x40, 0x00, 0x00, 0xf0 };
		public static byte[] Cmd99FF400001F0 = new byte[] { 0x99, 0xff, 0x40, 0x00, 0x01, 0xf0 };

		public static byte[] Cmd99FF600000F0 = new byte[] { 0x99, 0xff, 0x60, 0x00, 0x00, 0xf0 };

		public static byte[] Cmd99FF660001F0 = new byte[] { 0x99, 0xff, 0x66, 0x00, 0x01, 0xf0 };

		public static byte[] Cmd99FF670000F0 = new byte[] { 0x99, 0xff, 0x67, 0x00, 0x00, 0xf0 };

		public static byte[] Cmd99FF680000F0 = new byte[] { 0x99, 0xff, 0x68, 0x00, 0x00, 0xf0 };

		public static byte[] Cmd99FF690000F0 = new byte[] { 0x99, 0xff, 0x69, 0x00, 0x00, 0xf0 };

		public static byte[] spCloseCmd = new byte[] { 0xff, 0x57, 0x00, 0x00 };
		public static byte[] spClearCmd = new byte[] { 0xff, 0x58, 0x00, 0x00 };

		public static byte[] BaibiReceiveStart = new byte[] { 0x40, 0x40, 0x00, 0x0C, 0x00 };

		/// <summary>
		/// WeightEnd holds the same two bytes as DwsPlcHelper.endBytes.
		/// </summary>
		public static byte[] WeightStart = new byte[] { 0x02 };
		public static byte[] WeightEnd = new byte[] { 0x0D, 0x0A };
	}
}
