/*
 * MySQL constant generator. The base ConstantGenerator does the work,
 * MySqlConstantGeneratorOptions holds the settings, and ConstantGeneratorView with its view model
 * edits them.
 */
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Views;
using System.Runtime.CompilerServices;

namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
	/// <summary>
	/// The declared types span decimal, float, double, the integer kinds, bool, text, binary, enum,
	/// set and the date and time columns. This list includes double but omits bit and every spatial
	/// type, unlike the Python generator's list.
	/// </summary>
	[DgOptionView(typeof(ConstantGeneratorView), ViewModelType=typeof(ConstantGeneratorViewModel))]
	[DgOptionsType(typeof(MySqlConstantGeneratorOptions))]
	[DgGeneratedType("decimal")]
	[DgGeneratedType("udecimal")]
	[DgGeneratedType("float")]
	[DgGeneratedType("double")]
	[DgGeneratedType("char")]
	[DgGeneratedType("varchar")]
	[DgGeneratedType("text")]
	[DgGeneratedType("binary")]
	[DgGeneratedType("blob")]
	[DgGeneratedType("enum")]
	[DgGeneratedType("set")]
	[DgGeneratedType("varbinary")]
	[DgGeneratedType("longblob")]
	[DgGeneratedType("longtext")]
	[DgGeneratedType("mediumblob")]
	[DgGeneratedType("mediumtext")]
	[DgGeneratedType("tinyblob")]
	[DgGeneratedType("tinytext")]
	[DgGeneratedType("bool")]
	[DgGeneratedType("bigint")]
	[DgGeneratedType("ubigint")]
	[DgGeneratedType("tinyint")]
	[DgGeneratedType("utinyint")]
	[DgGeneratedType("int")]
	[DgGeneratedType("uint")]
	[DgGeneratedType("smallint")]
	[DgGeneratedType("usmallint")]
	[DgGeneratedType("mediumint")]
	[DgGeneratedType("umediumint")]
	[DgGeneratedType("date")]
	[DgGeneratedType("datetime")]
	[DgGeneratedType("time")]
	public class MySqlConstantGenerator : ConstantGenerator
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlConstantGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
