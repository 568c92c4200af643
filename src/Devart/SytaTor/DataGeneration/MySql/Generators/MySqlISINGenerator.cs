/*
 * MySQL variant of ISINGenerator that adds no behaviour; its constructor hands the options to the
 * base class unchanged.
 */
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
    public class MySqlISINGenerator : ISINGenerator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MySqlISINGenerator(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}
