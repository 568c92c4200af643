/*
 * Generates MySQL unsigned bigint values through IntegralGeneratorBase<ulong>. The span of ulong,
 * 0 to 18446744073709551615, equals that of the column, so no value needs a signed type. Options
 * are MySqlUnsignedBigIntGeneratorOptions, edited in MinMaxGeneratorView, at priority 1.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	[DgInfo(Name = "GeneratorNameUnsignedBigint", Description = "GeneratorDescriptionUnsignedBigint", ResourceSource = typeof(MySqlDataGeneratorSR), IsBaseGenerator = true)]
	[DgGeneratedType("ubigint")]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgOptionsType(typeof(MySqlUnsignedBigIntGeneratorOptions))]
	[DgOptionView(typeof(MinMaxGeneratorView))]
	public class MySqlUnsignedBigIntegerGenerator : IntegralGeneratorBase<ulong>
	{
		public MySqlUnsignedBigIntegerGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
