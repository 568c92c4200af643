using Devart.SytaTor.DataGeneration.Preview;
using MultiPolygons;

namespace Devart.SytaTor.DataGeneration.MySql.Methods
{
	/// <summary>
	/// Shows a generated WKB value as its WKT text.
	/// </summary>
	internal class MultiPolygonPreviewFormatter : IDgPreviewFormatter
	{
		public string Format(object value)
		{
			return MultiPolygonGeometry.FromWkb((byte[])value).ToString();
		}
	}
}
