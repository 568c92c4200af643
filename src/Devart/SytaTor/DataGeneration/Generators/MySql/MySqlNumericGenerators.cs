/*
 * Declares MySQL-specific data generators as thin subclasses of general generators, each adding no
 * behavior of its own. Attributes do all the work: a match pattern of ".*" for table and column
 * with a priority, the MySQL column type names each generator covers, and for most classes an
 * options type and an editor view. Each constructor hands the options object straight to its base
 * class. The three weighted-list generators and the XML generator use priority 0, while the bigint
 * and binary generators use priority 1.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.GeneralGenerator;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	#region Weighted List Generator

	/// <summary>
	/// Covers signed and unsigned integer, floating, decimal/numeric and date/time type names, but
	/// no text or binary types. It binds the MySQL range options type and edits them with the
	/// shared weighted-list view and view model.
	/// </summary>
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
	[DgOptionView(typeof(Views.WeightedListView), ViewModelType = typeof(OptionsEditors.WeightedListViewModel))]
	[DgOptionsType(typeof(DataGeneration.MySql.Options.MySqlWeightedListGeneratorRangeValuesOptions))]
	[DgGeneratedType("tinyint")]
	[DgGeneratedType("smallint")]
	[DgGeneratedType("mediumint")]
	[DgGeneratedType("int")]
	[DgGeneratedType("bigint")]
	[DgGeneratedType("utinyint")]
	[DgGeneratedType("usmallint")]
	[DgGeneratedType("umediumint")]
	[DgGeneratedType("uint")]
	[DgGeneratedType("ubigint")]
	[DgGeneratedType("float")]
	[DgGeneratedType("ufloat")]
	[DgGeneratedType("double")]
	[DgGeneratedType("udouble")]
	[DgGeneratedType("decimal")]
	[DgGeneratedType("numeric")]
	[DgGeneratedType("udecimal")]
	[DgGeneratedType("unumeric")]
	[DgGeneratedType("date")]
	[DgGeneratedType("datetime")]
	[DgGeneratedType("time")]
	public class MySqlWeightedListGeneratorRangeValues : WeightedListGeneratorRangeValues
	{
		/// <summary>
		/// Forwards options unchanged to the base. NoInlining stops the JIT from inlining this
		/// call, and every constructor in this file carries the same attribute.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlWeightedListGeneratorRangeValues(IGeneratorOptions options)
			: base(options)
		{ }
	}

	#endregion

	#region Regex Values Generator

	/// <summary>
	/// Unlike the range variant, this list leaves out "numeric" and "unumeric". It adds the char,
	/// text, blob and binary families, so it covers string and byte columns as well.
	/// </summary>
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
	[DgOptionView(typeof(Views.WeightedListView), ViewModelType = typeof(OptionsEditors.WeightedListViewModel))]
	[DgOptionsType(typeof(DataGeneration.MySql.Options.MySqlWeightedListGeneratorRegexValuesOptions))]
	[DgGeneratedType("tinyint")]
	[DgGeneratedType("smallint")]
	[DgGeneratedType("mediumint")]
	[DgGeneratedType("int")]
	[DgGeneratedType("bigint")]
	[DgGeneratedType("utinyint")]
	[DgGeneratedType("usmallint")]
	[DgGeneratedType("umediumint")]
	[DgGeneratedType("uint")]
	[DgGeneratedType("ubigint")]
	[DgGeneratedType("float")]
	[DgGeneratedType("ufloat")]
	[DgGeneratedType("double")]
	[DgGeneratedType("udouble")]
	[DgGeneratedType("decimal")]
	[DgGeneratedType("udecimal")]
	[DgGeneratedType("date")]
	[DgGeneratedType("datetime")]
	[DgGeneratedType("time")]
	[DgGeneratedType("char")]
	[DgGeneratedType("text")]
	[DgGeneratedType("tinytext")]
	[DgGeneratedType("mediumtext")]
	[DgGeneratedType("longtext")]
	[DgGeneratedType("varchar")]
	[DgGeneratedType("blob")]
	[DgGeneratedType("tinyblob")]
	[DgGeneratedType("mediumblob")]
	[DgGeneratedType("longblob")]
	[DgGeneratedType("binary")]
	[DgGeneratedType("varbinary")]
	public class MySqlWeightedListGeneratorRegexValues : WeightedListGeneratorRegexValues
	{
		/// <summary>
		/// The options reach the base generator as they are, so the regex options type named above
		/// decides what the base receives.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlWeightedListGeneratorRegexValues(IGeneratorOptions options)
			: base(options)
		{ }
	}

	#endregion

	#region Single Value Generator

	/// <summary>
	/// Has the widest coverage here: every type name of the range variant, plus the text and binary
	/// families of the regex variant, plus "bool".
	/// </summary>
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
	[DgOptionView(typeof(Views.WeightedListView), ViewModelType = typeof(OptionsEditors.WeightedListViewModel))]
	[DgOptionsType(typeof(DataGeneration.MySql.Options.MySqlWeightedListGeneratorSingleValuesOptions))]
	[DgGeneratedType("tinyint")]
	[DgGeneratedType("smallint")]
	[DgGeneratedType("mediumint")]
	[DgGeneratedType("int")]
	[DgGeneratedType("bigint")]
	[DgGeneratedType("utinyint")]
	[DgGeneratedType("usmallint")]
	[DgGeneratedType("umediumint")]
	[DgGeneratedType("uint")]
	[DgGeneratedType("ubigint")]
	[DgGeneratedType("float")]
	[DgGeneratedType("ufloat")]
	[DgGeneratedType("double")]
	[DgGeneratedType("udouble")]
	[DgGeneratedType("decimal")]
	[DgGeneratedType("numeric")]
	[DgGeneratedType("udecimal")]
	[DgGeneratedType("unumeric")]
	[DgGeneratedType("date")]
	[DgGeneratedType("datetime")]
	[DgGeneratedType("time")]	
	[DgGeneratedType("char")]
	[DgGeneratedType("text")]
	[DgGeneratedType("tinytext")]
	[DgGeneratedType("mediumtext")]
	[DgGeneratedType("longtext")]
	[DgGeneratedType("varchar")]
	[DgGeneratedType("blob")]
	[DgGeneratedType("tinyblob")]
	[DgGeneratedType("mediumblob")]
	[DgGeneratedType("longblob")]
	[DgGeneratedType("binary")]
	[DgGeneratedType("varbinary")]
	[DgGeneratedType("bool")]
	public class MySqlWeightedListGeneratorSingleValues : WeightedListGeneratorSingleValues
	{
		/// <summary>
		/// Forwards options as is, like the other constructors in this file.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlWeightedListGeneratorSingleValues(IGeneratorOptions options)
			: base(options)
		{ }
	}

	#endregion

	#region Xml Generator

	/// <summary>
	/// Limited to the four text types. GuidAttribute fixes this class's Type.GUID. No options type
	/// or view attribute is set, so none of those settings are declared here.
	/// </summary>
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
	[Guid("0B099B98-5C4E-4FBE-993C-684A1B21BA70")]
	[DgGeneratedType("longtext")]
	[DgGeneratedType("text")]
	[DgGeneratedType("tinytext")]
	[DgGeneratedType("mediumtext")]
	public class MySqlXmlGenerator : XmlGenerator
	{
		/// <summary>
		/// The XML generation itself lives in the base class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlXmlGenerator(IGeneratorOptions options)
			: base(options)
		{ }
	}

	#endregion

	#region Numeric Generators

	/// <summary>
	/// Name and Description are paired with DataGeneratorSR as the resource source. The long type
	/// argument fixes the generated values as 64-bit signed integers, matching the single "bigint"
	/// type name. Options come from BigIntegerGeneratorOptions and are edited through the min/max
	/// view.
	/// </summary>
	[DgInfo(
		Name = "GeneratorNameBigint",
		Description = "GeneratorDescriptionBigint",
		ResourceSource = typeof(DataGeneratorSR),
		IsBaseGenerator = true)]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("bigint")]
	[DgOptionView(typeof(Views.MinMaxGeneratorView))]
	[DgOptionsType(typeof(Options.BigIntegerGeneratorOptions))]
	public class MySqlBigIntegerGenerator : IntegralGeneratorBase<long>
	{
		/// <summary>
		/// Passes options through, so any range handling happens in IntegralGeneratorBase.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlBigIntegerGenerator(IGeneratorOptions options) 
			: base(options)
		{ }
	}

	#endregion

	#region BinaryGenerator

	/// <summary>
	/// Maps "binary" and "varbinary" with priority 1. Unlike the bigint generator, it declares no
	/// options type or option view.
	/// </summary>
	[DgInfo(
		Name = "GeneratorNameBinary",
		Description = "GeneratorDescriptionBinary",
		ResourceSource = typeof(DataGeneratorSR),
		IsBaseGenerator = true)]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("binary")]
	[DgGeneratedType("varbinary")]
	public class MySqlBinaryGenerator : BinaryGenerator
	{
		/// <summary>
		/// Passes options unchanged to BinaryGenerator.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlBinaryGenerator(IGeneratorOptions options)
			: base(options)
		{ }
	}
	#endregion
}
