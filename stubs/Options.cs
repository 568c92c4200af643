// Stand-in for the host's generator options (Devart.SytaTor.DataGeneration.Options): the bases the module's
// options derive from, with the host's plain defaults and validation plumbing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Devart.Shell;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options.Intervals;
using Devart.SytaTor.DataGeneration.Validate;

namespace Devart.SytaTor.DataGeneration.Options.Intervals
{
	/// <summary>A range of values, both ends included.</summary>
	public class Interval
	{
		public Interval(object min, object max)
		{
			Min = min;
			Max = max;
		}

		public object Min { get; set; }
		public object Max { get; set; }
	}
}

namespace Devart.SytaTor.DataGeneration.Options
{
	public class WeightedListItem
	{
		public WeightedListItem() { }

		public WeightedListItem(object value, int weight)
		{
			Value = value;
			Weight = weight;
		}

		public object Value { get; set; }
		public int Weight { get; set; }
	}

	public interface INumericOptions
	{
		object MinimumValue { get; }
		object MaximumValue { get; }
	}

	[Serializable]
	public class GeneratorOptions : IGeneratorOptions
	{
		public GeneratorOptions() { }

		public GeneratorOptions(IIocContainer container, DgColumn column)
		{
			Container = container;
			Column = column;
			ColumnType = column == null ? null : column.DataType;
		}

		public GeneratorOptions(DgColumn column, DgSettings settings)
		{
			Column = column;
			ColumnType = column == null ? null : column.DataType;
		}

		[XmlIgnore]
		public IIocContainer Container { get; set; }
		[XmlIgnore]
		public DgColumn Column { get; private set; }
		[XmlIgnore]
		public DgColumnType ColumnType { get; private set; }
		public int RowsCountToGenerate { get; set; }

		public virtual void Assign(DgColumn column, DgSettings settings)
		{
			Column = column;
			ColumnType = column.DataType;
		}

		/// <summary>The host reports the first problem only; null means valid.</summary>
		protected virtual List<ValidationSummary> GetValidateSummaries()
		{
			return null;
		}

		public bool Validate(out ValidationSummary summary)
		{
			List<ValidationSummary> summaries = GetValidateSummaries();
			summary = summaries == null ? null : summaries.FirstOrDefault();
			return summary == null;
		}
	}

	/// <summary>Options common to generators with nulls, unique mode and a seeded distribution.</summary>
	[Serializable]
	public class CommonGeneratorOptions : GeneratorOptions, INullableOptions, IUniqueableOptions, IValueDistributionOptions
	{
		public CommonGeneratorOptions() { }
		public CommonGeneratorOptions(IIocContainer container, DgColumn column) : base(container, column) { }
		public CommonGeneratorOptions(DgColumn column, DgSettings settings) : base(column, settings) { }

		public bool AllowNulls { get; set; }
		public int NullProportion { get; set; }
		public bool Unique { get; set; }
		public bool IsAlwaysUnique { get; set; }
		public ValueDistributionMode ValueDistributionMode { get; set; }
		public int SeedValue { get; set; }
	}

	/// <summary>
	/// Minimum and maximum of a numeric column; until set, they follow the default range, which
	/// derived options may change in Assign.
	/// </summary>
	[Serializable]
	public abstract class NumericGeneratorOptions<T> : CommonGeneratorOptions, INumericOptions, IIncrementOptions where T : struct, IComparable<T>
	{
		private T? minValue;
		private T? maxValue;

		protected NumericGeneratorOptions(IIocContainer container, DgColumn column) : base(container, column) { }

		public abstract NumericalType NumericalType { get; }
		public abstract T DefaultMaxValue { get; }
		public abstract T DefaultMinValue { get; }
		public abstract T MinAllowedValue { get; }
		public abstract T MaxAllowedValue { get; }
		public virtual object MinIncrement { get { return 1; } }
		public object Increment { get; set; } = 1;

		public T MinValue
		{
			get { return minValue ?? DefaultMinValue; }
			set { minValue = value; }
		}

		public T MaxValue
		{
			get { return maxValue ?? DefaultMaxValue; }
			set { maxValue = value; }
		}

		object INumericOptions.MinimumValue { get { return MinValue; } }
		object INumericOptions.MaximumValue { get { return MaxValue; } }

