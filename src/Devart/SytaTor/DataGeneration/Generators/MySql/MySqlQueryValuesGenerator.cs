/*
 * Declares the inherited QueryValuesGenerator for MySQL bool, signed and unsigned numeric, binary,
 * text and date-time column types, each listed by name. It uses QueryValuesGeneratorOptions and
 * matches any table and column through .* at priority 0.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	[DgOptionsType(typeof(QueryValuesGeneratorOptions))]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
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
	[DgGeneratedType("varbinary")]
	[DgGeneratedType("longblob")]
	[DgGeneratedType("mediumblob")]
	[DgGeneratedType("tinyblob")]
	[DgGeneratedType("varchar")]
	[DgGeneratedType("char")]
	[DgGeneratedType("mediumtext")]
	[DgGeneratedType("tinytext")]
	[DgGeneratedType("longtext")]
	[DgGeneratedType("text")]
	[DgGeneratedType("date")]
	[DgGeneratedType("time")]
	[DgGeneratedType("datetime")]
	public class MySqlQueryValuesGenerator : QueryValuesGenerator
	{
		/// <summary>
		/// Takes the concrete QueryValuesGeneratorOptions rather than IGeneratorOptions, so whoever
		/// builds this generator must supply that exact options type; it is handed to the base
		/// unchanged.
		/// </summary>
		public MySqlQueryValuesGenerator(QueryValuesGeneratorOptions options) : base(options)
		{
		}
	}
}
