/*
 * Passes its options straight to ISMNGenerator and adds no attributes or behavior of its own.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	public class MySqlISMNGenerator : ISMNGenerator
	{
		public MySqlISMNGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
