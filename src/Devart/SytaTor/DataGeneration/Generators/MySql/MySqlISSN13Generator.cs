/*
 * Passes its options straight to ISSN13Generator and adds no attributes or behavior of its own.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	public class MySqlISSN13Generator : ISSN13Generator
	{
		public MySqlISSN13Generator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
