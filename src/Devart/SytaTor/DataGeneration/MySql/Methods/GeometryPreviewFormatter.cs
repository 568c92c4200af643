using Devart.SytaTor.DataGeneration.Preview;
using Geometry.Wrappers;

namespace Devart.SytaTor.DataGeneration.MySql.Methods
{
	/// <summary>
	/// Shows a generated WKB value as its WKT text.
	/// </summary>
	internal class GeometryPreviewFormatter : IDgPreviewFormatter
	{
		public string Format(object value)
		{
			return GeometryWrapper.FromBinary((byte[])value).ToString();
		}
	}
}
