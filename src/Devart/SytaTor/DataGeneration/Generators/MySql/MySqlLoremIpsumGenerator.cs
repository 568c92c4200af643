/*
 * Declares the inherited LoremIpsumGenerator for the six MySQL character and text column types
 * listed, with MySqlLoremIpsumGeneratorOptions as its options type and a .* table and column
 * pattern at priority 0.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	[DgOptionsType(typeof(MySqlLoremIpsumGeneratorOptions))]
	[DgGeneratedType("char")]
	[DgGeneratedType("mediumtext")]
	[DgGeneratedType("tinytext")]
	[DgGeneratedType("longtext")]
	[DgGeneratedType("varchar")]
	[DgGeneratedType("text")]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
	public class MySqlLoremIpsumGenerator : LoremIpsumGenerator
	{
		public MySqlLoremIpsumGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
