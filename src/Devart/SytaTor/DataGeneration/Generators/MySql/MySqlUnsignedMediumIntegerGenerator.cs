using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.MySql;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	/// <summary>
	/// Base generator for signed and unsigned mediumint columns; the options narrow the range to
	/// the column's. The values are held as int, which is wide enough for the unsigned 24-bit range.
	/// </summary>
	[DgInfo(Name = "GeneratorNameUnsignedMediumInt", Description = "GeneratorDescriptionUnsignedMediumInt", ResourceSource = typeof(MySqlDataGeneratorSR), IsBaseGenerator = true)]
	[DgGeneratedType("mediumint")]
	[DgGeneratedType("umediumint")]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgOptionsType(typeof(MySqlMediumIntegerGeneratorOptions))]
	[DgOptionView(typeof(MinMaxGeneratorView))]
	public class MySqlUnsignedMediumIntegerGenerator : IntegralGeneratorBase<int>
	{
		public MySqlUnsignedMediumIntegerGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
