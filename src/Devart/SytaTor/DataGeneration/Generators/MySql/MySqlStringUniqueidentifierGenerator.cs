/*
 * Declares the inherited UniqueidentifierGenerator for the six MySQL character and text column
 * types, matching any table and column at priority 0. Its name and description keys are read from
 * DataGeneratorSR.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
	[DgInfo(Name = "GeneratorNameStringUniqueidentifier", Description = "GeneratorDescriptionUniqueidentifier", ResourceSource = typeof(DataGeneratorSR))]
	[DgGeneratedType("char")]
	[DgGeneratedType("text")]
	[DgGeneratedType("mediumtext")]
	[DgGeneratedType("tinytext")]
	[DgGeneratedType("longtext")]
	[DgGeneratedType("varchar")]
	public class MySqlStringUniqueidentifierGenerator : UniqueidentifierGenerator
	{
		public MySqlStringUniqueidentifierGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
