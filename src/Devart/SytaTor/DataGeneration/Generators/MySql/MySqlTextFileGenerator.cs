/*
 * Declares the inherited TextFileGenerator for MySQL character and text column types at priority
 * 0. Its constructor requires the concrete TextFileGeneratorOptions, not just IGeneratorOptions.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
	[DgGeneratedType("varchar")]
	[DgGeneratedType("char")]
	[DgGeneratedType("text")]
	[DgGeneratedType("mediumtext")]
	[DgGeneratedType("tinytext")]
	[DgGeneratedType("longtext")]
	public class MySqlTextFileGenerator : TextFileGenerator
	{
		public MySqlTextFileGenerator(TextFileGeneratorOptions options) : base(options)
		{
		}
	}
}
