using Devart.SytaTor.DataGeneration.Preview;
using MultiLineStrings;

namespace Devart.SytaTor.DataGeneration.MySql.Methods
{
	/// <summary>
	/// Shows a generated WKB value as its WKT text.
	/// </summary>
	internal class MultiLineStringPreviewFormatter : IDgPreviewFormatter
	{
		public string Format(object value)
		{
			return MultiLineStringGeometry.FromWkb((byte[])value).ToString();
		}
	}
}
