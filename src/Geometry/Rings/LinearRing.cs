/*
 * Holds an ordered list of points and converts it to and from the header-less form that tagged
 * shapes build on. In binary this is a 4-byte count followed by each point's coordinate bytes. In
 * text it is the comma-separated point contents, with no type name or parentheses.
 * LineStringGeometry overrides ToBinary and ToString to add its own header and tag, and reuses
 * ReadPoints to decode the body.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Devart.SytaTor.DataGeneration.MySql;
using GeometryConversion;
using Points;

namespace Geometry.Rings
{
    internal class LinearRing : IGeometryObject
    {
        protected List<PointGeometry> points;

        public LinearRing(List<PointGeometry> points)
        {
            // Shares the caller's list; only the copy constructor below makes a new list.
            this.points = points;
        }

        public LinearRing(LinearRing ring)
        {
            this.points = new List<PointGeometry>();
            // Only the list is new; the PointGeometry objects are the same instances as in the
            // source ring.
            points.AddRange(ring.points);
        }

        public static LinearRing FromText(string data)
        {
            var pointTuples = GeometryCodec.ParseCoordinateList(data);
            var points = new List<PointGeometry>();
            foreach (var tuple in pointTuples)
            {
                points.Add(new PointGeometry(tuple.Item1, tuple.Item2));
            }
            return new LinearRing(points);
        }

        public static LinearRing FromBinary(byte[] value)
        {
            int idx = 0;
            return FromBinaryAt(value, ref idx);
        }

        public static LinearRing FromBinaryAt(byte[] value, ref int idx)
        {
            // At least 4 bytes must remain after idx to hold the point count.
            if (value == null || (value.Length - idx) < 4)
                throw new ArgumentException("Invalid geometry linearRing WKB format");

            List<PointGeometry> points = ReadPoints(value, ref idx);
            return new LinearRing(points);
        }

        public virtual byte[] ToBinary()
        {
            List<byte> buffer = new List<byte>();

            int count = points.Count;

            // The count goes first, so that ReadPoints knows how many 16-byte points follow.
            buffer.AddRange(BitConverter.GetBytes(count));

            foreach (PointGeometry a in points)
            {
                buffer.AddRange(a.GetCoordinateBytes());
            }

            return buffer.ToArray();
        }

        public override string ToString()
        {
            return ContentToString();
        }

        public virtual string ContentToString()
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;

            foreach (PointGeometry a in points)
            {
                if (i++ > 0)
                    sb.Append(",");
                sb.Append(a.ContentToString());
            }

            return sb.ToString();
        }

        protected static List<PointGeometry> ReadPoints(byte[] value, ref int idx)
        {
            int lineCount = GeometryCodec.ReadNonNegativeInt(value, ref idx, "Invalid geometry linearRing WKB format");

            // Each point takes 16 bytes, so a count of 3 needs 48 bytes after the count. Checking
            // up front rejects a short buffer before any point is read.
            if (((value.Length - idx) < (16 * lineCount)))
                throw new ArgumentException("Invalid geometry linearRing WKB format");

            List<PointGeometry> points = new List<PointGeometry>();
            while (lineCount-- > 0)
            {
                var pointTuple = PointGeometry.ReadXY(value, ref idx);
                points.Add(new PointGeometry(pointTuple.Item1, pointTuple.Item2));
            }

            return points;
        }
    }
}
