/*
 * Passes its options straight to ISSNGenerator and adds no attributes or behavior of its own.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	public class MySqlISSNGenerator : ISSNGenerator
	{
		public MySqlISSNGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
