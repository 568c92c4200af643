/*
 * Generates MySQL unsigned tinyint values through IntegralGeneratorBase<short>, which easily holds
 * 0 to 255. It shares MySqlTinyIntegerGeneratorOptions with the signed tinyint generator, edited
 * in MinMaxGeneratorView at priority 1.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	[DgInfo(Name = "GeneratorNameUnsignedTinyint", Description = "GeneratorDescriptionUnsignedTinyint", ResourceSource = typeof(MySqlDataGeneratorSR), IsBaseGenerator = true)]
	[DgGeneratedType("utinyint")]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgOptionsType(typeof(MySqlTinyIntegerGeneratorOptions))]
	[DgOptionView(typeof(MinMaxGeneratorView))]
	public class MySqlUnsignedTinyIntegerGenerator : IntegralGeneratorBase<short>
	{
		public MySqlUnsignedTinyIntegerGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
