// Stand-in for the host's own generators that the module subclasses or relies on. Each produces plain
// values from the generator's random source and its options: no check digits, no pattern language and
// no text corpus.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Devart.SytaTor.DataGeneration.GeneralGenerator;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Options.Intervals;

namespace Devart.SytaTor.DataGeneration.Generators
{
	/// <summary>Random text within the options' length range.</summary>
	public abstract class TextGeneratorBase : DataGenerator<string>
	{
		private const string Letters = "abcdefghijklmnopqrstuvwxyz";

		protected TextGeneratorBase(IGeneratorOptions options) : base(options) { }

		protected string NextText(int minLength, int maxLength)
		{
			int length = Random.Next(minLength, maxLength + 1);
			var builder = new StringBuilder(length);
			for (int i = 0; i < length; i++)
				builder.Append(i > 0 && Random.Next(6) == 0 && builder[i - 1] != ' ' && i < length - 1 ? ' ' : Letters[Random.Next(Letters.Length)]);
			return builder.ToString();
		}

		protected override string GenerateNextRandom(IDgContext context)
		{
			var options = Options as StringGeneratorOptions;
			return options == null ? NextText(1, 20) : NextText(options.MinLength, options.MaxLength);
		}
	}

	/// <summary>A code of random digits of a fixed length, for the text column types.</summary>
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
	[DgGeneratedType("char")]
	[DgGeneratedType("varchar")]
	[DgGeneratedType("tinytext")]
	[DgGeneratedType("text")]
	[DgGeneratedType("mediumtext")]
	[DgGeneratedType("longtext")]
	public abstract class DigitCodeGenerator : DataGenerator<string>
	{
		private readonly int length;

		protected DigitCodeGenerator(IGeneratorOptions options, int length) : base(options)
		{
			this.length = length;
		}

		protected override string GenerateNextRandom(IDgContext context)
		{
			var builder = new StringBuilder(length);
			for (int i = 0; i < length; i++)
				builder.Append((char)('0' + Random.Next(10)));
			return builder.ToString();
		}
	}

	public class ISBNGenerator : DigitCodeGenerator { public ISBNGenerator(IGeneratorOptions options) : base(options, 10) { } }
	public class ISBN13Generator : DigitCodeGenerator { public ISBN13Generator(IGeneratorOptions options) : base(options, 13) { } }
	public class ISMNGenerator : DigitCodeGenerator { public ISMNGenerator(IGeneratorOptions options) : base(options, 10) { } }
	public class ISMN13Generator : DigitCodeGenerator { public ISMN13Generator(IGeneratorOptions options) : base(options, 13) { } }
	public class VINGenerator : DigitCodeGenerator { public VINGenerator(IGeneratorOptions options) : base(options, 17) { } }
	public class ISSNGenerator : DigitCodeGenerator { public ISSNGenerator(IGeneratorOptions options) : base(options, 8) { } }
	public class ISSN13Generator : DigitCodeGenerator { public ISSN13Generator(IGeneratorOptions options) : base(options, 13) { } }
	public class NHSGenerator : DigitCodeGenerator { public NHSGenerator(IGeneratorOptions options) : base(options, 10) { } }
	public class SEDOLGenerator : DigitCodeGenerator { public SEDOLGenerator(IGeneratorOptions options) : base(options, 7) { } }
	public class UPCGenerator : DigitCodeGenerator { public UPCGenerator(IGeneratorOptions options) : base(options, 12) { } }
	public class ISINGenerator : DigitCodeGenerator { public ISINGenerator(IGeneratorOptions options) : base(options, 12) { } }
	public class IbanGenerator : DigitCodeGenerator { public IbanGenerator(IGeneratorOptions options) : base(options, 22) { } }
	public class AbaRtnGenerator : DigitCodeGenerator { public AbaRtnGenerator(IGeneratorOptions options) : base(options, 9) { } }
	public class CreditCardGenerator : DigitCodeGenerator { public CreditCardGenerator(IGeneratorOptions options) : base(options, 16) { } }
	public class PostTrackingNumberGenerator : DigitCodeGenerator { public PostTrackingNumberGenerator(IGeneratorOptions options) : base(options, 20) { } }
	public class PasswordGenerator : DigitCodeGenerator { public PasswordGenerator(IGeneratorOptions options) : base(options, 8) { } }

	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
	[DgGeneratedType("char")]
	[DgGeneratedType("varchar")]
	public class CreditCardTypeGenerator : DataGenerator<string>
	{
		private static readonly string[] Types = { "VISA", "MASTERCARD", "AMEX", "DISCOVER" };

		public CreditCardTypeGenerator(IGeneratorOptions options) : base(options) { }

