using Devart.SytaTor.DataGeneration.Preview;
using Geometry.LineStrings;

namespace l6iay2VNbVioN6kB9Y
{
	/// <summary>
	/// Shows a generated WKB value as its WKT text.
	/// </summary>
	internal class LineStringPreviewFormatter : IDgPreviewFormatter
	{
		public string Format(object value)
		{
			return LineString2.FromBinary2((byte[])value).ToString();
		}
	}
}
