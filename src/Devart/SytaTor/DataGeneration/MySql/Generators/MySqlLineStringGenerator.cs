/*
 * Produces MySQL line string values in WKB form: a byte-order byte of 1, the line string type
 * code, a 4-byte point count and that many points, each two 8-byte doubles. Each coordinate is
 * drawn as a whole number within the X or Y limits and then given a fraction in thousandths. In
 * unique mode the count-and-points part is compared with earlier values by its Base64 text. A
 * repeat is drawn again, and the collision error is raised after too many repeats in a row.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

using Devart.Data.MySql;
using Devart.SytaTor.MySql;

using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.GeneralGenerator;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.MySql.Views;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Preview;
using System.Text;

using LineStringGenerator;
using Devart.SytaTor.DataGeneration.MySql.Methods;

namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    [DgGeneratedType("linestring")]
    [DgOptionView(typeof(MySqlLineStringGeneratorView), ViewModelType = typeof(LineStringViewModel))]
    [DgOptionsType(typeof(MySqlLineStringGeneratorOptions))]
    [DgPreviewFormatter(typeof(LineStringPreviewFormatter))]
    [DgInfo(Name = "GeneratorNameLineString",
        Description = "GeneratorDescriptionLineString",
        ResourceSource = typeof(MySqlDataGeneratorSR),
        IsBaseGenerator = true)
    ]
    public class MySqlLineStringGenerator
        : DataGenerator<byte[]>
    {
        MySqlLineStringGeneratorOptions opts;
        /// <summary>
        /// Base64 keys of the count-and-points part, leaving out the fixed header; null when not in
        /// unique mode.
        /// </summary>
        HashSet<string> uniqueLineStrings;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MySqlLineStringGenerator(IGeneratorOptions options)
            : base(options)
        {
            opts = (MySqlLineStringGeneratorOptions)options;

            if (IsUniqueMode)
            {
                uniqueLineStrings = new HashSet<string>();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override byte[] GenerateNextRandom(IDgContext context)
        {
            List<byte> result = new List<byte>();
            result.Add((byte)1);
            result.AddRange(BitConverter.GetBytes((int)WkbGeometryType.LINESTRING));
            List<byte> list;
            if (IsUniqueMode)
            {
                int count = 0;
                while (true)
                {
                    list = new List<byte>();
                    int length = Random.Next<short>(
                        opts.MinPointCount,
                        opts.MaxPointCount,
                        0);

                    list.AddRange(BitConverter.GetBytes(length));
                    for (int i = 0; i < length; i++)
                    {
                        list.AddRange(GetPoint());
                    }

                    if (uniqueLineStrings.Add(Convert.ToBase64String(list.ToArray())))
                        break;

                    // The old value of count is tested, so eleven repeats are drawn again and the
                    // twelfth throws.
                    if (count++ > 10)
                    {
                        ThrowCollisionException();
                    }
                }

                result.AddRange(list.ToArray());
            }
            else
            {
                int length = Random.Next<short>(
                    opts.MinPointCount,
                    opts.MaxPointCount,
                    0);

                result.AddRange(BitConverter.GetBytes(length));
                for (int i = 0; i < length; i++)
                {
                    result.AddRange(GetPoint());
                }

            }

            return result.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] GetPoint()
        {
            // Points inside a line string carry no header of their own, only x then y, 16 bytes in
            // total.
            List<byte> result = new List<byte>(16);
            double x, y;
            short xInt = Random.Next<short>(opts.MinX, opts.MaxX, 0);
            x = (double)GetNextFloatingNumber(xInt, opts.MaxX, opts.MinX);
            result.AddRange(BitConverter.GetBytes(x));

            short yInt = Random.Next<short>(opts.MinY, opts.MaxY, 0);
            y = (double)GetNextFloatingNumber(yInt, opts.MaxY, opts.MinY);
            result.AddRange(BitConverter.GetBytes(y));

            return result.ToArray();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private decimal GetNextFloatingNumber(short value, short maxValue, short minValue)
        {
            // Equal limits give the whole number back with no fraction.
            if (minValue == maxValue)
                return value;

            // The whole part is held below maxValue so that adding a fraction under 1 keeps the
            // result below it. For example, with maxValue 10 a drawn 10 becomes 9, and a fraction
            // of 0.25 gives 9.25.
            if (value >= maxValue)
                value = (short)(maxValue - 1);
            const double divider = 1000d;
            // The fraction is a draw between 0 and 999 divided by 1000, so a draw of 437 gives
            // 0.437.
            double fraction = Random.Next<double>(0, 999, 0)/divider;
            decimal result = value + (decimal)fraction;

            return result;
        }
    }
}
