/*
 * Passes its options unchanged to ISBNGenerator, declaring no attributes and overriding no member
 * of it.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
    public class MySqlISBNGenerator : ISBNGenerator
    {
        public MySqlISBNGenerator(IGeneratorOptions options) : base(options)
        {
        }
    }
}
