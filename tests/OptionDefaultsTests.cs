/*
 * Checks the default values that MySQL generator options take for a column, and that several
 * generators produce the right CLR types. Most tests go through Options<T>. It builds a
 * MySqlColumn of the given type, sets its binary and text flags, wraps it as a DgColumn through
 * the shared Host, and asks the host for options of class T. The defaults are then read straight
 * off that object. The covered options are regular-expression, spatial, weighted-list, constant,
 * text-length and files-folder. The last test generates rows for many generators, checking each
 * value's type and, where a length is declared, its size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Options.Intervals;
using Devart.SytaTor.DataGeneration.Validate;
using Devart.SytaTor.DbObjects.MySql;
using Xunit;

namespace Tests
{
	public class OptionDefaultsTests
	{
		/// <summary>
		/// xUnit creates a new instance for each test case, so every case gets its own Host and
		/// nothing set on it carries over.
		/// </summary>
		private readonly Host host = new Host();

		/// <summary>
		/// Returns the host's options for a column of the given type, cast to T. The options class
		/// is chosen only by the OptionsType on a GeneratorInfo built here, not by a registered
		/// generator.
		/// </summary>
		private T Options<T>(string type, int? precision = null, int? scale = null, int length = 0, bool unsigned = false, bool binary = false, string generator = null) where T : GeneratorOptions
		{
			MySqlColumn column = Host.Column("c", type, precision, scale, length, unsigned);
			column.IsBinary = binary;
			// IsText follows the type name's suffix. TINYTEXT, TEXT, MEDIUMTEXT and LONGTEXT count
			// as text, while CHAR and VARCHAR do not. Both flags are set before the host builds
			// the DgColumn, so they are in place when the options are made.
			column.DataType.IsText = type.EndsWith("TEXT");
			DgColumn dgColumn = host.DgColumn(column);
			return (T)host.Options(dgColumn, new Devart.SytaTor.DataGeneration.Generators.GeneratorInfo { OptionsType = typeof(T) });
		}

		/// <summary>
		/// Each row pairs a column type and its unsigned and binary flags with the exact default
		/// pattern expected. A binary TEXT column gets a pattern of repeated two-character hex
		/// groups rather than the letters and digits of plain TEXT, and GEOMETRY gets an empty
		/// expression.
		/// </summary>
		[Theory]
		[InlineData("INT", false, false, @"-?\D\d*")]
		[InlineData("INT", true, false, @"\D\d*")]
		[InlineData("DOUBLE", true, false, @"\d{,5}.?\d{1,2}(E[-+]?[0-3]\d)?")]
		[InlineData("TEXT", false, true, @"(\h{2})+")]
		[InlineData("TEXT", false, false, @"[0-9A-Z]+")]
		[InlineData("BOOL", false, false, @"\b")]
		[InlineData("GEOMETRY", false, false, "")]
		public void RegularExpressionDefaultsFollowTheType(string type, bool unsigned, bool binary, string expression)
		{
			Assert.Equal(expression, Options<MySqlRegularExpressionGeneratorOptions>(type, unsigned: unsigned, binary: binary).Expression);
		}

		/// <summary>
		/// Each start value is itself a regex matched against the default expression. For POINT, it
		/// requires the expression to begin with POINT followed by a backslash and an opening
		/// parenthesis. For INT, ^$ requires the expression to be empty. Every row also expects
		/// ColumnMaxSize to be 1000.
		/// </summary>
		[Theory]
		[InlineData("POINT", @"^POINT\\\(")]
		[InlineData("MULTIPOLYGON", @"^MULTIPOLYGON\\\(\\\(\\\(")]
		[InlineData("GEOMETRYCOLLECTION", @"^GEOMETRYCOLLECTION\\\(\(\(POINT")]
		[InlineData("INT", "^$")]
		public void SpatialExpressionsAreWktPatternsCappedAtAThousandCharacters(string type, string start)
		{
			var options = Options<MySqlGeometryRegularExpressionGeneratorOptions>(type);
			Assert.Matches(start, options.Expression);
			Assert.Equal(1000, options.ColumnMaxSize);
		}

		[Fact]
		public void SingleValueListDefaultsFollowTheTypeAndServeTheHostsOptionsType()
		{
			// Resolving the base single-values options class from the host's container must give
			// the MySql subclass. The defaults then follow the type. INT gets 11, 22 and 33 with
			// weights 25, 15 and 10, and BOOL gets short 1 and 0. DECIMAL values follow precision
			// and scale: (3,3) gives 0.1 to 0.3, (3,2) gives 1 to 3, and (5,2) gives 11 to 33.
			// Binary TEXT gets byte arrays, and POINT gets no values.
			Assert.IsType<MySqlWeightedListGeneratorSingleValuesOptions>(host.Container.Resolve<WeightedListGeneratorSingleValuesOptions>());
			Assert.Equal(new object[] { 11, 22, 33 }, Options<MySqlWeightedListGeneratorSingleValuesOptions>("INT").Values.Select(i => i.Value));
			Assert.Equal(new[] { 25, 15, 10 }, Options<MySqlWeightedListGeneratorSingleValuesOptions>("INT").Values.Select(i => i.Weight));
			Assert.Equal(new object[] { (short)1, (short)0 }, Options<MySqlWeightedListGeneratorSingleValuesOptions>("BOOL").Values.Select(i => i.Value));
			Assert.Equal(new object[] { 0.1m, 0.2m, 0.3m }, Options<MySqlWeightedListGeneratorSingleValuesOptions>("DECIMAL", 3, 3).Values.Select(i => i.Value));
			Assert.Equal(new object[] { 1m, 2m, 3m }, Options<MySqlWeightedListGeneratorSingleValuesOptions>("DECIMAL", 3, 2).Values.Select(i => i.Value));
			Assert.Equal(new object[] { 11m, 22m, 33m }, Options<MySqlWeightedListGeneratorSingleValuesOptions>("DECIMAL", 5, 2).Values.Select(i => i.Value));
			Assert.Equal(new object[] { "A", "B", "C" }, Options<MySqlWeightedListGeneratorSingleValuesOptions>("TEXT").Values.Select(i => i.Value));
			Assert.Equal(new byte[] { 17 }, Options<MySqlWeightedListGeneratorSingleValuesOptions>("TEXT", binary: true).Values[0].Value);
			Assert.Empty(Options<MySqlWeightedListGeneratorSingleValuesOptions>("POINT").Values);
		}

		[Fact]
		public void NestedListDefaultsGroupTheValuesByWeight()
		{
			// Each outer item's Value is an inner List<WeightedListItem>, so the outer list groups
			// inner lists under a weight. For TIME the weights are 40 and 5, and the second entry
			// of the first group is 7:07:07. The other checks pick single inner values for BIGINT,
			// DECIMAL(2,2), binary TEXT and VARCHAR.
			List<WeightedListItem> time = Options<MySqlWeightedListGeneratorNestedValuesOptions>("TIME").Values;
			Assert.Equal(new[] { 40, 5 }, time.Select(i => i.Weight));
			Assert.Equal(new TimeSpan(7, 7, 7), ((List<WeightedListItem>)time[0].Value)[1].Value);
			List<WeightedListItem> bigint = Options<MySqlWeightedListGeneratorNestedValuesOptions>("BIGINT").Values;
			Assert.Equal(new object[] { 3L, 4L, 5L }, ((List<WeightedListItem>)bigint[1].Value).Select(i => i.Value));
			Assert.Equal(0.5m, ((List<WeightedListItem>)Options<MySqlWeightedListGeneratorNestedValuesOptions>("DECIMAL", 2, 2).Values[1].Value)[2].Value);
			Assert.Equal(new byte[] { 51 }, ((List<WeightedListItem>)Options<MySqlWeightedListGeneratorNestedValuesOptions>("TEXT", binary: true).Values[1].Value)[0].Value);
			Assert.Equal("C", ((List<WeightedListItem>)Options<MySqlWeightedListGeneratorNestedValuesOptions>("VARCHAR").Values[1].Value)[0].Value);
		}

		[Fact]
		public void RangeAndExpressionListsGiveTheirGeneratorsDefaultsPerType()
		{
			// Range items hold Interval objects, and Min keeps the column's CLR type: SMALLINT
			// minimums come back as short 1 and 11, while DECIMAL(3,2) gives decimal 1. The
			// regex-values list for binary TEXT starts with the same hex-pair pattern as the plain
			// regex default, and POINT gets an empty list.
			var ranges = Options<MySqlWeightedListGeneratorRangeValuesOptions>("SMALLINT").Values;
			Assert.Equal(new object[] { (short)1, (short)11 }, ranges.Select(i => ((Interval)i.Value).Min));
			Assert.Equal(1m, ((Interval)Options<MySqlWeightedListGeneratorRangeValuesOptions>("DECIMAL", 3, 2).Values[0].Value).Min);
			Assert.Equal(new[] { 25, 15 }, Options<MySqlWeightedListGeneratorRegexValuesOptions>("DATE").Values.Select(i => i.Weight));
			Assert.Equal(@"(\h{2})+", Options<MySqlWeightedListGeneratorRegexValuesOptions>("TEXT", binary: true).Values[0].Value);
			Assert.Empty(Options<MySqlWeightedListGeneratorRegexValuesOptions>("POINT").Values);
		}

		[Theory]
		[InlineData("BOOL", typeof(bool))]
		[InlineData("INT", typeof(int))]
		[InlineData("DOUBLE", typeof(double))]
		[InlineData("DECIMAL", typeof(double))]
		[InlineData("TIME", typeof(TimeSpan))]
		[InlineData("DATETIME", typeof(DateTime))]
		[InlineData("BLOB", typeof(byte))]
		[InlineData("VARCHAR", typeof(string))]
		public void ConstantDefaultsHaveTheTypesClrType(string type, Type expected)
		{
			// The column is built directly rather than through Options<T>, because this test sets
			// the MySqlColumnType flags that the helper leaves alone. Each flag is true only for
			// its matching type names, so BOOL, BLOB and VARCHAR carry none of them.
			MySqlColumn column = Host.Column("c", type);
			var columnType = (MySqlColumnType)column.DataType;
			columnType.IsInteger = type == "INT";
			columnType.IsFloat = type == "DOUBLE";
			columnType.IsNumeric = type == "DECIMAL";
			columnType.IsDateTime = type == "DATETIME" || type == "TIME";
			// Only the runtime type of UserDefinedConstant is checked, except that a BLOB column's
			// constant must also equal the byte of the character '0'.
			object constant = ((ConstantGeneratorOptions)host.Options(host.DgColumn(column), new Devart.SytaTor.DataGeneration.Generators.GeneratorInfo { OptionsType = typeof(MySqlConstantGeneratorOptions) })).UserDefinedConstant;
			Assert.IsType(expected, constant);
			if (type == "BLOB")
				Assert.Equal((byte)'0', constant);
		}

		/// <summary>
		/// Each row gives the type, the declared length and the expected cap. The TEXT family is
		/// declared with length 0 and gets fixed caps, while VARCHAR(20) takes its declared 20. The
		/// Varchar, LoremIpsum and ShuffledText options must all report the same cap.
		/// </summary>
		[Theory]
		[InlineData("TINYTEXT", 0, 255)]
		[InlineData("TEXT", 0, 65535)]
		[InlineData("MEDIUMTEXT", 0, 16777215)]
		[InlineData("LONGTEXT", 0, 16777215)]
		[InlineData("VARCHAR", 20, 20)]
		public void TextOptionsCapTheLengthByTypeAndValidationKeepsToIt(string type, int length, int cap)
		{
			var options = Options<MySqlVarcharGeneratorOptions>(type, length: length);
			Assert.Equal(cap, options.MaxAllowedLength);
			Assert.Equal(cap, Options<MySqlLoremIpsumGeneratorOptions>(type, length: length).MaxAllowedLength);
			Assert.Equal(cap, Options<MySqlShuffledTextGeneratorOptions>(type, length: length).MaxAllowedLength);
			// Validation is probed at the cap's boundary. With VARCHAR(20), a MaxLength of 21
			// fails with the message ending "than 20." and 20 passes. A MinLength of 21 then fails
			// again while MaxLength stays at 20.
			ValidationSummary summary;
			options.MaxLength = cap + 1;
			Assert.False(options.Validate(out summary));
			Assert.Equal("The maximum length cannot be more than " + cap + ".", summary.Message);
			options.MaxLength = cap;
			Assert.True(options.Validate(out summary));
			options.MinLength = cap + 1;
			Assert.False(options.Validate(out summary));
		}

		[Fact]
		public void FilesFolderOptionsMarkBlobColumnsBinaryThroughTheHostsOptionsType()
		{
			// These options come from the GeneratorInfo the host returns for the name
			// FilesFolderGenerator, not from a hand-made one, so the options class is the one the
			// host pairs with that generator. A BLOB column reports binary with length -1, while
			// TEXT with length 10 is not binary.
			MySqlColumn blob = Host.Column("b", "BLOB");
			blob.DataType.IsBlob = true;
			DgColumn column = host.DgColumn(blob);
			var options = Assert.IsType<MySqlFilesFolderGeneratorOptions>(host.Options(column, host.Info(column, "FilesFolderGenerator")));
			Assert.True(options.ColumnIsBinary);
			Assert.Equal(-1, options.ColumnLength);
			Assert.False(Options<MySqlFilesFolderGeneratorOptions>("TEXT", length: 10).ColumnIsBinary);
		}

		[Fact]
		public void VinGeneratorWritesVehicleIdentificationNumbers()
		{
			// Five rows from a non-nullable CHAR(17) column must each be a string of exactly 17
			// characters.
			DgColumn column = host.DgColumn(Host.Column("c", "CHAR", length: 17, nullable: false));
			Assert.All(host.Rows(column, 5, "MySqlVINGenerator"), v => Assert.Equal(17, ((string)v).Length));
		}

		[Theory]
		[InlineData("VARCHAR", 13, "MySqlISBN13Generator", typeof(string))]
		[InlineData("TEXT", 0, "MySqlLoremIpsumGenerator", typeof(string))]
		[InlineData("TEXT", 0, "MySqlShuffledTextGenerator", typeof(string))]
		[InlineData("CHAR", 5, "MySqlTwaddleGenerator", typeof(string))]
		[InlineData("TEXT", 0, "MySqlXmlGenerator", typeof(string))]
		[InlineData("CHAR", 36, "MySqlStringUniqueidentifierGenerator", typeof(string))]
		[InlineData("VARCHAR", 5, "MySqlVarcharGenerator", typeof(string))]
		[InlineData("VARCHAR", 5, "MySqlRegularExpressionGenerator", null)]
		[InlineData("INT", 0, "MySqlRegularExpressionGenerator", typeof(string))]
		[InlineData("VARBINARY", 4, "MySqlBinaryGenerator", typeof(byte[]))]
		[InlineData("BLOB", 0, "MySqlBlobBinaryGenerator", typeof(byte[]))]
		[InlineData("TIME", 0, "MySqlTimeGenerator", typeof(TimeSpan))]
		[InlineData("INT", 0, "MySqlWeightedListGeneratorSingleValues", typeof(int))]
		[InlineData("DATE", 0, "MySqlWeightedListGeneratorRangeValues", typeof(DateTime))]
		[InlineData("DOUBLE", 0, "MySqlWeightedListGeneratorRegexValues", typeof(string))]
		[InlineData("DECIMAL", 0, "MySqlWeightedListGeneratorNestedValues", typeof(decimal))]
		[InlineData("VARCHAR", 10, "MySqlConstantGenerator", typeof(string))]
		public void SubclassedHostGeneratorsRunForTheirTypes(string type, int length, string generator, Type valueType)
		{
			// Only DECIMAL columns get precision 5 and scale 2; every other type leaves both null.
			// Columns are non-nullable, and the IsType checks below would fail on a null value.
			DgColumn column = host.DgColumn(Host.Column("c", type, precision: type == "DECIMAL" ? 5 : (int?)null, scale: type == "DECIMAL" ? 2 : (int?)null, length: length, nullable: false));
			// A null value type marks a generator that must not be offered for that data type. The
			// VARCHAR row checks that the regular-expression generator is absent there, while the
			// INT row checks that it runs and yields strings.
			if (valueType == null)
			{
				Assert.DoesNotContain(host.Registrator.GetRegisteredGenerators(column.DataType), g => g.GeneratorType.Name == generator);
				return;
			}
			List<object> values = host.Rows(column, 20, generator);
			Assert.All(values, v => Assert.IsType(valueType, v));
			// Length is checked only for string or byte-array output with a declared length. For
			// example, VARCHAR(5) values must have 0 to 5 characters and VARBINARY(4) arrays 0 to
			// 4 bytes, while TEXT declared with length 0 is not checked.
			if (length > 0 && (valueType == typeof(string) || valueType == typeof(byte[])))
				Assert.All(values, v => Assert.InRange(v is byte[] ? ((byte[])v).Length : ((string)v).Length, 0, length));
		}
	}
}
