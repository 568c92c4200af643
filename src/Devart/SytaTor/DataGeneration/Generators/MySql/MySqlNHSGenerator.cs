/*
 * Passes its options straight to NHSGenerator and adds no attributes or behavior of its own.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	public class MySqlNHSGenerator : NHSGenerator
	{
		public MySqlNHSGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