		protected override string GenerateNextRandom(IDgContext context)
		{
			return Types[Random.Next(Types.Length)];
		}
	}

	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
	[DgGeneratedType("char")]
	[DgGeneratedType("varchar")]
	public class IP4AddressGenerator : DataGenerator<string>
	{
		public IP4AddressGenerator(IGeneratorOptions options) : base(options) { }

		protected override string GenerateNextRandom(IDgContext context)
		{
			return string.Join(".", Enumerable.Range(0, 4).Select(i => Random.Next(256)));
		}
	}

	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
	[DgGeneratedType("date")]
	[DgGeneratedType("datetime")]
	public class BirthDateGenerator : DataGenerator<DateTime>
	{
		public BirthDateGenerator(IGeneratorOptions options) : base(options) { }

		protected override DateTime GenerateNextRandom(IDgContext context)
		{
			return DateTime.Today.AddYears(-18).AddDays(-Random.Next(365 * 60));
		}
	}

	/// <summary>Random bytes, no longer than the column.</summary>
	public class BinaryGenerator : DataGenerator<byte[]>
	{
		public BinaryGenerator(IGeneratorOptions options) : base(options) { }

		protected override byte[] GenerateNextRandom(IDgContext context)
		{
			var options = Options as VarbinaryMaxGeneratorOptions;
			DgColumnType columnType = ((GeneratorOptions)Options).ColumnType;
			int max = options == null ? 16 : options.MaxLength;
			int length = columnType != null && columnType.Length > 0 ? Math.Min(max, columnType.Length) : max;
			var bytes = new byte[Random.Next(Math.Min(options == null ? 1 : options.MinLength, length), length + 1)];
			Random.NextBytes(bytes);
			return bytes;
		}
	}

	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
	[DgGeneratedType("blob")]
	[DgGeneratedType("tinyblob")]
	[DgGeneratedType("mediumblob")]
	[DgGeneratedType("longblob")]
	[DgOptionsType(typeof(VarbinaryMaxGeneratorOptions))]
	public class ImageGenerator : BinaryGenerator
	{
		public ImageGenerator(IGeneratorOptions options) : base(options) { }
	}

	[DgOptionsType(typeof(StringGeneratorOptions))]
	public class TwaddleGenerator : TextGeneratorBase { public TwaddleGenerator(IGeneratorOptions options) : base(options) { } }
	public class LoremIpsumGenerator : TextGeneratorBase { public LoremIpsumGenerator(IGeneratorOptions options) : base(options) { } }
	[DgOptionsType(typeof(StringGeneratorOptions))]
	public class StringGenerator : TextGeneratorBase { public StringGenerator(IGeneratorOptions options) : base(options) { } }

	/// <summary>The characters of a random text, shuffled.</summary>
	public class ShuffledTextGenerator : TextGeneratorBase
	{
		public ShuffledTextGenerator(IGeneratorOptions options) : base(options) { }

		protected override string GenerateNextRandom(IDgContext context)
		{
			return new string(base.GenerateNextRandom(context).OrderBy(c => Random.Next()).ToArray());
		}
	}

	/// <summary>The stand-in keeps the options' expression but reads no pattern: plain text within the size cap.</summary>
	public class RegularExpressionGenerator : TextGeneratorBase
	{
		public RegularExpressionGenerator(IGeneratorOptions options) : base(options) { }

		protected override string GenerateNextRandom(IDgContext context)
		{
			var options = (RegularExpressionGeneratorOptions)Options;
			return NextText(1, options.ColumnMaxSize > 0 ? Math.Min(options.ColumnMaxSize, 20) : 20);
		}
	}

	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
	public class UniqueidentifierGenerator : DataGenerator<string>
	{
		public UniqueidentifierGenerator(IGeneratorOptions options) : base(options) { }

		protected override string GenerateNextRandom(IDgContext context)
		{
			var bytes = new byte[16];
			Random.NextBytes(bytes);
			return new Guid(bytes).ToString();
		}
	}

	public class TimeGenerator : DataGenerator<TimeSpan>
	{
		public TimeGenerator(IGeneratorOptions options) : base(options) { }

		protected override TimeSpan GenerateNextRandom(IDgContext context)
		{
			return TimeSpan.FromSeconds(Random.Next(24 * 60 * 60));
		}
	}

	public class XmlGenerator : TextGeneratorBase
	{
		public XmlGenerator(IGeneratorOptions options) : base(options) { }

		protected override string GenerateNextRandom(IDgContext context)
		{
			return "<value>" + NextText(1, 20) + "</value>";
		}
	}

	public class ConstantGenerator : DataGenerator<object>
	{
		public ConstantGenerator(IGeneratorOptions options) : base(options) { }

		protected override object GenerateNextRandom(IDgContext context)
		{
			return ((ConstantGeneratorOptions)Options).UserDefinedConstant;
		}
	}

