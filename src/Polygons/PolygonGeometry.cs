/*
 * Holds a MySQL POLYGON as a list of LinearRing and converts it between WKT text and WKB bytes.
 * ParseWkt reads one parenthesised ring after another until no comma comes before the next ')',
 * and leaves the shared position on the polygon's closing bracket. ReadWkb reads a ring count and
 * then the rings themselves.
 */
namespace Polygons
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Devart.SytaTor.DataGeneration.MySql;
    using Geometry.Rings;
    using GeometryConversion;

    /// <summary>
    /// Describe a MySql GEOMETRY object
    /// </summary>
    internal class PolygonGeometry : IGeometryObject
    {
        private List<LinearRing> linearRings;
        public PolygonGeometry(List<LinearRing> linearRings)
        {
            this.linearRings = linearRings;
        }

        /// <exception cref="System.ArgumentException">Invalid geometry format</exception>
        public static PolygonGeometry ParseWkt(String txt, ref Int32 i)
        {
            // The type name must start exactly at i.
            if ((i >= txt.Length) || !txt.Substring(i, GeometryCodec.PolygonTypeName.Length).Equals(GeometryCodec.PolygonTypeName))
            {
                throw new ArgumentException("Invalid geometry polygon format");
            }
            i += GeometryCodec.PolygonTypeName.Length;
            List<LinearRing> linearRings = new List<LinearRing>();
            i = txt.IndexOf('(', i);
            if (i < 0)
            {
                throw new ArgumentException("Invalid geometry polygon format");
            }
            ++i;
            // A comma found before the next ')' means another ring follows, so i jumps to that
            // ring's '('; otherwise parsing stops.
            while (txt.Length > i)
            {
                String points = GeometryCodec.ExtractParenthesizedContent(txt, ref i);
                linearRings.Add(LinearRing.FromText(points));
                ++i;
                Int32 nextComma = txt.IndexOf(',', i);
                i = txt.IndexOf(')', i);
                if ((nextComma < 0) || (nextComma > i))
                {
                    break;
                }
                else
                {
                    i = txt.IndexOf('(', nextComma);
                }
            }
            // After a normal break i is already on a ')', so close equals i and the caller resumes
            // at the polygon's end.
            int close = txt.IndexOf(')', i);
            i = close;
            return new PolygonGeometry(linearRings);
        }

        /// <exception cref="System.ArgumentException">Invalid geometry format</exception>
        public static PolygonGeometry FromWkb(byte[] bytes)
        {
            Int32 i = 0;
            return ReadWkb(bytes, ref i);
        }

        /// <exception cref="System.ArgumentException">Invalid geometry format</exception>
        public static PolygonGeometry ReadWkb(byte[] bytes, ref Int32 i)
        {
            GeometryCodec.ValidateWkbHeader(GeometryType.Polygon, bytes, ref i, "Invalid geometry polygon WKB format");
            Int32 count = GeometryCodec.ReadNonNegativeInt(bytes, ref i, "Invalid geometry polygon WKB format");

            List<LinearRing> lrs = new List<LinearRing>();
            while (count-- > 0)
            {
                // Rings are read with LinearRing.FromBinaryAt instead of a geometry ReadWkb, since
                // in WKB a polygon's rings are not standalone geometries with their own header.
                LinearRing lr = LinearRing.FromBinaryAt(bytes, ref i);
                lrs.Add(lr);
            }

            return new PolygonGeometry(lrs);
        }

        public byte[] ToBinary()
        {
            List<byte> result = new List<byte>
            {
                1
            };
            // The byte-order flag 1 and the polygon type code come before the ring list written by
            // WriteWkbList.
            result.AddRange(BitConverter.GetBytes((int)GeometryType.Polygon));
            GeometryCodec.WriteWkbList(result, linearRings);

            return result.ToArray();
        }
        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return $"{GeometryCodec.PolygonTypeName}({ContentToString()})";
        }

        /// <summary>
        /// ToWktList renders the rings for ToString, which wraps them in the type name and
        /// parentheses.
        /// </summary>
        public string ContentToString()
        {
            return GeometryCodec.ToWktList(linearRings);
        }
    }
}
