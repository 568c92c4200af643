/*
 * Declares the inherited WeightedListGeneratorNestedValues for MySQL signed and unsigned numeric,
 * binary, character, text and date-time column types, matching any table and column at priority 0.
 * Bool is not in its list, unlike some neighbouring generators. Options are
 * MySqlWeightedListGeneratorNestedValuesOptions, edited through WeightedListView with
 * WeightedListViewModel.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Views;
using OptionsEditors;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
	[DgGeneratedType("decimal")]
	[DgGeneratedType("double")]
	[DgGeneratedType("float")]
	[DgGeneratedType("int")]
	[DgGeneratedType("mediumint")]
	[DgGeneratedType("smallint")]
	[DgGeneratedType("tinyint")]
	[DgGeneratedType("bigint")]
	[DgGeneratedType("udecimal")]
	[DgGeneratedType("udouble")]
	[DgGeneratedType("ufloat")]
	[DgGeneratedType("uint")]
	[DgGeneratedType("umediumint")]
	[DgGeneratedType("usmallint")]
	[DgGeneratedType("utinyint")]
	[DgGeneratedType("ubigint")]
	[DgGeneratedType("binary")]
	[DgGeneratedType("blob")]
	[DgGeneratedType("varbinary")]
	[DgGeneratedType("longblob")]
	[DgGeneratedType("tinyblob")]
	[DgGeneratedType("mediumblob")]
	[DgGeneratedType("varchar")]
	[DgGeneratedType("char")]
	[DgGeneratedType("mediumtext")]
	[DgGeneratedType("tinytext")]
	[DgGeneratedType("longtext")]
	[DgGeneratedType("text")]
	[DgGeneratedType("date")]
	[DgGeneratedType("time")]
	[DgGeneratedType("datetime")]
	[DgOptionsType(typeof(MySqlWeightedListGeneratorNestedValuesOptions))]
	[DgOptionView(typeof(WeightedListView), ViewModelType = typeof(WeightedListViewModel))]
	public class MySqlWeightedListGeneratorNestedValues : WeightedListGeneratorNestedValues
	{
		/// <summary>
		/// Holds no logic of its own; weighting and value selection all come from
		/// WeightedListGeneratorNestedValues.
		/// </summary>
		public MySqlWeightedListGeneratorNestedValues(IGeneratorOptions options) : base(options)
		{
		}
	}
}
