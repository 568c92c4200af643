/*
 * Holds a MySQL MULTIPOLYGON as a list of PolygonGeometry and converts it between WKT text and WKB
 * bytes. ParseWkt walks two levels of nesting by hand, collecting rings per polygon and polygons
 * per multipolygon, and leaves the shared position on the final ')'. ReadWkb reads a count and
 * then that many full polygon records, each through PolygonGeometry.ReadWkb.
 */
namespace MultiPolygons
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Devart.SytaTor.DataGeneration.MySql;
    using Geometry.Rings;
    using GeometryConversion;
    using Polygons;

    /// <summary>
    /// Describe a MySql GEOMETRY object
    /// </summary>
    internal class MultiPolygonGeometry : IGeometryObject
    {
        private List<PolygonGeometry> polygons;
        public MultiPolygonGeometry(List<PolygonGeometry> polygons)
        {
            this.polygons = polygons;
        }

        /// <exception cref="System.ArgumentException">Invalid geometry format</exception>
        public static MultiPolygonGeometry ParseWkt(String txt, ref Int32 i)
        {
            if ((i >= txt.Length) || !txt.Substring(i, GeometryCodec.MultiPolygonTypeName.Length).Equals(GeometryCodec.MultiPolygonTypeName))
            {
                throw new ArgumentException("Invalid geometry multipolygon format");
            }
            i += GeometryCodec.MultiPolygonTypeName.Length;

            List<PolygonGeometry> polygons = new List<PolygonGeometry>();

            i = txt.IndexOf('(', i);
            if (i < 0)
            {
                throw new ArgumentException("Invalid geometry multipolygon format");
            }
            ++i;
            while (txt.Length > i)
            {
                // Moves to the polygon's own '(' so that ring extraction starts inside it.
                Int32 openPolygon = txt.IndexOf('(', i);
                i = openPolygon + 1;

                List<LinearRing> rings = new List<LinearRing>();
                Int32 closePolygon = i;
                // The inner loop reads one ring per pass; a comma before the next ')' means
                // another ring in the same polygon, so i moves just past that comma.
                while (txt.Length > i)
                {
                    String txtRing = GeometryCodec.ExtractParenthesizedContent(txt, ref i);
                    rings.Add(LinearRing.FromText(txtRing));
                    ++i;
                    Int32 nextComma = txt.IndexOf(',', i);
                    // closePolygon is the next ')' after the ring; once no further ring follows,
                    // it is the polygon's closing bracket.
                    closePolygon = txt.IndexOf(')', i);
                    if ((nextComma < 0) || (nextComma >= closePolygon))
                    {
                        break;
                    }
                    else
                    {
                        i = nextComma + 1;
                    }
                }
                // A polygon with no rings, or a position already past its close, means the text is
                // malformed.
                if ((i > closePolygon) || (rings.Count == 0))
                {
                    throw new ArgumentException("Invalid geometry multipolygon format");
                }
                i = closePolygon + 1;
                polygons.Add(new PolygonGeometry(rings));

                // The same comma-before-')' test runs one level up: for "((...)),((...)))" the
                // comma after the first polygon comes before the next ')', so i is set to it and
                // the next pass finds the following polygon's '('.
                Int32 nextOpenPolygon = txt.IndexOf(',', i);
                i = txt.IndexOf(')', i);
                if ((nextOpenPolygon < 0) || (nextOpenPolygon > i))
                {
                    break;
                }
                else
                {
                    i = nextOpenPolygon;
                }
            }
            int close = txt.IndexOf(')', i);
            // A missing outer ')' rejects the text instead of leaving i at -1.
            if (close < 0)
            {
                throw new ArgumentException("Invalid geometry multipolygon format");
            }
            i = close;

            return new MultiPolygonGeometry(polygons);
        }

        /// <exception cref="System.ArgumentException">Invalid geometry format</exception>
        public static MultiPolygonGeometry FromWkb(byte[] bytes)
        {
            Int32 i = 0;
            return ReadWkb(bytes, ref i);
        }

        /// <exception cref="System.ArgumentException">Invalid geometry format</exception>
        public static MultiPolygonGeometry ReadWkb(byte[] bytes, ref Int32 i)
        {
            GeometryCodec.ValidateWkbHeader(GeometryType.MultiPolygon, bytes, ref i, "Invalid geometry multipolygon WKB format");
            Int32 count = GeometryCodec.ReadNonNegativeInt(bytes, ref i, "Invalid geometry multipolygon WKB format");

            List<PolygonGeometry> polygons = new List<PolygonGeometry>();
            while (count-- > 0)
            {
                // Each polygon record has its own header and ring count, and each read advances
                // the shared i.
                PolygonGeometry polygon = PolygonGeometry.ReadWkb(bytes, ref i);
                polygons.Add(polygon);
            }

            return new MultiPolygonGeometry(polygons);
        }

        public byte[] ToBinary()
        {
            List<byte> result = new List<byte>
            {
                1
            };
            // The byte-order flag 1 and the multipolygon type code come before the polygon list.
            result.AddRange(BitConverter.GetBytes((int)GeometryType.MultiPolygon));
            GeometryCodec.WriteWkbList(result, polygons);

            return result.ToArray();
        }

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return $"{GeometryCodec.MultiPolygonTypeName}({ContentToString()})";
        }
        public string ContentToString()
        {
            return GeometryCodec.ToWktList(polygons);
        }
    }
}
