/*
 * Declares the inherited ShuffledTextGenerator for the six MySQL character and text column types
 * listed, with MySqlShuffledTextGeneratorOptions as its options type and a .* table and column
 * pattern at priority 0.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
	[DgOptionsType(typeof(MySqlShuffledTextGeneratorOptions))]
	[DgGeneratedType("char")]
	[DgGeneratedType("mediumtext")]
	[DgGeneratedType("tinytext")]
	[DgGeneratedType("longtext")]
	[DgGeneratedType("varchar")]
	[DgGeneratedType("text")]
	public class MySqlShuffledTextGenerator : ShuffledTextGenerator
	{
		public MySqlShuffledTextGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