	/// <summary>A random line of the options' file.</summary>
	[DgOptionsType(typeof(TextFileGeneratorOptions))]
	public class TextFileGenerator : DataGenerator<string>
	{
		private string[] lines;

		public TextFileGenerator(TextFileGeneratorOptions options) : base(options) { }

		protected override string GenerateNextRandom(IDgContext context)
		{
			if (lines == null)
				lines = File.ReadAllLines(((TextFileGeneratorOptions)Options).FileName);
			return lines.Length == 0 ? null : lines[Random.Next(lines.Length)];
		}
	}

	public abstract class ListValuesGenerator : DataGenerator<object>
	{
		protected ListValuesGenerator(IGeneratorOptions options) : base(options) { }

		protected abstract IList<object> Values { get; }

		protected override object GenerateNextRandom(IDgContext context)
		{
			return Values.Count == 0 ? null : Values[Random.Next(Values.Count)];
		}
	}

	public class TableValuesGenerator : ListValuesGenerator
	{
		public TableValuesGenerator(DatabaseTableValuesGeneratorOptions options) : base(options) { }
		protected override IList<object> Values { get { return ((DatabaseTableValuesGeneratorOptions)Options).Values; } }
	}

	public class QueryValuesGenerator : ListValuesGenerator
	{
		public QueryValuesGenerator(QueryValuesGeneratorOptions options) : base(options) { }
		protected override IList<object> Values { get { return ((QueryValuesGeneratorOptions)Options).Values; } }
	}

	/// <summary>Runs the options' script with python3 once; its output lines are the values.</summary>
	[DgOptionsType(typeof(ScriptGeneratorOptions))]
	public class PythonGenerator : ListValuesGenerator
	{
		private List<object> values;

		public PythonGenerator(IGeneratorOptions options) : base(options) { }

		protected override IList<object> Values
		{
			get
			{
				if (values == null)
				{
					values = new List<object>();
					string script = ((ScriptGeneratorOptions)Options).Script;
					if (!string.IsNullOrEmpty(script))
					{
						var start = new ProcessStartInfo("python3") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
						using (Process process = Process.Start(start))
						{
							process.StandardInput.Write(script);
							process.StandardInput.Close();
							values.AddRange(process.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
							process.WaitForExit();
						}
					}
				}
				return values;
			}
		}
	}

	/// <summary>Draws one of the options' values by weight.</summary>
	public class WeightedListGeneratorSingleValues : DataGenerator<object>
	{
		private WeightedListGenerator<object> list;

		public WeightedListGeneratorSingleValues(IGeneratorOptions options) : base(options) { }

		protected virtual object Pick(object value)
		{
			return value;
		}

		protected override object GenerateNextRandom(IDgContext context)
		{
			if (list == null)
				list = new WeightedListGenerator<object>(((IWeightedListOptions)Options).Values.Select(i => Tuple.Create(i.Value, (double)i.Weight)).ToList(), false, Random);
			return list.CanGenerateNext ? Pick(list.Next()) : null;
		}
	}

	/// <summary>Draws a group by weight, then a value of that group by weight.</summary>
	public class WeightedListGeneratorNestedValues : WeightedListGeneratorSingleValues
	{
		public WeightedListGeneratorNestedValues(IGeneratorOptions options) : base(options) { }

		protected override object Pick(object value)
		{
			var items = (IList<WeightedListItem>)value;
			return new WeightedListGenerator<object>(items.Select(i => Tuple.Create(i.Value, (double)i.Weight)).ToList(), false, Random).Next();
		}
	}

	/// <summary>Draws a range by weight, then a value within it.</summary>
	public class WeightedListGeneratorRangeValues : WeightedListGeneratorSingleValues
	{
		public WeightedListGeneratorRangeValues(IGeneratorOptions options) : base(options) { }

		protected override object Pick(object value)
		{
			var interval = (Interval)value;
			if (interval.Min is DateTime)
				return ((DateTime)interval.Min).AddSeconds(Random.NextDouble() * (((DateTime)interval.Max) - (DateTime)interval.Min).TotalSeconds);
			if (interval.Min is TimeSpan)
				return TimeSpan.FromSeconds(Math.Floor(((TimeSpan)interval.Min).TotalSeconds + Random.NextDouble() * (((TimeSpan)interval.Max) - (TimeSpan)interval.Min).TotalSeconds));
			decimal min = Convert.ToDecimal(interval.Min);
			decimal max = Convert.ToDecimal(interval.Max);
			decimal drawn = min + (decimal)Random.NextDouble() * (max - min);
			bool integral = !(interval.Min is float || interval.Min is double || interval.Min is decimal);
			return Convert.ChangeType(integral ? Math.Round(drawn) : drawn, interval.Min.GetType());
		}
	}

