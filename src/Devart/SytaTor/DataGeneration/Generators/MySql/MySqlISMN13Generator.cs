/*
 * Passes its options straight to ISMN13Generator and adds no attributes or behavior of its own.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	public class MySqlISMN13Generator : ISMN13Generator
	{
		public MySqlISMN13Generator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
