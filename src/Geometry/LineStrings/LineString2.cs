using System;
using System.Collections.Generic;
using System.Text;
using Devart.SytaTor.DataGeneration.MySql;
using Geometry.Rings;
using GeometryConversion;
using Points;

namespace Geometry.LineStrings
{
    /// <summary>
    /// Same point list as LinearRing, framed by a WKB header and a LINESTRING tag in text.
    /// </summary>
    internal class LineString2 : LinearRing
    {
        public LineString2(LinearRing c) : base(c) { }

        public LineString2(List<PointGeometry> points) : base(points) { }

        public static LineString2 FromBinary2(byte[] value)
        {
            int idx = 0;
            return FromBinaryAt2(value, ref idx);
        }

        public static LineString2 FromBinaryAt2(byte[] value, ref int idx)
        {
            // Checks the byte order and type code and advances idx past them, so ReadPoints starts
            // at the count.
            GeometryCodec.ValidateWkbHeader(GeometryType.LineString, value, ref idx, "Invalid geometry lineString WKB format");

            List<PointGeometry> points = ReadPoints(value, ref idx);
            return new LineString2(points);
        }

        public static LineString2 FromText2(string value, ref int idx)
        {
            var pointTuples = GeometryCodec.ParseTaggedCoordinates(GeometryCodec.LineStringTypeName, value, ref idx);
            var points = new List<PointGeometry>();
            foreach (var tuple in pointTuples)
            {
                points.Add(new PointGeometry(tuple.Item1, tuple.Item2));
            }
            return new LineString2(points); ;
        }

        public override byte[] ToBinary()
        {
            // The leading 1 marks little-endian byte order, then the 4-byte type code precedes the
            // count and points.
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
