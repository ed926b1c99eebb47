/*
 * A barcode key with its weight; Weight is 0 until it is set.
 */
namespace BizEntity
{
	/// <summary>
	/// 条码与其称得的重量
	/// </summary>
	public class ItemWeight
	{
		public string Key { get; set; }

		public double Weight { get; set; }
	}
}
