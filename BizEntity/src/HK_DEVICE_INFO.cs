namespace BizEntity
{
	/// <summary>
	/// One camera found on the network: its shown name, model and the two halves of its MAC
	/// (high 16 bits, low 32 bits).
	/// </summary>
	public class HK_DEVICE_INFO
	{
		public string DisplayName;

		public string ModelName;

		public uint nMacAddrHigh;

		public uint nMacAddrLow;
	}
}
