// Stand-in for the host's data generation engine (Devart.SytaTor.DataGeneration): module base, column and
// table model, settings, interfaces the module implements or calls, and the generator attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Validate;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.DataGeneration
{
	public static class Constants
	{
		public const string MySqlProviderId = "MySql";
	}

	/// <summary>Base of a provider module: attaches to the provider and makes its option groups.</summary>
	public abstract class DgModule
	{
		protected DgModule(object provider)
		{
			Provider = provider;
		}

		public object Provider { get; }

		public virtual void Attach()
		{
			ServiceManager.GetContainer(Provider);
		}

		public virtual IOptionGroup CreateOptionGroup(string id)
		{
			return null;
		}
	}

	public class CollationInfo
	{
		public CollationInfo(string name, string charset)
		{
			Name = name;
			Charset = charset;
		}

		public string Name { get; }
		public string Charset { get; }
	}

	/// <summary>A column type as the generators see it; the native schema type is kept alongside.</summary>
	public class DgColumnType
	{
		public DgColumnType(IDbColumnType nativeType)
		{
			NativeType = nativeType;
			var type = nativeType as DbColumnType;
			if (type != null)
			{
				Name = type.Name == null ? null : type.Name.ToUpperInvariant();
				Length = type.Length;
				Precision = type.Precision;
				Scale = type.Scale;
			}
		}

		public string Name { get; set; }
		public int Length { get; set; }
		public int? Precision { get; set; }
		public int? Scale { get; set; }
		public object NativeType { get; }
	}

	public class DgColumn
	{
		public DgColumn(DgTable parent, DbColumn column, bool hasRegisteredGenerators, bool? isString, bool? isComputed, bool? isIdentity, CollationInfo collation)
		{
			Table = parent;
			Name = column.Name;
			DataType = new DgColumnType(column.DataType);
			Nullable = column.Nullable;
			IsAutoIncrement = column.IsAutoIncrement;
			DefaultValue = column.DefaultValue;
			HasRegisteredGenerators = hasRegisteredGenerators;
			Collation = collation;
		}

		public DgTable Table { get; }
		public string Name { get; }
		public DgColumnType DataType { get; }
		public bool Nullable { get; }
		public bool IsAutoIncrement { get; }
		public string DefaultValue { get; }
		public bool HasRegisteredGenerators { get; }
		public CollationInfo Collation { get; }

		/// <summary>True when a unique set of the table holds this column alone.</summary>
		public bool IsUnique
		{
			get
			{
				return Table != null && Table.UniqueColumns.Any(set => set.Count == 1 && string.Equals(set[0], Name, StringComparison.OrdinalIgnoreCase));
			}
		}

		/// <summary>A seed that stays the same for a column name from run to run.</summary>
		public int DefaultSeed
		{
			get
			{
				int seed = 17;
				foreach (char c in Name)
					seed = unchecked(seed * 31 + c);
				return seed == 0 ? 1 : seed;
			}
		}
	}

	public class DgTable
	{
		private readonly List<DgColumn> columns = new List<DgColumn>();
		private readonly List<IList<string>> uniqueColumns = new List<IList<string>>();

		public DgTable(string name, string validName)
		{
			Name = name;
			ValidName = validName;
		}

		public string Name { get; }
		public string ValidName { get; }
		public IList<DgColumn> Columns { get { return columns; } }
		public bool HasInsertTriggers { get; private set; }
		public IList<IList<string>> UniqueColumns { get { return uniqueColumns; } }
		public bool CanTruncate { get; set; }
		public bool IsSupported { get; set; }

		public void Initialize(IEnumerable<DgColumn> tableColumns, bool hasInsertTriggers, IEnumerable<IDbColumnCollection> uniqueColumnSets)
		{
			columns.Clear();
			columns.AddRange(tableColumns);
			HasInsertTriggers = hasInsertTriggers;
			uniqueColumns.Clear();
			foreach (IDbColumnCollection set in uniqueColumnSets)
				uniqueColumns.Add(set.Cast<IDbColumn>().Select(c => c.Name).ToList());
		}
	}

	/// <summary>The population settings a user picks for a table or column.</summary>
	public class DgSettings
	{
		public bool AllowNulls { get; set; } = true;
		public int IncludeNullsPercent { get; set; } = 10;
		public bool AllowEmptyString { get; set; }
		public int IncludeEmptyStringPercent { get; set; }
		public bool GenerateUniqueValues { get; set; }
		public ValueDistributionMode ValueDistributionMode { get; set; } = ValueDistributionMode.GenerateRandom;
		public int RowsCount { get; set; } = 1000;
	}

	public sealed class DgDatabaseName
	{
		private readonly string name;

		public DgDatabaseName(string name)
		{
			this.name = name;
		}

		public static explicit operator string(DgDatabaseName databaseName)
		{
			return databaseName.name;
		}
	}

	public interface IDataConnection
	{
		string Name { get; }
	}

	/// <summary>The generation context handed to each generator call.</summary>
	public class DgContext : IDgContext
	{
		public int RowIndex { get; set; }
	}

	/// <summary>
	/// Builds a generator's options through the container, so a module registration under a host options
	/// type wins, then assigns them to the column; builds the generator for them.
	/// </summary>
	public class DgFactory : IDgFactory
	{
		private readonly IIocContainer container;

		public DgFactory(IIocContainer container)
		{
			this.container = container;
		}

		public IGeneratorOptions CreateOptions(GeneratorInfo info, DgColumn column, DgSettings settings)
		{
			var options = (IGeneratorOptions)container.Resolve(info.OptionsType, column, settings);
			if (options.Container == null)
				options.Container = container;
			options.RowsCountToGenerate = settings.RowsCount;
			options.Assign(column, settings);
			return options;
		}

		public IGenerator CreateGenerator(GeneratorInfo info, IGeneratorOptions options)
		{
			return (IGenerator)Activator.CreateInstance(info.GeneratorType, options);
		}
	}

	/// <summary>The options group for populating a table; options are its public properties.</summary>
	public abstract class DgDataSynchronizationOptions : Devart.Shell.Common.OptionGroup.OptionGroupBase
	{
		public SynchronizeType SynchronizeType { get; set; }
		public bool OpenScriptInEditor { get; set; }
		public string SynchronizationFileName { get; set; }
		public string SynchronizationEditorFileName { get; set; }
	}

	public class CacheDataSource
	{
		protected virtual bool IsProviderSpecificType(Type type)
		{
			return false;
		}

		/// <summary>Values of a provider type are kept as text in the cache; others as they are.</summary>
		public object ToCacheValue(object value)
		{
			return value != null && IsProviderSpecificType(value.GetType()) ? value.ToString() : value;
		}
	}

	public interface IRowIndicesCache
	{
		IList<int> Indices { get; }
	}

	public class RowIndicesCache : IRowIndicesCache
	{
		public IList<int> Indices { get; } = new List<int>();
	}

	/// <summary>The host's wizards; the stand-in holds what the container hands them.</summary>
	public class PropertiesWizard
	{
		public PropertiesWizard(IIocContainer container)
		{
			Container = container;
		}

		public IIocContainer Container { get; }
	}

	public class DataPopulationWizard
	{
		public DataPopulationWizard(IIocContainer container)
		{
			Container = container;
		}

		public IIocContainer Container { get; }
	}

	public class BasePreviewValueConverter : IDgPreviewValueConverter
	{
		public virtual string Convert(object value)
		{
			if (value == null || value is DBNull)
				return "NULL";
			var bytes = value as byte[];
			if (bytes != null)
				return "0x" + BitConverter.ToString(bytes).Replace("-", string.Empty);
			if (value is DateTime)
				return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
			return System.Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}

namespace Devart.SytaTor.DataGeneration.Exceptions
{
	public class DgCollisionException : Exception
	{
		public DgCollisionException() : base("The generator cannot produce more unique values.") { }
	}
}

namespace Devart.SytaTor.DataGeneration.Enums
{
	public enum ValueDistributionMode
	{
		GenerateRandom,
		GenerateIncremental
	}

	[Flags]
	public enum GeneralSettingsProperties
	{
		None = 0,
		AllowNulls = 1,
		AllowEmptyStrings = 2,
		UniqueValues = 4,
		ValueDistributionMode = 8,
		All = AllowNulls | AllowEmptyStrings | UniqueValues | ValueDistributionMode
	}

	public enum NumericalType
	{
		TinyInt,
		SmallInt,
		Int,
		BigInt,
		CustomValue
	}

	public enum DateTimeRangeType
	{
		SpecifiedRange,
		Offset
	}

	public enum TimePrecision
	{
		Seconds,
		Milliseconds
	}
}

namespace Devart.SytaTor.DataGeneration.Validate
{
	public class ValidationSummary
	{
		public ValidationSummary(string message)
		{
			Message = message;
		}

		public string Message { get; }

		public override string ToString()
		{
			return Message;
		}
	}
}

namespace Devart.SytaTor.DataGeneration.Interfaces
{
	using Devart.SytaTor.DataGeneration.Generators;

	public interface IDgContext
	{
		int RowIndex { get; }
	}

	public interface IGenerator
	{
		object Generate(IDgContext context);
	}

	public interface IGeneratorOptions
	{
		IIocContainer Container { get; set; }
		int RowsCountToGenerate { get; set; }
		void Assign(DgColumn column, DgSettings settings);
		bool Validate(out ValidationSummary summary);
	}

	public interface INullableOptions
	{
		bool AllowNulls { get; set; }
		int NullProportion { get; set; }
	}

	public interface IEmptyStringOptions
	{
		bool IsEmptyStringSupported { get; }
		bool AllowEmptyStrings { get; set; }
		int EmptyStringProportion { get; set; }
	}

	public interface IUniqueableOptions
	{
		bool Unique { get; set; }
		bool IsAlwaysUnique { get; set; }
	}

	public interface IValueDistributionOptions
	{
		ValueDistributionMode ValueDistributionMode { get; set; }
		int SeedValue { get; set; }
	}

	public interface IIncrementOptions
	{
		object Increment { get; set; }
	}

	public interface IWeightedListOptions
	{
		List<Devart.SytaTor.DataGeneration.Options.WeightedListItem> Values { get; set; }
	}

	public interface ITimeOptions
	{
		TimeSpan MinTime { get; set; }
		TimeSpan MaxTime { get; set; }
		bool IsRandomizeTime { get; set; }
		TimePrecision TimePrecision { get; }
	}

	public interface IDgRegistrator
	{
		void Register(System.Reflection.Assembly assembly);
		void Register(string directory);
		bool HasRegisteredGenerators(DgColumnType dataType);
		IEnumerable<GeneratorInfo> GetRegisteredGenerators(DgColumnType dataType);
		GeneratorInfo GetGeneratorInfo(DgColumn column);
	}

	public interface IDgFactory
	{
		IGeneratorOptions CreateOptions(GeneratorInfo info, DgColumn column, DgSettings settings);
		IGenerator CreateGenerator(GeneratorInfo info, IGeneratorOptions options);
	}

	public interface IDgDataAlgebra
	{
	}

	public interface IDgColumnTypeHelper
	{
		string GetTypeString(DgColumnType c);
		int GetPreferredMaxSize(DgColumnType c);
		bool IsEmptyStringSupported(DgColumnType c);
		bool IsInteger(DgColumnType c);
		bool IsFloat(DgColumnType c);
		bool IsNumeric(DgColumnType c);
		bool IsDateTimeOffset(DgColumnType c);
		bool IsDateTime(DgColumnType c);
		bool IsString(DgColumnType c);
		bool IsText(DgColumnType c);
		bool IsBinary(DgColumnType c);
		bool IsBlob(DgColumnType c);
		bool IsTimeSpan(DgColumnType c);
		bool IsComplexDataType(DgColumnType c);
		bool IsXml(DgColumnType c);
		bool IsUnsigned(DgColumnType c);
		string GetColumnDefaultValue(DgColumn c);
		Tuple<object, object> GetMinMaxValues(DgColumnType c);
		object GetIncrement(DgColumnType c);
		int GetPrecision(DgColumnType c);
		bool IsLogical(DgColumnType c);
		IDgDataAlgebra GetDataAlgebra(DgColumnType c);
	}

	public interface IDgHelper
	{
		DgTable CreateTable(IDbTable table);
		DgColumn CreateColumn(DgTable parent, IDbColumn column);
		string GetCustomGeneratorsDirectory();
		void InitializeGeneratorOptions(IGeneratorOptions options, DgColumn column, DgSettings settings, GeneralSettingsProperties applyGenSettings);
		string GetServerName(string connectionString);
		string GetSelectedObjectsText(IEnumerable<DgTable> selectedTables);
		ICollection GetDatabaseNames(IDataConnectionSupport connectionSupport, bool checkAccess);
		void InitializeSynchronizationOptions(IDataConnectionSupport connectionSupport, DgDataSynchronizationOptions options, IOptionGroup optionGroup);
		bool HasNotNullCheckConstraint(string columnName, IEnumerable<DbCheckConstraint> constraints);
		DbCheckConstraint[] GetCheckConstraints(string columnName, IEnumerable<DbCheckConstraint> constraints);
	}

	public interface IDgUiHelper
	{
		string GetDestinationServerName(IDataConnection c);
		string DatabaseNameToString(DgDatabaseName c);
		Bitmap DataGeneratorImage { get; }
		Bitmap DataGeneratorWizard { get; }
		Bitmap DataPopulationWizard { get; }
		string TooltipProviderDatabase { get; }
		string OptionsPageDescription { get; }
		string DescribeDatabaseText { get; }
		string ArrowButtonHint { get; }
		string SqlQueryWelcomeMessage { get; }
		bool IsEmptyStringSupported { get; }
	}

	public interface IDgDatabaseValueConverter
	{
		object ToDatabaseValue(object value, DgColumnType columnType);
	}

	public interface IDgPreviewValueConverter
	{
		string Convert(object value);
	}
}

namespace Devart.SytaTor.DataGeneration.Preview
{
	/// <summary>Turns a generated value into the text the preview grid shows.</summary>
	public interface IDgPreviewFormatter
	{
		string Format(object value);
	}
}
