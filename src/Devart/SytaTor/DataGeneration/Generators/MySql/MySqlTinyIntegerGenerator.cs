/*
 * Generates tinyint values through IntegralGeneratorBase<short>; short is wider than the signed
 * tinyint range of -128 to 127. It uses MySqlTinyIntegerGeneratorOptions, edited in
 * MinMaxGeneratorView, as a base generator at priority 1.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Views;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	[DgInfo(Name = "GeneratorNameTinyint", Description = "GeneratorDescriptionTinyint", ResourceSource = typeof(DataGeneratorSR), IsBaseGenerator = true)]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("tinyint")]
	[DgOptionsType(typeof(MySqlTinyIntegerGeneratorOptions))]
	[DgOptionView(typeof(MinMaxGeneratorView))]
	public class MySqlTinyIntegerGenerator : IntegralGeneratorBase<short>
	{
		public MySqlTinyIntegerGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
