using Devart.SytaTor.DataGeneration.Preview;
using Geometry.LineStrings;

namespace Devart.SytaTor.DataGeneration.MySql.Methods
{
	/// <summary>
	/// Shows a generated WKB value as its WKT text.
	/// </summary>
	internal class LineStringPreviewFormatter : IDgPreviewFormatter
	{
		public string Format(object value)
		{
			return LineStringGeometry.FromWkb((byte[])value).ToString();
		}
	}
}
