/*
 * Declares the inherited TimeGenerator for MySQL time columns, matching any table and column at
 * priority 1.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("time")]
	public class MySqlTimeGenerator : TimeGenerator
	{
		public MySqlTimeGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
