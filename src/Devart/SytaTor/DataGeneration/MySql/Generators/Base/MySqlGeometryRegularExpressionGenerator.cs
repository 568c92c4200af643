/*
 * Generates MySQL geometry values by reusing the regular expression generator, with
 * MySqlGeometryRegularExpressionGeneratorOptions as its options type.
 */
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
namespace Devart.SytaTor.DataGeneration.MySql.Generators.Base
{
	/// <summary>
	/// Declared for each MySQL spatial column type. The ".*" table and column patterns accept any
	/// name, at priority 0.
	/// </summary>
	[DgGeneratedType("linestring")]
	[DgGeneratedType("multilinestring")]
	[DgGeneratedType("polygon")]
	[DgGeneratedType("multipolygon")]
	[DgGeneratedType("geometrycollection")]
	[DgGeneratedType("geometry")]
	[DgGeneratedType("point")]
	[DgGeneratedType("multipoint")]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
	[DgOptionsType(typeof(MySqlGeometryRegularExpressionGeneratorOptions))]
	public class MySqlGeometryRegularExpressionGenerator : RegularExpressionGenerator
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlGeometryRegularExpressionGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
