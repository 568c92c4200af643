/*
 * Generates smallint values through IntegralGeneratorBase<short>; short spans -32768 to 32767,
 * exactly a signed MySQL smallint. It is marked as a base generator at priority 1, with
 * SmallIntegerGeneratorOptions edited in MinMaxGeneratorView.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Views;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	[DgInfo(Name = "GeneratorNameSmallInt", Description = "GeneratorDescriptionSmallInt", ResourceSource = typeof(DataGeneratorSR), IsBaseGenerator = true)]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("smallint")]
	[DgOptionsType(typeof(SmallIntegerGeneratorOptions))]
	[DgOptionView(typeof(MinMaxGeneratorView))]
	public class MySqlSmallIntegerGenerator : IntegralGeneratorBase<short>
	{
		public MySqlSmallIntegerGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