		/// <summary>Generated numbers start at zero for an auto-increment or unsigned column.</summary>
		protected bool IsDefaultMinValueZero(DgColumn column)
		{
			return column != null && (column.IsAutoIncrement || Container.Resolve<IDgColumnTypeHelper>().IsUnsigned(column.DataType));
		}

		protected override List<ValidationSummary> GetValidateSummaries()
		{
			if (MinValue.CompareTo(MinAllowedValue) < 0)
				return new List<ValidationSummary> { new ValidationSummary(DataGeneratorSR.ValidationMinCannotBeLessThanMinAllowed) };
			if (MaxValue.CompareTo(MaxAllowedValue) > 0)
				return new List<ValidationSummary> { new ValidationSummary(DataGeneratorSR.ValidationMaxCannotBeMoreThanMaxAllowed) };
			if (MinValue.CompareTo(MaxValue) > 0)
				return new List<ValidationSummary> { new ValidationSummary(DataGeneratorSR.ValidationMinMustBeLessOrEqualToTheMax) };
			return null;
		}
	}

	[Serializable]
	public class IntegerGeneratorOptions : NumericGeneratorOptions<int>
	{
		public IntegerGeneratorOptions(IIocContainer container, DgColumn column) : base(container, column) { }
		public override NumericalType NumericalType { get { return NumericalType.Int; } }
		public override int DefaultMaxValue { get { return int.MaxValue; } }
		public override int DefaultMinValue { get { return int.MinValue; } }
		public override int MinAllowedValue { get { return int.MinValue; } }
		public override int MaxAllowedValue { get { return int.MaxValue; } }
	}

	[Serializable]
	public class SmallIntegerGeneratorOptions : NumericGeneratorOptions<short>
	{
		public SmallIntegerGeneratorOptions(IIocContainer container, DgColumn column) : base(container, column) { }
		public override NumericalType NumericalType { get { return NumericalType.SmallInt; } }
		public override short DefaultMaxValue { get { return short.MaxValue; } }
		public override short DefaultMinValue { get { return short.MinValue; } }
		public override short MinAllowedValue { get { return short.MinValue; } }
		public override short MaxAllowedValue { get { return short.MaxValue; } }
	}

	[Serializable]
	public class BigIntegerGeneratorOptions : NumericGeneratorOptions<long>
	{
		public BigIntegerGeneratorOptions(IIocContainer container, DgColumn column) : base(container, column) { }
		public override NumericalType NumericalType { get { return NumericalType.BigInt; } }
		public override long DefaultMaxValue { get { return long.MaxValue; } }
		public override long DefaultMinValue { get { return long.MinValue; } }
		public override long MinAllowedValue { get { return long.MinValue; } }
		public override long MaxAllowedValue { get { return long.MaxValue; } }
	}

	/// <summary>Options of the BOOL generator: the share of true values.</summary>
	[Serializable]
	public class BitGeneratorOptions : CommonGeneratorOptions
	{
		public BitGeneratorOptions(IIocContainer container, DgColumn column) : base(container, column) { }
		public double TrueProbability { get; set; } = 0.5;
	}

	[Serializable]
	public class DateGeneratorOptions : CommonGeneratorOptions, IIncrementOptions
	{
		private DateTime? minDate;
		private DateTime? maxDate;
		protected DateTime defaultMinValueDateTime = new DateTime(1970, 1, 1);
		protected DateTime defaultMaxValueDateTime = DateTime.Today;

		public DateGeneratorOptions(DgColumn column, DgSettings settings) : base(column, settings) { }

		public virtual object MinIncrement { get { return TimeSpan.FromDays(1); } }
		public virtual object MaxIncrement { get { return TimeSpan.FromDays(365); } }
		public object Increment { get; set; } = TimeSpan.FromDays(1);
		public DateTimeRangeType DateTimeRange { get; set; } = DateTimeRangeType.SpecifiedRange;
		public DateTime MinAllowedDate { get; set; } = DateTime.MinValue;
		public DateTime MaxAllowedDate { get; set; } = DateTime.MaxValue;

		public DateTime MinDate
		{
			get { return minDate ?? defaultMinValueDateTime; }
			set { minDate = value; }
		}

		public DateTime MaxDate
		{
			get { return maxDate ?? defaultMaxValueDateTime; }
			set { maxDate = value; }
		}
	}

	/// <summary>Text options: the longest text is capped by the column type.</summary>
	[Serializable]
	public class StringGeneratorOptions : CommonGeneratorOptions, IEmptyStringOptions
	{
		public StringGeneratorOptions() { }
		public StringGeneratorOptions(IIocContainer container, DgColumn column) : base(container, column) { }

