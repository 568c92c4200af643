/*
 * Declares the inherited RegularExpressionGenerator for MySQL bool, signed and unsigned numeric,
 * binary and date-time column types, with MySqlRegularExpressionGeneratorOptions and a .* table
 * and column pattern at priority 0. None of the character or text types appears in its list.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
	[DgOptionsType(typeof(MySqlRegularExpressionGeneratorOptions))]
	[DgGeneratedType("bool")]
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
	[DgGeneratedType("tinyblob")]
	[DgGeneratedType("varbinary")]
	[DgGeneratedType("longblob")]
	[DgGeneratedType("mediumblob")]
	[DgGeneratedType("date")]
	[DgGeneratedType("time")]
	[DgGeneratedType("datetime")]
	public class MySqlRegularExpressionGenerator : RegularExpressionGenerator
	{
		/// <summary>
		/// Holds no logic of its own; every value comes from RegularExpressionGenerator.
		/// </summary>
		public MySqlRegularExpressionGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
