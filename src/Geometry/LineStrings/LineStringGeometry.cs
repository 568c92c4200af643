/*
 * Treats a line string as a linear ring plus the WKB header and text tag that a ring lacks. The
 * point list and its binary body, a count followed by coordinates, come from LinearRing. This
 * class adds the byte-order byte and the LineString type code in ToBinary, and the type name in
 * ToString. Reading goes the other way: the binary path checks the header and then reads points,
 * and the text path reads the tagged coordinate list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Devart.SytaTor.DataGeneration.MySql;
using Geometry.Rings;
using GeometryConversion;
using Points;

namespace Geometry.LineStrings
{
    internal class LineStringGeometry : LinearRing
    {
        public LineStringGeometry(LinearRing ring) : base(ring) { }

        public LineStringGeometry(List<PointGeometry> points) : base(points) { }

        public static LineStringGeometry FromWkb(byte[] value)
        {
            int idx = 0;
            return ReadWkb(value, ref idx);
        }

        public static LineStringGeometry ReadWkb(byte[] value, ref int idx)
        {
            // Checks and consumes the header, leaving idx at the point count that ReadPoints
            // expects.
            GeometryCodec.ValidateWkbHeader(GeometryType.LineString, value, ref idx, "Invalid geometry lineString WKB format");

            List<PointGeometry> points = ReadPoints(value, ref idx);
            return new LineStringGeometry(points);
        }

        public static LineStringGeometry ParseWkt(string value, ref int idx)
        {
            // Each parsed tuple supplies the x and y of one point, kept in text order.
            var pointTuples = GeometryCodec.ParseTaggedCoordinates(GeometryCodec.LineStringTypeName, value, ref idx);
            var points = new List<PointGeometry>();
            foreach (var tuple in pointTuples)
            {
                points.Add(new PointGeometry(tuple.Item1, tuple.Item2));
            }
            return new LineStringGeometry(points);
        }

        public override byte[] ToBinary()
        {
            List<byte> buffer = new List<byte>() { 1 };
            buffer.AddRange(BitConverter.GetBytes((uint)GeometryType.LineString));
            buffer.AddRange(base.ToBinary());
            return buffer.ToArray();
        }

        public override string ToString()
        {
            return $"{GeometryCodec.LineStringTypeName}({ContentToString()})";
        }
    }
}
