/*
 * Wraps whatever geometry GeometryCodec parses from text or reads from WKB, so callers get a
 * single type for any kind of geometry. ToBinary, ContentToString and ToString are all forwarded
 * to the wrapped object. The constructor is private, so instances only come from the factory
 * methods.
 */
using System;
using Devart.SytaTor.DataGeneration.MySql;
using GeometryConversion;

namespace Geometry.Wrappers
{
    internal class GeometryWrapper : IGeometryObject
    {
        private IGeometryObject geometry;

        private GeometryWrapper(IGeometryObject geometry)
        {
            this.geometry = geometry;
        }

        public static GeometryWrapper FromText(string value, ref int idx)
        {
            var geometry = GeometryCodec.ParseWkt(value, ref idx);
            // A null result from ParseWkt means the text matched no geometry, and that case
            // becomes an ArgumentException.
            if (geometry != null)
                return new GeometryWrapper(geometry);

            throw new ArgumentException("Invalid geometry format");
        }

        public static GeometryWrapper FromBinary(byte[] data)
        {
            int idx = 0;
            return FromBinaryAt(data, ref idx);
        }

        public static GeometryWrapper FromBinaryAt(byte[] data, ref int idx)
        {
            return new GeometryWrapper(GeometryCodec.ReadWkb(data, ref idx));
        }

        public byte[] ToBinary()
        {
            return geometry.ToBinary();
        }

        public string ContentToString()
        {
            return geometry.ContentToString();
        }

        public override string ToString()
        {
            return geometry.ToString();
        }
    }
}
