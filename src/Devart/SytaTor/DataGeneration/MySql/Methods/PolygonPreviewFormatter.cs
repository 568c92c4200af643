using Devart.SytaTor.DataGeneration.Preview;
using Polygons;

namespace Devart.SytaTor.DataGeneration.MySql.Methods
{
	/// <summary>
	/// Shows a generated WKB value as its WKT text.
	/// </summary>
	internal class PolygonPreviewFormatter : IDgPreviewFormatter
	{
		public string Format(object value)
		{
			return PolygonGeometry.FromWkb((byte[])value).ToString();
		}
	}
}