		public int MinLength { get; set; } = 1;
		public int MaxLength { get; set; } = 20;
		public int MaxAllowedLength { get; private set; }
		public bool IsEmptyStringSupported { get { return true; } }
		public bool AllowEmptyStrings { get; set; }
		public int EmptyStringProportion { get; set; }

		protected virtual int GetMaxStringAllowedLenght(DgColumn column)
		{
			return column == null || column.DataType.Length <= 0 ? 8000 : column.DataType.Length;
		}

		public override void Assign(DgColumn column, DgSettings settings)
		{
			base.Assign(column, settings);
			MaxAllowedLength = GetMaxStringAllowedLenght(column);
			MaxLength = Math.Min(MaxLength, MaxAllowedLength);
			MinLength = Math.Min(MinLength, MaxLength);
		}

		protected override List<ValidationSummary> GetValidateSummaries()
		{
			if (MaxLength > MaxAllowedLength)
				return new List<ValidationSummary> { new ValidationSummary(string.Format(DataGeneratorSR.ValidationMaxLengthCannotBeMoreThan, MaxAllowedLength)) };
			if (MinLength > MaxLength)
				return new List<ValidationSummary> { new ValidationSummary(DataGeneratorSR.ValidationMinLengthMustBeLessOrEqualToTheMaxLength) };
			return null;
		}
	}

	[Serializable]
	public class LoremIpsumGeneratorOptions : StringGeneratorOptions
	{
		public LoremIpsumGeneratorOptions() { }
		public LoremIpsumGeneratorOptions(IIocContainer container, DgColumn column) : base(container, column) { }
	}

	[Serializable]
	public class ShuffledTextGeneratorOptions : StringGeneratorOptions
	{
		public ShuffledTextGeneratorOptions() { }
		public ShuffledTextGeneratorOptions(IIocContainer container, DgColumn column) : base(container, column) { }
	}

	[Serializable]
	public class VarbinaryMaxGeneratorOptions : CommonGeneratorOptions
	{
		public VarbinaryMaxGeneratorOptions(IIocContainer container, DgColumn column) : base(container, column) { }
		public int MinLength { get; set; } = 1;
		public int MaxLength { get; set; } = 16;
	}

	/// <summary>The constant the generator returns; without one, the type's default constant.</summary>
	[Serializable]
	public class ConstantGeneratorOptions : GeneratorOptions, INullableOptions
	{
		public ConstantGeneratorOptions() { }
		public ConstantGeneratorOptions(IIocContainer container, DgColumn column) : base(container, column) { }

		public bool AllowNulls { get; set; }
		public int NullProportion { get; set; }
		public object UserDefinedConstant { get; set; }

		protected virtual object GetDefaultUserDefinedConstant()
		{
			return string.Empty;
		}

		public override void Assign(DgColumn column, DgSettings settings)
		{
			base.Assign(column, settings);
			if (UserDefinedConstant == null)
				UserDefinedConstant = GetDefaultUserDefinedConstant();
		}
	}

	/// <summary>Files of a folder become the values of a binary or text column.</summary>
	[Serializable]
	public class FilesFolderGeneratorOptions : CommonGeneratorOptions
	{
		public FilesFolderGeneratorOptions() { }
		public FilesFolderGeneratorOptions(IIocContainer container, DgColumn column) : base(container, column) { }

		public string FolderPath { get; set; } = Environment.CurrentDirectory;
		public string SearchPattern { get; set; } = "*";
		public bool ColumnIsBinary { get; set; }
		public int ColumnLength { get; set; }

		public override void Assign(DgColumn column, DgSettings settings)
		{
			base.Assign(column, settings);
			ColumnLength = column.DataType.Length;
		}
	}

	/// <summary>The expression values follow; without one, the column type's default expression.</summary>
	[Serializable]
	public abstract class RegularExpressionGeneratorOptions : CommonGeneratorOptions
	{
		protected RegularExpressionGeneratorOptions() { }
		protected RegularExpressionGeneratorOptions(DgColumn column, DgSettings settings) : base(column, settings) { }

		public string Expression { get; set; }
		public int ColumnMaxSize { get; set; }

		protected abstract string GetDefaultExpression(DgColumnType dbColumnType);

