/*
 * Declares the inherited TableValuesGenerator for MySQL binary, bool, signed and unsigned numeric,
 * character, text and date-time column types, with DatabaseTableValuesGeneratorOptions as its
 * options type. It matches any table and column through .* at priority 0.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	[DgOptionsType(typeof(DatabaseTableValuesGeneratorOptions))]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
	[DgGeneratedType("blob")]
	[DgGeneratedType("longblob")]
	[DgGeneratedType("mediumblob")]
	[DgGeneratedType("tinyblob")]
	[DgGeneratedType("varbinary")]
	[DgGeneratedType("binary")]
	[DgGeneratedType("bigint")]
	[DgGeneratedType("bool")]
	[DgGeneratedType("datetime")]
	[DgGeneratedType("decimal")]
	[DgGeneratedType("double")]
	[DgGeneratedType("float")]
	[DgGeneratedType("int")]
	[DgGeneratedType("mediumint")]
	[DgGeneratedType("smallint")]
	[DgGeneratedType("tinyint")]
	[DgGeneratedType("char")]
	[DgGeneratedType("mediumtext")]
	[DgGeneratedType("tinytext")]
	[DgGeneratedType("longtext")]
	[DgGeneratedType("text")]
	[DgGeneratedType("varchar")]
	[DgGeneratedType("utinyint")]
	[DgGeneratedType("usmallint")]
	[DgGeneratedType("umediumint")]
	[DgGeneratedType("uint")]
	[DgGeneratedType("ubigint")]
	[DgGeneratedType("udecimal")]
	[DgGeneratedType("udouble")]
	[DgGeneratedType("ufloat")]
	[DgGeneratedType("date")]
	[DgGeneratedType("time")]
	public class MySqlTableValuesGenerator : TableValuesGenerator
	{
		/// <summary>
		/// Requires the concrete DatabaseTableValuesGeneratorOptions rather than IGeneratorOptions,
		/// so callers must build exactly that options type; it goes to the base unchanged.
		/// </summary>
		public MySqlTableValuesGenerator(DatabaseTableValuesGeneratorOptions options) : base(options)
		{
		}
	}
}
