using Devart.SytaTor.DataGeneration.Preview;
using Geometry.Collections;

namespace Devart.SytaTor.DataGeneration.MySql.Methods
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
