/*
 * Reads and writes a geometry collection in both well-known text and well-known binary, holding
 * its children as IGeometryObject values. Each child is parsed or read through GeometryCodec,
 * which decides the child's kind from its own input. The text and binary readers advance a shared
 * idx cursor, so a collection can itself sit inside a larger input. Output reverses the process:
 * ToBinary writes a header followed by the children, and ToString wraps the comma-joined child
 * texts in the collection's type name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Devart.SytaTor.DataGeneration.MySql;
using GeometryConversion;

namespace Geometry.Collections
{
    internal class GeometryCollection : IGeometryObject
    {
        private List<IGeometryObject> Geometries;

        public GeometryCollection(List<IGeometryObject> collection)
        {
            // Keeps the caller's list itself rather than a copy, so later changes to that list
            // show up in the output.
            Geometries = collection;
        }

        public static GeometryCollection FromText(string value, ref int idx)
        {
            // idx must point at the collection's type name; an idx at or past the end of the
            // string fails before any parsing starts.
            if (idx >= value.Length || !value.Substring(idx, GeometryCodec.GeometryCollectionTypeName.Length).Equals(GeometryCodec.GeometryCollectionTypeName))
                throw new ArgumentException("Invalid geometrycollection format");

            idx += GeometryCodec.GeometryCollectionTypeName.Length;
            idx = value.IndexOf('(', idx);
            if (idx < 0)
                throw new ArgumentException("Invalid geometrycollection format");
            // Steps past the '(' so that the first child's text starts at idx.
            ++idx;
            var geometries = new List<IGeometryObject>();
            int right;
            while (value.Length > idx)
            {
                var geom = GeometryCodec.ParseWkt(value, ref idx);
                if (geom == null)
                    throw new ArgumentException("Invalid geometrycollection format");

                geometries.Add(geom);

                // Moves idx one past the child's last character. This matches this method's own
                // practice of leaving idx on its closing ')'.
                ++idx;
                int comma = value.IndexOf(',', idx);

                right = value.IndexOf(')', idx);
                // A comma before the next ')' means another child follows; otherwise the list has
                // ended. With two point children, the comma after the first child comes before the
                // second child's ')', so the loop continues. After the second child only the
                // collection's own ')' remains, so the loop stops.
                if (comma < 0 || comma >= right)
                    break;

                idx = comma + 1;
            }
            right = value.IndexOf(')', idx);
            if (right < 0)
                throw new ArgumentException("Invalid geometrycollection format");

            // Leaves idx on the closing ')', the position that an enclosing parser steps past.
            idx = right;

            return new GeometryCollection(geometries);
        }

        public static GeometryCollection FromBinary(byte[] value)
        {
            int idx = 0;
            return FromBinaryAt(value, ref idx);
        }

        public static GeometryCollection FromBinaryAt(byte[] value, ref int idx)
        {
            GeometryCodec.ValidateWkbHeader(GeometryType.GeometryCollection, value, ref idx, "Invalid geometrycollection WKB format");

            // The child count read here drives the loop, and each ReadWkb call moves idx past one
            // whole child.
            int collectionCount = GeometryCodec.ReadNonNegativeInt(value, ref idx, "Invalid geometrycollection WKB format");

            var geometryCollection = new List<IGeometryObject>();

            while (collectionCount-- > 0)
            {
                var geometry = GeometryCodec.ReadWkb(value, ref idx);
                geometryCollection.Add(geometry);
            }

            return new GeometryCollection(geometryCollection);
        }

        public byte[] ToBinary()
        {
            // The leading byte 1 is the WKB byte-order flag for little-endian, and the 4-byte type
            // code follows it.
            var buffer = new List<byte>() { 1 };
            buffer.AddRange(BitConverter.GetBytes((uint)GeometryType.GeometryCollection));
            GeometryCodec.WriteWkbList(buffer, Geometries);
            return buffer.ToArray();
        }

        public override string ToString()
        {
            return $"{GeometryCodec.GeometryCollectionTypeName}({ContentToString()})";
        }

        public string ContentToString()
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;

            foreach (var g in Geometries)
            {
                if (i++ > 0)
                    sb.Append(",");
                sb.Append(g.ToString());
            }

            return sb.ToString();
        }
    }
}
