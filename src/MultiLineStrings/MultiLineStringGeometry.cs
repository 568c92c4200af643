/*
 * Holds a MySQL MULTILINESTRING as a list of LineStringGeometry and converts it between WKT text
 * and WKB bytes. ParseWkt and ReadWkb both take the position by ref and leave it at the end of
 * what they consumed, so a caller can parse several geometries from one buffer. ToBinary and
 * ToString produce the forms that ReadWkb and ParseWkt read.
 */
namespace MultiLineStrings
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using Devart.SytaTor.DataGeneration.MySql;
    using Geometry.LineStrings;
    using Geometry.Rings;
    using GeometryConversion;

    /// <summary>
    /// Describe a MySql GEOMETRY object
    /// </summary>
    internal class MultiLineStringGeometry : IGeometryObject
    {
        private List<LineStringGeometry> lineStrings;
        public MultiLineStringGeometry(List<LineStringGeometry> lineStrings)
        {
            this.lineStrings = lineStrings;
        }

        /// <exception cref="System.ArgumentException">Invalid geometry format</exception>
        public static MultiLineStringGeometry ParseWkt(String txt, ref int i)
        {
            // The type name must appear exactly at i; the text is not scanned for it.
            if ((i >= txt.Length) || !txt.Substring(i, GeometryCodec.MultiLineStringTypeName.Length).Equals(GeometryCodec.MultiLineStringTypeName))
            {
                throw new ArgumentException("Invalid geometry multilinestring format");
            }
            i += GeometryCodec.MultiLineStringTypeName.Length;
            List<LineStringGeometry> lineStrings = new List<LineStringGeometry>();
            i = txt.IndexOf('(', i);
            if (i < 0)
            {
                throw new ArgumentException("Invalid geometry multilinestring format");
            }
            ++i;
            // Each pass reads one parenthesised point list; a comma found before the next ')'
            // means another line string follows at this level, and i jumps to that line string's
            // '('.
            while (txt.Length > i)
            {
                String points = GeometryCodec.ExtractParenthesizedContent(txt, ref i);
                lineStrings.Add(new LineStringGeometry(LinearRing.FromText(points)));
                ++i;
                Int32 nextComma = txt.IndexOf(',', i);
                i = txt.IndexOf(')', i);
                // For "(0 0,1 1),(2 2,3 3))" the comma between the groups comes before the next
                // ')', so the loop continues; after the last group no comma comes before the outer
                // ')', so it stops.
                if ((nextComma < 0) || (nextComma > i))
                {
                    break;
                }
                else
                {
                    i = txt.IndexOf('(', nextComma);
                }
            }
            // Leaves i on the closing ')' of the whole multilinestring so the caller resumes from
            // there.
            int close = txt.IndexOf(')', i);
            i = close;
            return new MultiLineStringGeometry(lineStrings);
        }

        /// <exception cref="System.ArgumentException">Invalid geometry format</exception>
        public static MultiLineStringGeometry FromWkb(byte[] bytes)
        {
            Int32 i = 0;
            return ReadWkb(bytes, ref i);
        }

        /// <exception cref="System.ArgumentException">Invalid geometry format</exception>
        public static MultiLineStringGeometry ReadWkb(byte[] bytes, ref Int32 i)
        {
            GeometryCodec.ValidateWkbHeader(GeometryType.MultiLineString, bytes, ref i, "Invalid geometry multilinestring WKB format");
            // Each member is read by LineStringGeometry.ReadWkb with its own header, advancing the
            // shared i.
            Int32 count = GeometryCodec.ReadNonNegativeInt(bytes, ref i, "Invalid geometry multilinestring WKB format");

            List<LineStringGeometry> lineStrings = new List<LineStringGeometry>();
            while (count-- > 0)
            {
                LineStringGeometry ls = LineStringGeometry.ReadWkb(bytes, ref i);
                lineStrings.Add(ls);
            }

            return new MultiLineStringGeometry(lineStrings);
        }

        public byte[] ToBinary()
        {
            // The leading 1 is the WKB byte-order flag for little-endian, followed by the 4-byte
            // type code.
            List<byte> result = new List<byte>
            {
                1
            };
            result.AddRange(BitConverter.GetBytes((int)GeometryType.MultiLineString));
            GeometryCodec.WriteWkbList(result, lineStrings);

            return result.ToArray();
        }
        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return $"{GeometryCodec.MultiLineStringTypeName}({ContentToString()})";
        }

        public string ContentToString()
        {
            return GeometryCodec.ToWktList(lineStrings);
        }
    }
}