	/// <summary>Draws an expression by weight; as with the expression generator, the text is plain.</summary>
	public class WeightedListGeneratorRegexValues : WeightedListGeneratorSingleValues
	{
		public WeightedListGeneratorRegexValues(IGeneratorOptions options) : base(options) { }

		protected override object Pick(object value)
		{
			int max = ((WeightedListGeneratorRegexValuesOptions)Options).ColumnMaxSize;
			var builder = new StringBuilder();
			int length = Random.Next(1, (max > 0 ? Math.Min(max, 10) : 10) + 1);
			for (int i = 0; i < length; i++)
				builder.Append((char)('0' + Random.Next(10)));
			return builder.ToString();
		}
	}

	/// <summary>The host's generic INT generator.</summary>
	[DgInfo(IsBaseGenerator = true)]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("int")]
	[DgOptionsType(typeof(IntegerGeneratorOptions))]
	public class IntegerGenerator : IntegralGeneratorBase<int>
	{
		public IntegerGenerator(IGeneratorOptions options) : base(options) { }
	}

	/// <summary>
	/// The host's generic DECIMAL/NUMERIC, FLOAT and DOUBLE generator, with the common options: a random
	/// number between the module's minimum and maximum for the column type, on its step, of the type those
	/// come in.
	/// </summary>
	[DgInfo(IsBaseGenerator = true)]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("decimal")]
	[DgGeneratedType("numeric")]
	[DgGeneratedType("float")]
	[DgGeneratedType("double")]
	[DgGeneratedType("udecimal")]
	[DgGeneratedType("unumeric")]
	[DgGeneratedType("ufloat")]
	[DgGeneratedType("udouble")]
	public class NumericGenerator : DataGenerator<object>
	{
		public NumericGenerator(IGeneratorOptions options) : base(options) { }

		protected override object GenerateNextRandom(IDgContext context)
		{
			var options = (GeneratorOptions)Options;
			var types = options.Container.Resolve<IDgColumnTypeHelper>();
			Tuple<object, object> range = types.GetMinMaxValues(options.ColumnType);
			decimal min = Convert.ToDecimal(range.Item1);
			decimal max = Convert.ToDecimal(range.Item2);
			decimal step = Convert.ToDecimal(types.GetIncrement(options.ColumnType));
			decimal steps = Math.Floor((max - min) / step);
			decimal value = min + Math.Floor((decimal)Random.NextDouble() * (steps + 1)) * step;
			return Convert.ChangeType(Math.Min(value, max), range.Item1.GetType());
		}
	}

	/// <summary>The host's generic BIT(n) generator.</summary>
	[DgInfo(IsBaseGenerator = true)]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("bit")]
	[DgOptionsType(typeof(NumericGeneratorOptions<long>))]
	public class BitGenerator : IntegralGeneratorBase<long>
	{
		public BitGenerator(IGeneratorOptions options) : base(options) { }
	}

	/// <summary>The host's generic DATE and DATETIME generator; DATE values carry no time.</summary>
	[DgInfo(IsBaseGenerator = true)]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgGeneratedType("date")]
	[DgGeneratedType("datetime")]
	[DgOptionsType(typeof(DateGeneratorOptions))]
	public class DateTimeGenerator : DateGeneratorBase<DateTime>
	{
		public DateTimeGenerator(IGeneratorOptions options) : base(options) { }

		protected override DateTime GenerateNextRandom(IDgContext context)
		{
			DateTime value = NextDate(context);
			return ((GeneratorOptions)Options).ColumnType.Name == "DATE" ? value.Date : value;
		}

		protected override List<DateTime> GenerateObligatoryBoundaryValues()
		{
			return new List<DateTime>();
		}

		protected override List<DateTime> GenerateSupplementalBoundaryValues()
		{
			return new List<DateTime>();
		}
	}

	/// <summary>The content of a random file of the options' folder, cut to the column length.</summary>
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 0)]
	[DgGeneratedType("blob")]
	[DgGeneratedType("tinyblob")]
	[DgGeneratedType("mediumblob")]
	[DgGeneratedType("longblob")]
	[DgOptionsType(typeof(FilesFolderGeneratorOptions))]
	public class FilesFolderGenerator : DataGenerator<object>
	{
		public FilesFolderGenerator(IGeneratorOptions options) : base(options) { }

		protected override object GenerateNextRandom(IDgContext context)
		{
			var options = (FilesFolderGeneratorOptions)Options;
			string[] files = Directory.GetFiles(options.FolderPath, options.SearchPattern);
			if (files.Length == 0)
				return null;
			byte[] content = File.ReadAllBytes(files[Random.Next(files.Length)]);
			if (options.ColumnLength > 0 && content.Length > options.ColumnLength)
				Array.Resize(ref content, options.ColumnLength);
			return options.ColumnIsBinary ? (object)content : Encoding.UTF8.GetString(content);
		}
	}
}
