/*
 * Converts geometry values between WKT text or WKB bytes and shape objects. ParseWkt and ReadWkb
 * find the type name or type code at the cursor. They then pass the whole value, with the cursor
 * still at its start, to that shape's reader. The other methods parse or write smaller pieces: WKB
 * headers, counts and item lists, and coordinate lists in parentheses. A position passed by ref is
 * one cursor, moved through the text or bytes as each piece is consumed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Devart.SytaTor.DataGeneration.MySql;

namespace GeometryConversion
{
    internal class GeometryCodec
    {
        #region Constants

        public static readonly string PointTypeName = "POINT";
        public static readonly string MultiPointTypeName = "MULTIPOINT";
        public static readonly string LineStringTypeName = "LINESTRING";
        public static readonly string MultiLineStringTypeName = "MULTILINESTRING";
        public static readonly string PolygonTypeName = "POLYGON";
        public static readonly string MultiPolygonTypeName = "MULTIPOLYGON";
        public static readonly string GeometryCollectionTypeName = "GEOMETRYCOLLECTION";

        #endregion

        #region Fields

	    private delegate IGeometryObject GeometryReaderDelegate(string value, ref int currentIndex);
        /// <summary>
        /// There are six entries, and GeometryCollectionTypeName has none, so ParseWkt returns null
        /// for that tag. The default comparer is ordinal and case-sensitive, so a lower-case tag
        /// also gives null.
        /// </summary>
        private static Dictionary<string, GeometryReaderDelegate> WktReaders = new Dictionary<string, GeometryReaderDelegate>
            {
                { PointTypeName, (string value, ref int currentIndex) => Points.PointGeometry.ParseWkt(value, ref currentIndex) },
                { MultiPointTypeName, (string value, ref int currentIndex) => MultiPoints.MultiPointGeometry.ParseWkt(value, ref currentIndex) },
                { PolygonTypeName, (string value, ref int currentIndex) => Polygons.PolygonGeometry.ParseWkt(value, ref currentIndex) },
                { MultiPolygonTypeName, (string value, ref int currentIndex) => MultiPolygons.MultiPolygonGeometry.ParseWkt(value, ref currentIndex) },
                { LineStringTypeName, (string value, ref int currentIndex) => Geometry.LineStrings.LineStringGeometry.ParseWkt(value, ref currentIndex) },
                { MultiLineStringTypeName, (string value, ref int currentIndex) => MultiLineStrings.MultiLineStringGeometry.ParseWkt(value, ref currentIndex) },
            };

        #endregion

        #region Members

        /// <summary>
        /// Needs at least 9 bytes from startIndex: the byte-order byte, the 4-byte type code and 4
        /// more bytes. The byte-order byte is skipped unread, and the code is read in this
        /// machine's byte order. On success startIndex moves by 5, for example from 0 to 5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ValidateWkbHeader(GeometryType geometryType, byte[] bytes, ref int startIndex, string exceptionString)
        {
            if (bytes == null || bytes.Length - startIndex < 9)
                throw new ArgumentException(exceptionString);

            startIndex++;
            if (BitConverter.ToInt32(bytes, startIndex) != (int)geometryType)
                throw new ArgumentException(exceptionString);
            startIndex += 4;
        }

        /// <summary>
        /// There is no length check here, so a short array makes BitConverter throw. The cursor
        /// moves by 4 only when the value is not negative.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ReadNonNegativeInt(byte[] bytes, ref int startIndex, string exceptionString)
        {
            var count = BitConverter.ToInt32(bytes, startIndex);
            if (count < 0)
                throw new ArgumentException(exceptionString);
            startIndex += 4;

            return count;
        }

        /// <summary>
        /// values is walked twice, once by Count and once by foreach, so a lazy sequence must give
        /// the same items both times. An empty list writes only the 4-byte zero count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteWkbList<T>(List<byte> bytes, IEnumerable<T> values) where T : IGeometryObject
        {
            var count = values.Count();

            bytes.AddRange(BitConverter.GetBytes(count));
            foreach (var value in values)
            {
                bytes.AddRange(value.ToBinary());
            }
        }

        #endregion

        /// <summary>
        /// Each item's content is put in parentheses and the items are joined with bare commas:
        /// contents "1 2,3 4" and "5 6" give "(1 2,3 4),(5 6)". No tag or outer parentheses are
        /// added, and an empty list gives "".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ToWktList<T>(IEnumerable<T> values) where T : IGeometryObject
        {
            var stringBuilder = new StringBuilder();
            int i = 0;
            foreach (var value in values)
            {
                if (i++ > 0) stringBuilder.Append(",");
                stringBuilder.AppendFormat("({0})", value.ContentToString());
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// After trimming, exactly one space may separate the two numbers: "1  2" (two spaces)
        /// splits into three parts and throws. The numbers use the invariant culture, and text that
        /// is not a number makes Double.Parse throw FormatException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Tuple<double, double> ParsePointCoordinates(string point)
        {
            var values = point.Trim().Split(' ');

            if (values.Length != 2)
                throw new ArgumentException("Invalid geometry point format");

            double x = Double.Parse(values[0], NumberStyles.Any, CultureInfo.InvariantCulture);
            double y = Double.Parse(values[1], NumberStyles.Any, CultureInfo.InvariantCulture);

            return new Tuple<double, double>(x, y);
        }

        /// <summary>
        /// Fewer than two comma-separated parts throws, so a single point or an empty string is
        /// rejected. Spaces after commas are allowed because each part is trimmed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Tuple<double, double>> ParseCoordinateList(string points)
        {
            var pointValues = points.Split(',');

            if (pointValues.Length < 2)
                throw new ArgumentException("Invalid geometry points format");

            List<Tuple<double, double>> result = new List<Tuple<double, double>>();
            foreach (var point in pointValues)
            {
                result.Add(ParsePointCoordinates(point));
            }

            return result;
        }

        /// <summary>
        /// The tag must start exactly at currentIndex and is compared case-sensitively. The cursor
        /// ends on the closing parenthesis: "LINESTRING(0 0,1 1)" read from 0 leaves it at 18.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<Tuple<double, double>> ParseTaggedCoordinates(string tag, string value, ref int currentIndex)
        {
            if (currentIndex >= value.Length ||
                !value.Substring(currentIndex, tag.Length).Equals(tag))
                throw new ArgumentException("Invalid geometry points format");

            currentIndex += tag.Length;
            return ParseCoordinateList(ExtractParenthesizedContent(value, ref currentIndex));
        }

        /// <summary>
        /// No nesting is handled: the content ends at the first ) after the first (, so "((0 0))"
        /// gives "(0 0". The cursor is left on the ), not past it, so "(1 2)" read from 0 returns
        /// "1 2" with the cursor at 4. A missing ) throws ArgumentException, and a missing ( makes
        /// IndexOf throw ArgumentOutOfRangeException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string ExtractParenthesizedContent(string value, ref int currentIndex)
        {
            int startIndex = value.IndexOf('(', currentIndex);
            int endIndex = value.IndexOf(')', startIndex);

            if (startIndex >= endIndex)
                throw new ArgumentException("Invalid geometry points format");

            currentIndex = endIndex;

            return value.Substring(startIndex + 1, endIndex - startIndex - 1);
        }

        /// <summary>
        /// The tag is the untrimmed text up to the first (, so "POINT (1 2)" looks up "POINT " with
        /// a trailing space and gets null. A null result leaves the cursor unmoved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IGeometryObject ParseWkt(string value, ref int currentIndex)
        {
            int startIndex = value.IndexOf('(', currentIndex);
            var geometryType = value.Substring(currentIndex, startIndex - currentIndex);

            if (!WktReaders.ContainsKey(geometryType))
                return null;

            return WktReaders[geometryType](value, ref currentIndex);
        }

        /// <summary>
        /// The type code after the byte-order byte is read without moving the cursor, so the
        /// shape's reader gets the value from its first byte. Any code other than the six handled
        /// kinds reaches default and throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IGeometryObject ReadWkb(byte[] bytes, ref int currentIndex)
        {
            if (bytes == null || bytes.Length - currentIndex < 9)
                throw new ArgumentException("Invalid geometry WKB format");

            var geometryType = (GeometryType)BitConverter.ToInt32(bytes, currentIndex + 1);

            IGeometryObject result = null;
            switch (geometryType)
            {
                case GeometryType.Point:
                    result = Points.PointGeometry.ReadWkb(bytes, ref currentIndex);
                    break;
                case GeometryType.MultiPoint:
                    result = MultiPoints.MultiPointGeometry.ReadWkb(bytes, ref currentIndex);
                    break;
                case GeometryType.Polygon:
                    result = Polygons.PolygonGeometry.ReadWkb(bytes, ref currentIndex);
                    break;
                case GeometryType.MultiPolygon:
                    result = MultiPolygons.MultiPolygonGeometry.ReadWkb(bytes, ref currentIndex);
                    break;
                case GeometryType.LineString:
                    result = Geometry.LineStrings.LineStringGeometry.ReadWkb(bytes, ref currentIndex);
                    break;
                case GeometryType.MultiLineString:
                    result = MultiLineStrings.MultiLineStringGeometry.ReadWkb(bytes, ref currentIndex);
                    break;
                default:
                    throw new ArgumentException("Invalid geometry WKB format");
            }

            return result;
        }
    }
}
