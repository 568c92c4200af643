/*
 * Passes its options unchanged to SEDOLGenerator, declaring no attributes and overriding no member
 * of it.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    public class MySqlSEDOLGenerator : SEDOLGenerator
    {
        public MySqlSEDOLGenerator(IGeneratorOptions options) : base(options)
        {
        }
    }
}
