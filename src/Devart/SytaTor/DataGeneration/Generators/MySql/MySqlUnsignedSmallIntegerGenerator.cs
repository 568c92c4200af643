/*
 * Generates MySQL unsigned smallint values through IntegralGeneratorBase<ushort>. The range of
 * ushort, 0 to 65535, is the same as that of the column. It is a base generator at priority 1,
 * with MySqlUnsignedSmallIntegerGeneratorOptions edited in MinMaxGeneratorView.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	[DgInfo(Name = "GeneratorNameUnsignedSmallInt", Description = "GeneratorDescriptionUnsignedSmallInt", ResourceSource = typeof(MySqlDataGeneratorSR), IsBaseGenerator = true)]
	[DgGeneratedType("usmallint")]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgOptionsType(typeof(MySqlUnsignedSmallIntegerGeneratorOptions))]
	[DgOptionView(typeof(MinMaxGeneratorView))]
	public class MySqlUnsignedSmallIntegerGenerator : IntegralGeneratorBase<ushort>
	{
		public MySqlUnsignedSmallIntegerGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
