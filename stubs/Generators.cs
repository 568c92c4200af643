// Stand-in for the host's generator base classes, attributes, registrator and random helpers
// (Devart.SytaTor.DataGeneration.Generators, .GeneralGenerator, .Randomizers, .Extentions).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Exceptions;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class DgGeneratedTypeAttribute : Attribute
	{
		public DgGeneratedTypeAttribute(string typeName) { TypeName = typeName; }
		public string TypeName { get; }
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public class DgMatchPatternAttribute : Attribute
	{
		public string Table { get; set; }
		public string Column { get; set; }
		public int Priority { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public class DgOptionsTypeAttribute : Attribute
	{
		public DgOptionsTypeAttribute(Type optionsType) { OptionsType = optionsType; }
		public Type OptionsType { get; }
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public class DgOptionViewAttribute : Attribute
	{
		public DgOptionViewAttribute(Type viewType) { ViewType = viewType; }
		public Type ViewType { get; }
		public Type ViewModelType { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public class DgPreviewFormatterAttribute : Attribute
	{
		public DgPreviewFormatterAttribute(Type formatterType) { FormatterType = formatterType; }
		public Type FormatterType { get; }
	}

	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public class DgInfoAttribute : Attribute
	{
		public string Name { get; set; }
		public string Description { get; set; }
		public Type ResourceSource { get; set; }
		public bool IsBaseGenerator { get; set; }
	}
}

namespace Devart.SytaTor.DataGeneration.Generators
{
	/// <summary>What the registrator knows of one generator for one column type.</summary>
	public class GeneratorInfo
	{
		public Type GeneratorType { get; set; }
		public Type OptionsType { get; set; }
		public Type ViewType { get; set; }
		public Type ViewModelType { get; set; }
		public Type PreviewFormatterType { get; set; }
		public int Priority { get; set; }
		public bool IsBaseGenerator { get; set; }
		public string Name { get { return GeneratorType.Name; } }
	}

	/// <summary>
	/// Keeps generators by column type name (compared without case), read from their attributes. The
	/// default for a column is the base generator of highest priority, else the generator of highest
	/// priority.
	/// </summary>
	public class DgRegistrator : IDgRegistrator
	{
		private readonly Dictionary<string, List<GeneratorInfo>> generators = new Dictionary<string, List<GeneratorInfo>>(StringComparer.OrdinalIgnoreCase);

		public DgRegistrator()
		{
			// The host's own generic generators, for types the module gives options but no generator.
			foreach (Type type in new[] { typeof(IntegerGenerator), typeof(NumericGenerator), typeof(DateTimeGenerator), typeof(BitGenerator), typeof(FilesFolderGenerator) })
				RegisterType(type);
		}

		public void Register(Assembly assembly)
		{
			foreach (Type type in assembly.GetTypes())
				RegisterType(type);
		}

		public void Register(string directory)
		{
			if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
				return;
			foreach (string file in Directory.GetFiles(directory, "*.dll"))
				Register(Assembly.LoadFrom(file));
		}

		private void RegisterType(Type type)
		{
			if (type.IsAbstract || !typeof(IGenerator).IsAssignableFrom(type))
				return;
			var optionsAttribute = (DgOptionsTypeAttribute)Attribute.GetCustomAttribute(type, typeof(DgOptionsTypeAttribute), true);
			var matchAttribute = (DgMatchPatternAttribute)Attribute.GetCustomAttribute(type, typeof(DgMatchPatternAttribute), true);
			var viewAttribute = (DgOptionViewAttribute)Attribute.GetCustomAttribute(type, typeof(DgOptionViewAttribute), true);
			var formatterAttribute = (DgPreviewFormatterAttribute)Attribute.GetCustomAttribute(type, typeof(DgPreviewFormatterAttribute), true);
			var infoAttribute = (DgInfoAttribute)Attribute.GetCustomAttribute(type, typeof(DgInfoAttribute), false);
			foreach (string typeName in Attribute.GetCustomAttributes(type, typeof(DgGeneratedTypeAttribute), true).Cast<DgGeneratedTypeAttribute>().Select(a => a.TypeName).Distinct(StringComparer.OrdinalIgnoreCase))
			{
				List<GeneratorInfo> list;
				if (!generators.TryGetValue(typeName, out list))
					generators[typeName] = list = new List<GeneratorInfo>();
				list.Add(new GeneratorInfo
				{
					GeneratorType = type,
					OptionsType = optionsAttribute == null ? typeof(CommonGeneratorOptions) : optionsAttribute.OptionsType,
					ViewType = viewAttribute == null ? null : viewAttribute.ViewType,
					ViewModelType = viewAttribute == null ? null : viewAttribute.ViewModelType,
					PreviewFormatterType = formatterAttribute == null ? null : formatterAttribute.FormatterType,
					Priority = matchAttribute == null ? 0 : matchAttribute.Priority,
					IsBaseGenerator = infoAttribute != null && infoAttribute.IsBaseGenerator
				});
			}
		}

		protected virtual string GetDataTypeName(DgColumnType columnType)
		{
			return columnType.Name;
		}

		public bool HasRegisteredGenerators(DgColumnType dataType)
		{
			return GetRegisteredGenerators(dataType).Any();
		}

		public virtual IEnumerable<GeneratorInfo> GetRegisteredGenerators(DgColumnType dataType)
		{
			List<GeneratorInfo> list;
			return generators.TryGetValue(GetDataTypeName(dataType) ?? string.Empty, out list) ? list : Enumerable.Empty<GeneratorInfo>();
		}

		public virtual GeneratorInfo GetGeneratorInfo(DgColumn column)
		{
			return GetRegisteredGenerators(column.DataType)
				.OrderByDescending(g => g.IsBaseGenerator)
				.ThenByDescending(g => g.Priority)
				.FirstOrDefault();
		}
	}

	/// <summary>
	/// Base of every generator: options, a random source seeded from the options, nulls by proportion,
	/// and unique mode, which ends in a collision error once repeated values run past a limit.
	/// </summary>
	public abstract class DataGenerator<T> : IGenerator
	{
		private const int UniqueAttempts = 100;
		private HashSet<object> uniqueValues;

		protected DataGenerator(IGeneratorOptions options)
		{
			Options = options;
			var distribution = options as IValueDistributionOptions;
			Random = new Random(distribution == null ? 0 : distribution.SeedValue);
		}

		public IGeneratorOptions Options { get; }
		protected Random Random { get; }

		protected bool IsUniqueMode
		{
			get
			{
				var unique = Options as IUniqueableOptions;
				return unique != null && unique.Unique;
			}
		}

		protected abstract T GenerateNextRandom(IDgContext context);

		protected virtual T GenerateNext(IDgContext context)
		{
			return GenerateNextRandom(context);
		}

		protected void ThrowCollisionException()
		{
			throw new DgCollisionException();
		}

		public object Generate(IDgContext context)
		{
			var nullable = Options as INullableOptions;
			if (nullable != null && nullable.AllowNulls && Random.Next(100) < nullable.NullProportion)
				return null;
			if (!IsUniqueMode)
				return GenerateNext(context);
			if (uniqueValues == null)
				uniqueValues = new HashSet<object>();
			for (int attempt = 0; attempt < UniqueAttempts; attempt++)
			{
				T value = GenerateNext(context);
				if (value is Array || uniqueValues.Add(value))
					return value;
			}
			ThrowCollisionException();
			return null;
		}
	}

	/// <summary>Draws integers between the options' minimum and maximum, both included.</summary>
	public abstract class IntegralGeneratorBase<T> : DataGenerator<T>
	{
		protected IntegralGeneratorBase(IGeneratorOptions options) : base(options) { }

		protected override T GenerateNextRandom(IDgContext context)
		{
			var numeric = (INumericOptions)Options;
			decimal min = Convert.ToDecimal(numeric.MinimumValue);
			decimal max = Convert.ToDecimal(numeric.MaximumValue);
			byte[] bytes = new byte[8];
			Random.NextBytes(bytes);
			ulong draw = BitConverter.ToUInt64(bytes, 0);
			decimal range = max - min;
			decimal offset = range >= ulong.MaxValue ? draw : draw % (ulong)(range + 1);
			return (T)Convert.ChangeType(min + offset, typeof(T), CultureInfo.InvariantCulture);
		}
	}

	/// <summary>
	/// Draws dates within the options' range and time window. Obligatory boundary values come first;
	/// supplemental ones follow when the rows leave room for them.
	/// </summary>
	public abstract class DateGeneratorBase<T> : DataGenerator<T>
	{
		protected DateTime minDateTime;
		protected DateTime maxDateTime;
		private Queue<T> boundaryValues;

		protected DateGeneratorBase(IGeneratorOptions options) : base(options)
		{
			var dateOptions = (DateGeneratorOptions)options;
			var time = options as ITimeOptions;
			minDateTime = dateOptions.MinDate.Date + (time == null ? TimeSpan.Zero : time.MinTime);
			maxDateTime = dateOptions.MaxDate.Date + (time == null ? TimeSpan.Zero : time.MaxTime);
		}

		protected abstract List<T> GenerateObligatoryBoundaryValues();
		protected abstract List<T> GenerateSupplementalBoundaryValues();

		protected DateTime NextDate(IDgContext context)
		{
			var time = Options as ITimeOptions;
			int days = (maxDateTime.Date - minDateTime.Date).Days;
			DateTime date = minDateTime.Date.AddDays(Random.Next(days + 1));
			if (time == null || !time.IsRandomizeTime)
				return date;
			long from = time.MinTime.Ticks / TimeSpan.TicksPerSecond;
			long to = time.MaxTime.Ticks / TimeSpan.TicksPerSecond;
			if (date == minDateTime.Date)
				from = Math.Max(from, minDateTime.TimeOfDay.Ticks / TimeSpan.TicksPerSecond);
			if (date == maxDateTime.Date)
				to = Math.Min(to, maxDateTime.TimeOfDay.Ticks / TimeSpan.TicksPerSecond);
			return date.AddSeconds(from + (long)(Random.NextDouble() * (Math.Max(to, from) - from + 1)));
		}

		protected override T GenerateNext(IDgContext context)
		{
			if (boundaryValues == null)
			{
				var values = GenerateObligatoryBoundaryValues() ?? new List<T>();
				var supplemental = GenerateSupplementalBoundaryValues() ?? new List<T>();
				if (Options.RowsCountToGenerate >= 2 * (values.Count + supplemental.Count))
					values.AddRange(supplemental);
				boundaryValues = new Queue<T>(values);
			}
			return boundaryValues.Count > 0 ? boundaryValues.Dequeue() : GenerateNextRandom(context);
		}
	}

	public static class DateTimeRandomHelper
	{
		/// <summary>The range's two ends; with randomized time both ends keep their times, else whole days.</summary>
		public static List<DateTime> GenerateBoundaryDateTimeCombinations(int minYear, int minMonth, int minDay, int minHour, int minMinute, int minSecond, int minMillisecond,
			int maxYear, int maxMonth, int maxDay, int maxHour, int maxMinute, int maxSecond, int maxMillisecond, bool randomizeTime, bool dateOnly)
		{
			var min = new DateTime(minYear, minMonth, minDay, minHour, minMinute, minSecond, minMillisecond);
			var max = new DateTime(maxYear, maxMonth, maxDay, maxHour, maxMinute, maxSecond, maxMillisecond);
			return randomizeTime && !dateOnly ? new List<DateTime> { min, max } : new List<DateTime> { min.Date, max.Date };
		}

		/// <summary>The days just inside the range's ends, where the range is wide enough to have them.</summary>
		public static List<DateTime> GenerateNearBoundaryDateTimeCombinations(int minYear, int minMonth, int minDay, int minHour, int minMinute, int minSecond, int minMillisecond,
			int maxYear, int maxMonth, int maxDay, int maxHour, int maxMinute, int maxSecond, int maxMillisecond, bool randomizeTime, bool dateOnly)
		{
			var ends = GenerateBoundaryDateTimeCombinations(minYear, minMonth, minDay, minHour, minMinute, minSecond, minMillisecond, maxYear, maxMonth, maxDay, maxHour, maxMinute, maxSecond, maxMillisecond, randomizeTime, dateOnly);
			var result = new List<DateTime>();
			if ((ends[1].Date - ends[0].Date).Days >= 2)
			{
				result.Add(ends[0].AddDays(1));
				result.Add(ends[1].AddDays(-1));
			}
			return result;
		}
	}
}

namespace Devart.SytaTor.DataGeneration.GeneralGenerator
{
	/// <summary>
	/// Picks items by weight. In unique mode each item is given once, after which CanGenerateNext is
	/// false.
	/// </summary>
	public class WeightedListGenerator<T>
	{
		private readonly List<Tuple<T, double>> items;
		private readonly bool unique;
		private readonly Random random;

		public WeightedListGenerator(IList<Tuple<T, double>> items, bool unique, Random random)
		{
			this.items = items.Where(i => i.Item2 > 0).ToList();
			this.unique = unique;
			this.random = random;
		}

		public bool CanGenerateNext
		{
			get { return items.Count > 0; }
		}

		public T Next()
		{
			double total = items.Sum(i => i.Item2);
			double point = random.NextDouble() * total;
			int index = 0;
			while (index < items.Count - 1 && point >= items[index].Item2)
			{
				point -= items[index].Item2;
				index++;
			}
			T value = items[index].Item1;
			if (unique)
				items.RemoveAt(index);
			return value;
		}
	}

	public static class RandomExtensions
	{
		/// <summary>
		/// A value between min and max, both included; floating values are rounded to the given number
		/// of decimals.
		/// </summary>
		public static T Next<T>(this Random random, T minValue, T maxValue, T decimals = default(T))
		{
			double min = Convert.ToDouble(minValue);
			double max = Convert.ToDouble(maxValue);
			double value;
			if (typeof(T) == typeof(double) || typeof(T) == typeof(float) || typeof(T) == typeof(decimal))
				value = Math.Round(min + random.NextDouble() * (max - min), Convert.ToInt32(decimals));
			else
				value = Math.Floor(min + random.NextDouble() * (max - min + 1));
			return (T)Convert.ChangeType(Math.Min(Math.Max(value, min), max), typeof(T), CultureInfo.InvariantCulture);
		}
	}

	public class BoolPreviewFormatter : Devart.SytaTor.DataGeneration.Preview.IDgPreviewFormatter
	{
		public string Format(object value)
		{
			return value == null ? "NULL" : (Convert.ToInt64(value) != 0).ToString();
		}
	}
}

namespace Devart.SytaTor.DataGeneration.Randomizers
{
	/// <summary>Distinct values between min and max with the given number of decimals.</summary>
	public class UniqueRandom<T>
	{
		private readonly Random random;
		private readonly double min;
		private readonly double scale;
		private readonly int decimals;
		private readonly long count;
		private readonly HashSet<long> drawn = new HashSet<long>();

		public UniqueRandom(Random random, T minValue, T maxValue, int decimals)
		{
			this.random = random;
			min = Convert.ToDouble(minValue);
			scale = Math.Pow(10, decimals);
			this.decimals = decimals;
			count = (long)Math.Round((Convert.ToDouble(maxValue) - min) * scale) + 1;
		}

		public bool CanGenerateNext
		{
			get { return drawn.Count < count; }
		}

		public T Next()
		{
			long step;
			do
				step = (long)(random.NextDouble() * count);
			while (!drawn.Add(step));
			return (T)Convert.ChangeType(Math.Round(min + step / scale, decimals), typeof(T), CultureInfo.InvariantCulture);
		}
	}
}

namespace Devart.SytaTor.DataGeneration.Extentions
{
	public static class CollectionExtentions
	{
		public static void Shuffle<T>(this IList<T> list, Random random)
		{
			for (int i = list.Count - 1; i > 0; i--)
			{
				int j = random.Next(i + 1);
				T item = list[i];
				list[i] = list[j];
				list[j] = item;
			}
		}
	}

	public static class DateTimeExtentions
	{
		public static DateTime SetTime(this DateTime value, int hour, int minute, int second, int millisecond)
		{
			return new DateTime(value.Year, value.Month, value.Day, hour, minute, second, millisecond, value.Kind);
		}

		public static DateTime SetSeconds(this DateTime value, int second)
		{
			return value.SetTime(value.Hour, value.Minute, second, value.Millisecond);
		}

		public static DateTime SetMilliseconds(this DateTime value, int millisecond)
		{
			return value.SetTime(value.Hour, value.Minute, value.Second, millisecond);
		}
	}

	public static class MathHelper
	{
		/// <summary>The largest value of a DECIMAL(precision, scale).</summary>
		public static decimal GetMaxDecimal(int precision, int scale)
		{
			return (decimal)Math.Pow(10, precision - scale) - 1m / (decimal)Math.Pow(10, scale);
		}

		/// <summary>The smallest value: the negated maximum when signed, else zero.</summary>
		public static decimal GetMinDecimal(bool isSigned, int precision, int scale)
		{
			return isSigned ? -GetMaxDecimal(precision, scale) : 0m;
		}
	}
}