		public override void Assign(DgColumn column, DgSettings settings)
		{
			base.Assign(column, settings);
			ColumnMaxSize = column.DataType.Length;
			if (Expression == null)
				Expression = GetDefaultExpression(column.DataType);
		}
	}

	[Serializable]
	public abstract class WeightedListGeneratorSingleValuesOptions : CommonGeneratorOptions, IWeightedListOptions
	{
		protected WeightedListGeneratorSingleValuesOptions() { }
		protected WeightedListGeneratorSingleValuesOptions(IIocContainer container) : base(container, null) { }
		protected WeightedListGeneratorSingleValuesOptions(DgColumn column, DgSettings settings) : base(column, settings) { }

		public List<WeightedListItem> Values { get; set; }

		protected abstract IEnumerable<WeightedListItem> GetWeightedListSingleValuesDefaults(DgColumnType dbColumnType);

		public override void Assign(DgColumn column, DgSettings settings)
		{
			base.Assign(column, settings);
			if (Values == null)
				Values = GetWeightedListSingleValuesDefaults(column.DataType).ToList();
		}
	}

	/// <summary>Groups chosen by weight, each a weighted list of its own.</summary>
	[Serializable]
	public abstract class WeightedListGeneratorNestedValuesOptions : CommonGeneratorOptions, IWeightedListOptions
	{
		protected WeightedListGeneratorNestedValuesOptions() { }
		protected WeightedListGeneratorNestedValuesOptions(DgColumn column, DgSettings settings) : base(column, settings) { }

		public List<WeightedListItem> Values { get; set; }

		protected abstract IEnumerable<WeightedListItem> GetWeightedListNestedValuesDefaults(DgColumnType columnType);

		public override void Assign(DgColumn column, DgSettings settings)
		{
			base.Assign(column, settings);
			if (Values == null)
				Values = GetWeightedListNestedValuesDefaults(column.DataType).ToList();
		}
	}

	/// <summary>Ranges (Interval values) chosen by weight.</summary>
	[Serializable]
	public abstract class WeightedListGeneratorRangeValuesOptions : CommonGeneratorOptions, IWeightedListOptions
	{
		protected WeightedListGeneratorRangeValuesOptions() { }
		protected WeightedListGeneratorRangeValuesOptions(DgColumn column, DgSettings settings) : base(column, settings) { }

		public List<WeightedListItem> Values { get; set; }

		protected abstract IEnumerable<WeightedListItem> GetWeightedListRangeValuesDefaults(DgColumnType columnType);

		public override void Assign(DgColumn column, DgSettings settings)
		{
			base.Assign(column, settings);
			if (Values == null)
				Values = GetWeightedListRangeValuesDefaults(column.DataType).ToList();
		}
	}

	/// <summary>Expressions chosen by weight.</summary>
	[Serializable]
	public abstract class WeightedListGeneratorRegexValuesOptions : CommonGeneratorOptions, IWeightedListOptions
	{
		protected WeightedListGeneratorRegexValuesOptions() { }
		protected WeightedListGeneratorRegexValuesOptions(DgColumn column, DgSettings settings) : base(column, settings) { }

		public List<WeightedListItem> Values { get; set; }
		public int ColumnMaxSize { get; set; }

		protected abstract IEnumerable<WeightedListItem> GetWeightedListRegexValuesDefaults(DgColumnType columnType);

		public override void Assign(DgColumn column, DgSettings settings)
		{
			base.Assign(column, settings);
			ColumnMaxSize = column.DataType.Length;
			if (Values == null)
				Values = GetWeightedListRegexValuesDefaults(column.DataType).ToList();
		}
	}

	/// <summary>The values a query returned; the generator picks among them.</summary>
	[Serializable]
	public class QueryValuesGeneratorOptions : CommonGeneratorOptions
	{
		public string Query { get; set; }
		public List<object> Values { get; set; } = new List<object>();
	}

	/// <summary>The values of a table's column; the generator picks among them.</summary>
	[Serializable]
	public class DatabaseTableValuesGeneratorOptions : CommonGeneratorOptions
	{
		public string TableName { get; set; }
		public string ColumnName { get; set; }
		public List<object> Values { get; set; } = new List<object>();
	}

	[Serializable]
	public class TextFileGeneratorOptions : CommonGeneratorOptions
	{
		public string FileName { get; set; }
	}

	[Serializable]
	public class ScriptGeneratorOptions : CommonGeneratorOptions
	{
		public string Script { get; set; }
	}
}
