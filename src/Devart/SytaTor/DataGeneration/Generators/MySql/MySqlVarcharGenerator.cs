/*
 * Declares the inherited StringGenerator as the base generator for MySQL character and text column
 * types at priority 0. Its options are MySqlVarcharGeneratorOptions, edited through
 * StringGeneratorSettingsView with StringOptionsViewModel. Its name and description keys come from
 * DataGeneratorSR.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Views;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	[DgInfo(Name = "GeneratorNameChar", Description = "GeneratorDescriptionChar", ResourceSource = typeof(DataGeneratorSR), IsBaseGenerator = true)]
	[DgOptionsType(typeof(MySqlVarcharGeneratorOptions))]
	[DgGeneratedType("char")]
	[DgGeneratedType("varchar")]
	[DgGeneratedType("mediumtext")]
	[DgGeneratedType("tinytext")]
	[DgGeneratedType("longtext")]
	[DgGeneratedType("text")]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
	[DgOptionView(typeof(StringGeneratorSettingsView), ViewModelType = typeof(StringOptionsViewModel))]
	public class MySqlVarcharGenerator : StringGenerator
	{
		public MySqlVarcharGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
