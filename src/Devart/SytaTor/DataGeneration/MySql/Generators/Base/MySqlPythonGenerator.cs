/*
 * Offers the shared Python-based generator for MySQL columns. All behavior is inherited, and the
 * constructor only forwards the options.
 */
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using System.Runtime.CompilerServices;

namespace Devart.SytaTor.DataGeneration.MySql.Generators.Base
{
	/// <summary>
	/// The type list covers the signed and unsigned integer kinds, decimal, float, bool, the text
	/// and binary families, enum, set, bit, every spatial type, and the date and time types, but
	/// not double. The ".*" patterns accept any table and column name at priority 0, so the pattern
	/// itself narrows nothing.
	/// </summary>
	[DgGeneratedType("int")]
	[DgGeneratedType("uint")]
	[DgGeneratedType("bigint")]
	[DgGeneratedType("ubigint")]
	[DgGeneratedType("tinyint")]
	[DgGeneratedType("utinyint")]
	[DgGeneratedType("smallint")]
	[DgGeneratedType("usmallint")]
	[DgGeneratedType("mediumint")]
	[DgGeneratedType("umediumint")]
	[DgGeneratedType("decimal")]
	[DgGeneratedType("udecimal")]
	[DgGeneratedType("float")]
	[DgGeneratedType("ufloat")]
	[DgGeneratedType("bool")]
	[DgGeneratedType("char")]
	[DgGeneratedType("varchar")]
	[DgGeneratedType("text")]
	[DgGeneratedType("tinytext")]
	[DgGeneratedType("mediumtext")]
	[DgGeneratedType("longtext")]
	[DgGeneratedType("binary")]
	[DgGeneratedType("varbinary")]
	[DgGeneratedType("blob")]
	[DgGeneratedType("tinyblob")]
	[DgGeneratedType("mediumblob")]
	[DgGeneratedType("longblob")]
	[DgGeneratedType("enum")]
	[DgGeneratedType("set")]
	[DgGeneratedType("bit")]
	[DgGeneratedType("point")]
	[DgGeneratedType("linestring")]
	[DgGeneratedType("multilinestring")]
	[DgGeneratedType("multipoint")]
	[DgGeneratedType("polygon")]
	[DgGeneratedType("multipolygon")]
	[DgGeneratedType("geometry")]
	[DgGeneratedType("geometrycollection")]
	[DgGeneratedType("time")]
	[DgGeneratedType("date")]
	[DgGeneratedType("datetime")]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
	public class MySqlPythonGenerator : PythonGenerator
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlPythonGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
