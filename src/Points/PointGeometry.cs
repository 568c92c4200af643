/*
 * Holds a single MySQL POINT as two doubles and converts it between WKT text and WKB bytes. ReadXY
 * and GetCoordinateBytes share one layout, x then y as 8-byte doubles, which ToBinary places after
 * the header. ParseWkt and ReadWkb advance a shared position so points can be read inside larger
 * geometries such as MultiPointGeometry.
 */
namespace Points
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;
    using Devart.SytaTor.DataGeneration.MySql;
    using GeometryConversion;

    /// <summary>
    /// Describe a MySql GEOMETRY object
    /// </summary>
    internal class PointGeometry : IGeometryObject
    {
        private Double x;
        private Double y;

        public PointGeometry(Double valX, Double valY)
        {
            this.x = valX;
            this.y = valY;
        }

        public Double X { get => x; }
        public Double Y { get => y; }

        /// <exception cref="System.ArgumentException">Invalid geometry format</exception>
        public static PointGeometry ParseWkt(String txt, ref Int32 i)
        {
            if ((i >= txt.Length) || !txt.Substring(i, GeometryCodec.PointTypeName.Length).Equals(GeometryCodec.PointTypeName))
            {
                throw new ArgumentException("Invalid geometry point format");
            }
            i += GeometryCodec.PointTypeName.Length;

            // Takes the first '(' after the name and the first ')' after that; a ')' that is not
            // after the '(' is rejected.
            int open = txt.IndexOf('(', i);
            int close = txt.IndexOf(')', open);

            if (open >= close)
            {
                throw new ArgumentException("Invalid geometry point format");
            }
            // i stays on the point's ')' so an enclosing parser resumes there.
            i = close;

            // Only the text between the brackets, such as "1.5 2", goes to ParsePointCoordinates.
            Tuple<Double, Double> point = GeometryCodec.ParsePointCoordinates(txt.Substring(open + 1, close - open - 1));
            return new PointGeometry(point.Item1, point.Item2);
        }

        /// <exception cref="System.ArgumentException">Invalid geometry format</exception>
        public static PointGeometry FromWkb(byte[] bytes)
        {
            Int32 i = 0;
            return ReadWkb(bytes, ref i);
        }

        /// <exception cref="System.ArgumentException">Invalid geometry format</exception>
        public static PointGeometry ReadWkb(byte[] bytes, ref Int32 i)
        {
            GeometryCodec.ValidateWkbHeader(GeometryType.Point, bytes, ref i, "Invalid geometry point WKB format");
            Tuple<Double, Double> point = ReadXY(bytes, ref i);
            return new PointGeometry(point.Item1, point.Item2);
        }

        /// <exception cref="System.ArgumentException">Invalid geometry format</exception>
        public static Tuple<Double, Double> ReadXY(byte[] bytes, ref Int32 i)
        {
            // Sixteen bytes must remain: at i = 5 in a 21-byte point record exactly 16 remain, and
            // i ends at 21.
            if ((bytes == null) || (bytes.Length - i) < 16)
            {
                throw new ArgumentException("Invalid geometry point format");
            }

            Double valX = BitConverter.ToDouble(bytes, i);
            i += 8;
            Double valY = BitConverter.ToDouble(bytes, i);
            i += 8;
            return new Tuple<Double, Double>(valX, valY);
        }

        public byte[] ToBinary()
        {
            List<byte> result = new List<byte>
            {
                1
            };
            // The byte-order flag 1 and the point type code form the 5-byte header.
            result.AddRange(BitConverter.GetBytes((int)GeometryType.Point));
            result.AddRange(GetCoordinateBytes());
            return result.ToArray();
        }

        public byte[] GetCoordinateBytes()
        {
            // Uses the same layout ReadXY reads: x in bytes 0–7 and y in bytes 8–15, which gives a
            // 21-byte record after the 5-byte header.
            byte[] result = new byte[16];
            byte[] x = BitConverter.GetBytes(this.x);
            Array.Copy(x, 0, result, 0, x.Length);

            byte[] y = BitConverter.GetBytes(this.y);
            Array.Copy(y, 0, result, 8, y.Length);
            return result;
        }

        /// <summary>Returns a string that represents the current object.</summary>
        /// <returns>A string that represents the current object.</returns>
        public override string ToString()
        {
            return $"{GeometryCodec.PointTypeName}({ContentToString()})";
        }

        public string ContentToString()
        {
            // InvariantCulture keeps '.' as the decimal separator on every locale, so 1.5 prints
            // as "1.5" rather than "1,5".
            return String.Format("{0} {1}", x.ToString(CultureInfo.InvariantCulture), y.ToString(CultureInfo.InvariantCulture));
        }
    }
}
