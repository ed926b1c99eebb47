/*
 * Plain data carriers that hold every value as a string: one struct pairs organization and
 * operation codes with their names, the other pairs standard, measured and error weight and
 * dimensions.
 */
namespace BizEntity
{
	public struct WaterMark_Data
	{
		public string DataType;

		public string OrgCode;

		public string OrgCodeName;

		public string OpCode;

		public string OpCodeName;
	}

	public struct WeightAndVolCheck_Data
	{
		public string DataType;

		public string StdWeight;

		public string Weight;

		public string ErrWeight;

		public string StdLength;

		public string StdWidth;

		public string StdHeight;

		public string Length;

		public string Width;

		public string Height;

		public string ErrLength;

		public string ErrWidth;

		public string ErrHeight;
	}

	public enum TipVoiceLayerType
	{
		/// <summary>
		/// Numbering starts at 1, so the default value 0 matches no named member.
		/// </summary>
		TipVoiceLayer1 = 1,
		TipVoiceLayer2,
		TipVoiceLayer3,
		TipVoiceLayer4,
		TipVoiceLayer5,
		TipVoiceLayer6,
		TipVoiceLayer7,
		TipVoiceLayer8,
		TipVoiceLayer9,
		TipVoiceLayer10
	}
}
