/*
 * Geometry kinds whose codes 1 to 7 match the well-known binary type numbers, plus a contract for
 * byte and text forms.
 */
using System.Runtime.CompilerServices;

namespace Devart.SytaTor.DataGeneration.MySql
{
	public enum GeometryType
	{
		Point = 1,
		LineString = 2,
		Polygon = 3,
		MultiPoint = 4,
		MultiLineString = 5,
		MultiPolygon = 6,
		GeometryCollection = 7,
	}

	public interface IGeometryObject
	{
		byte[] ToBinary();
		string ContentToString();
	}
}
