/*
 * Produces MySQL multi line string values in WKB form: a byte-order byte of 1, the multi line
 * string type code, a 4-byte line count and that many whole line string values. The lines come
 * from an inner MySqlLineStringGenerator built from this generator's coordinate and point-count
 * options. In unique mode the count-and-lines part is compared with earlier values by its Base64
 * text. A repeat is drawn again, and the collision error is raised after too many repeats in a
 * row.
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

using MultiLineStringGenerator;
using Devart.SytaTor.DataGeneration.MySql.Methods;

namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    [DgGeneratedType("multilinestring")]
    [DgOptionView(typeof(MySqlMultiLineStringGeneratorView), ViewModelType = typeof(MultiLineStringViewModel))]
    [DgOptionsType(typeof(MySqlMultiLineStringGeneratorOptions))]
    [DgPreviewFormatter(typeof(MultiLineStringPreviewFormatter))]
    [DgInfo(Name = "GeneratorNameMultiLineString",
        Description = "GeneratorDescriptionMultiLineString",
        ResourceSource = typeof(MySqlDataGeneratorSR),
        IsBaseGenerator = true)
    ]
    public class MySqlMultiLineStringGenerator : DataGenerator<byte[]>
    {
        MySqlMultiLineStringGeneratorOptions opts;
        /// <summary>
        /// Child generator owned by this instance; every line in every row comes from it.
        /// </summary>
        MySqlLineStringGenerator generator;
        /// <summary>
        /// Null unless unique mode is on.
        /// </summary>
        HashSet<string> uniqueMultiLineStrings;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MySqlMultiLineStringGenerator(IGeneratorOptions options)
            : base(options)
        {
            // The options parameter is cast directly, so an options object of another type makes
            // the constructor throw.
            opts = (MySqlMultiLineStringGeneratorOptions)options;
            // Each line uses the same coordinate and point-count limits; the row count is scaled
            // by MaxLineCount so the child has room for the lines drawn per row.
            var lineStringOptions = new MySqlLineStringGeneratorOptions() { 
                MinX = opts.MinX, 
                MaxX = opts.MaxX,
                MinY = opts.MinY, 
                MaxY = opts.MaxY,
                MinPointCount = opts.MinPointCount,
                MaxPointCount = opts.MaxPointCount,
                ValueDistributionMode = opts.ValueDistributionMode,
                SeedValue = opts.SeedValue,
                RowsCountToGenerate = opts.RowsCountToGenerate * opts.MaxLineCount
            };
            generator = new MySqlLineStringGenerator(lineStringOptions);

            if (IsUniqueMode)
            {
                uniqueMultiLineStrings = new HashSet<string>();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override byte[] GenerateNextRandom(IDgContext context)
        {
            List<byte> result = new List<byte>();
            result.Add((byte)1);
            result.AddRange(BitConverter.GetBytes((int)WkbGeometryType.MULTILINESTRING));
            List<byte> list;
            if (IsUniqueMode)
            {
                int count = 0;
                while (true)
                {
                    list = new List<byte>();
                    // The number of lines is drawn between MinLineCount and MaxLineCount and
                    // stored as a 4-byte int.
                    int length = Random.Next<short>(
                        opts.MinLineCount, 
                        opts.MaxLineCount,
                        0);

                    list.AddRange(BitConverter.GetBytes(length));
                    for (int i = 0; i < length; i++)
                    {
                        // The child returns a complete line string with its own header, which WKB
                        // needs for each member of a multi line string.
                        list.AddRange((byte[])generator.Generate(context));
                    }

                    // The key covers the count and every nested line, header included, in
                    // Base64.
                    if (uniqueMultiLineStrings.Add(Convert.ToBase64String(list.ToArray())))
                        break;

                    // count is tested before it increases, so the twelfth repeat in a row throws.
                    // Lines from rejected attempts have already been used up from the child.
                    if (count++ > 10)
                    {
                        ThrowCollisionException();
                    }
                }

                // Only the accepted block follows the header.
                result.AddRange(list.ToArray());
            }
            else
            {
                int length = Random.Next<short>(
                        opts.MinLineCount,
                        opts.MaxLineCount,
                        0);

                // Without unique mode the count and lines go straight after the header, and no key
                // is kept.
                result.AddRange(BitConverter.GetBytes(length));
                for (int i = 0; i < length; i++)
                {
                    result.AddRange((byte[])generator.Generate(context));
                }

            }

            return result.ToArray();
        }
    }
}
