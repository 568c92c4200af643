/*
 * Produces MySQL geometry values by picking one of six shape generators (point, line string,
 * polygon and their multi forms) from an equally weighted list and returning the WKB bytes that
 * generator makes. The list and the shape generators are built lazily on first use, together with
 * the set of Base64 keys used in unique mode. Uniqueness is kept here on the produced bytes rather
 * than by the list, so the list is created with its unique flag off.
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

using GeometryGenerator;
using Devart.SytaTor.DataGeneration.MySql.Methods;

namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
    [DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
    [DgGeneratedType("geometry")]
    [DgOptionView(typeof(MySqlGeometryGeneratorView), ViewModelType = typeof(GeometryViewModel))]
    [DgOptionsType(typeof(MySqlGeometryGeneratorOptions))]
    [DgPreviewFormatter(typeof(GeometryPreviewFormatter))]
    [DgInfo(Name = "GeneratorNameGeometry",
           Description = "GeneratorDescriptionGeometry",
           ResourceSource = typeof(MySqlDataGeneratorSR),
           IsBaseGenerator = true)]
    public class MySqlGeometryGenerator
        : DataGenerator<byte[]>
    {
        /// <summary>
        /// Holds the six shape generators, each wrapped as an IGenerator object; built on the first
        /// call to GenerateNextRandom.
        /// </summary>
        Lazy<WeightedListGenerator<Object>> generator;
        MySqlGeometryGeneratorOptions opts;
        /// <summary>
        /// Base64 keys of every value given so far; created in CreateGenerator, and only in unique
        /// mode.
        /// </summary>
        HashSet<string> uniqueGeometries;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MySqlGeometryGenerator(IGeneratorOptions options)
            : base(options)
        {
            GeneratorInit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override byte[] GenerateNextRandom(IDgContext context)
        {
            // Checked once before the shape type is picked. The repeat loop below checks it again
            // after every duplicate, and raises the collision error after about a dozen duplicates
            // in a row.
            if (!generator.Value.CanGenerateNext)
            {
                ThrowCollisionException();
            }
            byte[] value;
            // One shape is chosen per call, and retries after a duplicate reuse the same shape
            // generator rather than picking again.
            IGenerator g = (IGenerator)generator.Value.Next();

            if (IsUniqueMode)
            {
                int counter = 0;
                while(true)
                {
                    value = (byte[])g.Generate(context);

                    // The key is the whole value in Base64, so equal shapes of any type count as
                    // duplicates and distinct ones never do.
                    if (uniqueGeometries.Add(Convert.ToBase64String(value)))
                        break;
                    else
                    {
                        // counter is tested before it is increased, so the twelfth duplicate in a
                        // row throws even if the list can still give values.
                        if (!generator.Value.CanGenerateNext || counter++ > 10)
                        {
                            ThrowCollisionException();
                        }
                    }
                }
            }
            else
            {
                value = (byte[])g.Generate(context);
            }

            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void GeneratorInit()
        {
            // Options is cast once here, so an options object of another type makes the
            // constructor throw.
            opts = (MySqlGeometryGeneratorOptions)Options;
            generator = new Lazy<WeightedListGenerator<Object>>(CreateGenerator);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private WeightedListGenerator<object> CreateGenerator()
        {
            
                // Each entry has weight 10, so no shape is favoured over another, and every shape
                // generator gets its own options object.
                var items = new List<Tuple<Object, Double>>(6);
                items.Add(new Tuple<Object, Double>(
                    new MySqlPointGenerator(opts.PointGeneratorOptions),
                    10));
                items.Add(new Tuple<Object, Double>(
                    new MySqlLineStringGenerator(opts.LineStringGeneratorOptions),
                    10));
                items.Add(new Tuple<Object, Double>(
                    new MySqlPolygonGenerator(opts.PolygonGeneratorOptions),
                    10));
                items.Add(new Tuple<Object, Double>(
                    new MySqlMultiPointGenerator(opts.MultiPointGeneratorOptions),
                    10));
                items.Add(new Tuple<Object, Double>(
                    new MySqlMultiLineStringGenerator(opts.MultiLineStringGeneratorOptions),
                    10));
                items.Add(new Tuple<Object, Double>(
                    new MySqlMultiPolygonGenerator(opts.MultiPolygonGeneratorOptions),
                    10));
            
            // Created inside the lazy factory. GenerateNextRandom reads generator.Value first, so
            // the factory has already run by the time the unique branch reads the set.
            if (IsUniqueMode)
            {
                uniqueGeometries = new HashSet<string>();
            }
            return new WeightedListGenerator<Object>(
                items, 
                false,
                Random);
        }
    }
}
