using Devart.SytaTor.DataGeneration.Preview;
using Points;

namespace Devart.SytaTor.DataGeneration.MySql.Methods
{
	/// <summary>
	/// Shows a generated WKB value as its WKT text.
	/// </summary>
	internal class PointPreviewFormatter : IDgPreviewFormatter
	{
		public string Format(object value)
		{
			return PointGeometry.FromWkb((byte[])value).ToString();
		}
	}
}
