/*
 * Declares static watermark drawing settings (a font, a brush, five fixed points, an offset and a
 * computer name) and a drawing-content interface built on lists of point arrays. One
 * implementation pairs those areas with a time, codes and package dimensions. None of the static
 * fields has an initializer, so the reference-typed ones start as null.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace SolriRa
{
	public class ImageHelper
	{
		public ImageHelper()
		{
		}

		private static int locationOffset;

		private static Font WaterMarkFont;

		private static SolidBrush WaterMarkBrush;

		private static Point WaterMarkLocation10;

		private static Point WaterMarkLocation80;

		private static Point WaterMarkLocation150;

		private static Point WaterMarkLocation220;

		private static Point WaterMarkLocation290;

		private static string ComputerName;

		public interface IDrawingContent
		{
			/// <summary>
			/// Each element is a whole Point array, so one content can carry several separate point
			/// sets.
			/// </summary>
			List<Point[]> AreaPoints { get; set; }
		}

		public class DrawBasicMark : IDrawingContent
		{
			public List<Point[]> AreaPoints
			{
				// NoInlining keeps the JIT from inlining this accessor, so every read is a real
				// method call.
				[MethodImpl(MethodImplOptions.NoInlining)]
				get;
				[MethodImpl(MethodImplOptions.NoInlining)]
				set;
			}

			private string time;

			private string[] codes;

			private double weight;

			private double length;

			private double width;

			private double height;

			private List<Point[]> dy;
		}
	}
}
