/*
 * Holds a MySQL MULTIPOINT as a list of PointGeometry and converts it between WKT text and WKB
 * bytes. Text parsing is delegated to GeometryCodec.ParseTaggedCoordinates, which is passed the
 * type name and returns coordinate pairs. Binary parsing reads a count and then that many complete
 * point records.
 */
namespace MultiPoints
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Devart.SytaTor.DataGeneration.MySql;
    using GeometryConversion;
    using Points;

    /// <summary>
    /// Describe a MySql GEOMETRY object
    /// </summary>
    internal class MultiPointGeometry : IGeometryObject
    {
        private List<PointGeometry> points;
        public MultiPointGeometry(List<PointGeometry> points)
        {
            this.points = points;
        }

        /// <exception cref="System.ArgumentException">Invalid geometry format</exception>
        public static MultiPointGeometry ParseWkt(String txt, ref Int32 i)
        {
            // Each tuple is an (x, y) pair that becomes one PointGeometry; an empty list gives an
            // empty multipoint.
            List<Tuple<Double, Double>> pl = GeometryCodec.ParseTaggedCoordinates(GeometryCodec.MultiPointTypeName, txt, ref i);

            List<PointGeometry> points = new List<PointGeometry>();

            foreach (Tuple<Double, Double> point in pl)
            {
                points.Add(new PointGeometry(point.Item1, point.Item2));
            }

            return new MultiPointGeometry(points);
        }

        /// <exception cref="System.ArgumentException">Invalid geometry format</exception>
        public static MultiPointGeometry FromWkb(byte[] bytes)
        {
            Int32 i = 0;
            return ReadWkb(bytes, ref i);
        }

        /// <exception cref="System.ArgumentException">Invalid geometry format</exception>
        public static MultiPointGeometry ReadWkb(byte[] bytes, ref Int32 i)
        {
            GeometryCodec.ValidateWkbHeader(GeometryType.MultiPoint, bytes, ref i, "Invalid geometry multipoint WKB format");
            Int32 count = GeometryCodec.ReadNonNegativeInt(bytes, ref i, "Invalid geometry multipoint WKB format");

            List<PointGeometry> mps = new List<PointGeometry>();

            while (count-- > 0)
            {
                // Each point carries its own byte-order and type header, which
                // PointGeometry.ReadWkb validates before reading 16 coordinate bytes.
                PointGeometry mp = PointGeometry.ReadWkb(bytes, ref i);
                mps.Add(mp);
            }

            return new MultiPointGeometry(mps);
        }

        public byte[] ToBinary()
        {
            // The byte-order flag 1 (little-endian) and the multipoint type code come before the
            // point list.
            List<byte> result = new List<byte>
            {
                1
            };
            result.AddRange(BitConverter.GetBytes((int)GeometryType.MultiPoint));
            GeometryCodec.WriteWkbList(result, points);
            return result.ToArray();
        }

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return $"{GeometryCodec.MultiPointTypeName}({ContentToString()})";
        }
        /// <summary>
        /// Joins each point's "x y" text with bare commas, so points (1, 2) and (3, 4) give "1 2,3
        /// 4", which ToString wraps in the type name and parentheses.
        /// </summary>
        public string ContentToString()
        {
            StringBuilder sb = new StringBuilder();
            Int32 cnt = 0;
            foreach (PointGeometry point in points)
            {
                // cnt only marks the first point, so no comma comes before it; an empty list
                // yields an empty string.
                if (cnt++ > 0)
                {
                    sb.Append(",");
                }
                sb.Append($"{point.ContentToString()}");
            }
            return sb.ToString();
        }
    }
}
