/*
 * Registers a MySQL generator for blob, tinyblob, mediumblob and longblob columns that matches
 * every table and column pattern at priority 1 and uses VarbinaryMaxGeneratorOptions. All value
 * generation comes from BinaryGenerator.
 */
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Options.Intervals;
using Devart.SytaTor.DataGeneration.Preview;

namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
    [DgMatchPatternAttribute(Table = ".*", Column = ".*", Priority = 1)]
    [DgGeneratedTypeAttribute("blob")]
    [DgGeneratedTypeAttribute("tinyblob")]
    [DgGeneratedTypeAttribute("mediumblob")]
    [DgGeneratedTypeAttribute("longblob")]
    [DgOptionsTypeAttribute(typeof(Devart.SytaTor.DataGeneration.Options.VarbinaryMaxGeneratorOptions))]
    [DgInfo(Name = "GeneratorNameBinary",
           Description = "GeneratorDescriptionBinary",
           ResourceSource = typeof(DataGeneratorSR),
           IsBaseGenerator = true)
    ]
    public class MySqlBlobBinaryGenerator : BinaryGenerator
    {
        /// <summary>
        /// The constructor only forwards the options to BinaryGenerator, with no cast or check of
        /// its own.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MySqlBlobBinaryGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}
