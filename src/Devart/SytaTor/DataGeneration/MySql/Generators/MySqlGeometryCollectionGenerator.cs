/*
 * Builds MySQL geometry collection values in WKB form: a byte-order byte of 1, the collection type
 * code, a 4-byte element count and then that many whole geometries. Each element comes from an
 * inner MySqlGeometryGenerator whose shape options are copied from this generator's options. In
 * unique mode the count and elements are drawn as one block and compared with earlier blocks by
 * their Base64 text. A repeated block is drawn again, and the collision error is raised once too
 * many repeats occur in a row.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Text;

using Devart.Data.MySql;
using Devart.SytaTor.MySql;

using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.GeneralGenerator;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.MySql.Views;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Preview;

using GeometryCollectionGenerator;
using Devart.SytaTor.DataGeneration.MySql.Methods;

namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    [DgGeneratedType("geometrycollection")]
    [DgOptionView(typeof(MySqlGeometryCollectionGeneratorView), ViewModelType = typeof(GeometryCollectionViewModel))]
    [DgOptionsType(typeof(MySqlGeometryCollectionGeneratorOptions))]
    [DgPreviewFormatter(typeof(GeometryCollectionPreviewFormatter))]
    [DgInfo(Name = "GeneratorNameGeometryCollection",
            Description = "GeneratorDescriptionGeometryCollection",
            ResourceSource = typeof(MySqlDataGeneratorSR),
            IsBaseGenerator = true)
    ]
    public class MySqlGeometryCollectionGenerator : DataGenerator<byte[]>
    {
        private MySqlGeometryCollectionGeneratorOptions opts;
        private MySqlGeometryGenerator generator;
        /// <summary>
        /// Holds Base64 keys of the count-and-elements part; created only in unique mode and null
        /// otherwise.
        /// </summary>
        HashSet<string> uniqueGeometryCollections;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MySqlGeometryCollectionGenerator(IGeneratorOptions options)
            : base(options)
        {
            opts = (MySqlGeometryCollectionGeneratorOptions)Options;
            // Copies each shape's options and the seed into the inner generator. Its row count is
            // multiplied by MaxSpatialObjectsCount because one row can take up to that many
            // elements; for example, 100 rows with at most 5 elements gives 500.
            var geometryOptions = new MySqlGeometryGeneratorOptions() { PointGeneratorOptions = opts.PointGeneratorOptions,
                                                        LineStringGeneratorOptions = opts.LineStringGeneratorOptions,
                                                        PolygonGeneratorOptions = opts.PolygonGeneratorOptions,
                                                        MultiPointGeneratorOptions = opts.MultiPointGeneratorOptions,
                                                        MultiLineStringGeneratorOptions = opts.MultiLineStringGeneratorOptions,
                                                        MultiPolygonGeneratorOptions = opts.MultiPolygonGeneratorOptions,
                                                        ValueDistributionMode = opts.ValueDistributionMode,
                                                        SeedValue = opts.SeedValue,
                                                        RowsCountToGenerate = opts.RowsCountToGenerate * opts.MaxSpatialObjectsCount
            };
            generator = new MySqlGeometryGenerator(geometryOptions);

            if (IsUniqueMode)
            {
                uniqueGeometryCollections = new HashSet<string>();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override byte[] GenerateNextRandom(IDgContext context)
        {
            List<byte> result = new List<byte>();
            // WKB header: byte-order byte 1 followed by the 4-byte type code.
            result.Add((byte)1);
            result.AddRange(BitConverter.GetBytes((int)WkbGeometryType.GEOMETRYCOLLECTION));
            List<byte> list;
            if (IsUniqueMode)
            {
                int count = 0;
                while (true)
                {
                    list = new List<byte>();
                    // The element count is drawn between MinSpatialObjectsCount and
                    // MaxSpatialObjectsCount and written as a 4-byte int.
                    int length = Random.Next<short>(
                        opts.MinSpatialObjectsCount,
                        opts.MaxSpatialObjectsCount,
                        0);

                    list.AddRange(BitConverter.GetBytes(length));
                    for (int i = 0; i < length; i++)
                    {
                        // Elements from a rejected attempt are thrown away, but the inner
                        // generator has already produced them.
                        list.AddRange((byte[])generator.Generate(context));
                    }

                    // The uniqueness key is the bytes in Base64. The
                    // header is left out because it is the same for every value.
                    if (uniqueGeometryCollections.Add(Convert.ToBase64String(list.ToArray())))
                        break;

                    // count goes up once per repeat and the test uses its old value, so the first
                    // eleven repeats are drawn again and the twelfth throws.
                    if(count++ > 10)
                    {
                        ThrowCollisionException();
                    }
                }

                // Only the accepted block is appended after the header.
                result.AddRange(list.ToArray());
            }
            else
            {
                int length = Random.Next<short>(
                        opts.MinSpatialObjectsCount,
                        opts.MaxSpatialObjectsCount,
                        0);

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
