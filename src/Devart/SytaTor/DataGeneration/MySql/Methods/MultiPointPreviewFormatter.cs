using Devart.SytaTor.DataGeneration.Preview;
using MultiPoints;

namespace Devart.SytaTor.DataGeneration.MySql.Methods
{
	/// <summary>
	/// Shows a generated WKB value as its WKT text.
	/// </summary>
	internal class MultiPointPreviewFormatter : IDgPreviewFormatter
	{
		public string Format(object value)
		{
			return MultiPointGeometry.FromWkb((byte[])value).ToString();
		}
	}
}
