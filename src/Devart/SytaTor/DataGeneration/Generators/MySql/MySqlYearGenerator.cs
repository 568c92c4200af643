/*
 * Generates MySQL year values through IntegralGeneratorBase<short>, which easily holds four-digit
 * years. It is a base generator at priority 1, with MySqlYearGeneratorOptions edited in
 * MinMaxGeneratorView.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	[DgInfo(Name = "GeneratorNameYear", Description = "GeneratorDescriptionYear", ResourceSource = typeof(MySqlDataGeneratorSR), IsBaseGenerator = true)]
	[DgGeneratedType("year")]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgOptionsType(typeof(MySqlYearGeneratorOptions))]
	[DgOptionView(typeof(MinMaxGeneratorView))]
	public class MySqlYearGenerator : IntegralGeneratorBase<short>
	{
		public MySqlYearGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
