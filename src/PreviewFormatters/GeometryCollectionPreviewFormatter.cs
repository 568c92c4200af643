using Devart.SytaTor.DataGeneration.Preview;
using Geometry.Collections;

namespace lkNf1T2VaINTL8o7J3
{
	/// <summary>
	/// Shows a generated WKB value as its WKT text.
	/// </summary>
	internal class GeometryCollectionPreviewFormatter : IDgPreviewFormatter
	{
		public string Format(object value)
		{
			return GeometryCollection.FromBinary((byte[])value).ToString();
		}
	}
}
