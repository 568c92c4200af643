/*
 * Adapts MySQL schema objects to the data generator's model and answers the generator's
 * MySQL-specific questions. CreateTable converts each column through CreateColumn, collects the
 * column sets of unique indexes and unique keys, checks for insert triggers, and marks the table
 * as supported only when it is a MySqlTable. Collation lookups share one CompareHelper, which is
 * resolved on first use and then cached. Other members set generator options from the user's
 * settings, list database names, read the host from a connection string and filter check
 * constraints by column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Devart;
using Devart.Data.MySql;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.MySql;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.SytaTor.Interfaces;
using Devart.SytaTor.Data;
using Devart.Shell.Common.OptionGroup;
using SR=Devart.SytaTor.DataGeneratorSR;

namespace MySqlDataGeneration
{
	class MySqlDataGenHelper : IDgHelper
	{
		private IIocContainer container;
		private CompareHelper helper;
		/// <summary>
		/// Generator registry, cast to its concrete MySQL type in the constructor. If the container
		/// holds a different IDgRegistrator, that cast throws.
		/// </summary>
		private MySqlDataGeneratorRegistrator registrator;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MySqlDataGenHelper(IIocContainer container)
		{
			Guard.ArgumentNotNull(container, "container");
			this.container = container;
			this.registrator = (MySqlDataGeneratorRegistrator)Devart.Shell.IocContainerExtentions.Resolve<IDgRegistrator>(container);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DgTable CreateTable(IDbTable table)
		{
			Guard.ArgumentNotNull(table, "table");
			DbTable dbTable = (DbTable)table;
			var objectManager = dbTable.ConnectionSupport.DbObjectManager;
			List<DgColumn> columnList = new List<DgColumn>();
			DgTable dgTable = new DgTable(table.Name, table.Name);
			for (int index = 0; index < dbTable.Columns.Count; index++)
			{
				DbColumn c = dbTable.Columns[index];
				columnList.Add(this.CreateColumn(dgTable, (IDbColumn)c));
			}
			// Each unique index and each unique key adds its column collection, and Union drops
			// repeated collections. The result marks column sets whose generated values must not
			// repeat.
			IDbColumnCollection[] uniqueColumnsCollection = System.Linq.Enumerable.ToArray<IDbColumnCollection>(Enumerable.Union<IDbColumnCollection>
                 (Enumerable.Select<MySqlIndex, IDbColumnCollection>(Enumerable.Where<MySqlIndex>(Enumerable.OfType<MySqlIndex>(dbTable.Indexes), p => p.Unique), p => p.Columns),
                  Enumerable.Select<MySqlUniqueKey, IDbColumnCollection>(Enumerable.Where<MySqlUniqueKey>(Enumerable.OfType<MySqlUniqueKey>(dbTable.Constraints), p => p.Unique), p => p.Columns)));
			// The flag from CheckTriggers is true only when some trigger fires on INSERT, because
			// such triggers run while generated rows are written.
			dgTable.Initialize(columnList, CheckTriggers(dbTable), uniqueColumnsCollection);
			dgTable.CanTruncate = dbTable.CanTruncate;
			dgTable.IsSupported = this.IsTableSupported(dbTable);
			return dgTable;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DgColumn CreateColumn(DgTable parent, IDbColumn column)
		{
			DbColumn dbColumn = (DbColumn)column;
			CollationInfo collationInfo = null;
			if (!String.IsNullOrEmpty(dbColumn.Collation))
				collationInfo = this.GetCollationInfo(dbColumn.Collation);

			// The column is marked as having generators when the registry knows its data type. The
			// string flag comes from IsStringDataType, which reports false for every type, and the
			// two other flags are always false.
			DgColumn dgColumn = new DgColumn(parent, dbColumn, this.registrator.HasRegisteredGenerators(new DgColumnType(dbColumn.DataType)), new bool?(this.IsStringDataType(dbColumn.DataType)), new bool?(false), new bool?(false), collationInfo);
			// GetBasicType may rename the type to BOOL itself and then returns an empty string, so
			// the check below leaves the name alone.
			string basicType = this.GetBasicType(dgColumn.DataType);
			if (!String.IsNullOrEmpty(basicType))
				dgColumn.DataType.Name = basicType;

			return dgColumn;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetCustomGeneratorsDirectory()
		{
			return RegUtils.GetDirectoryFromRegistry(String.Empty, "DataGenerators", false);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void InitializeGeneratorOptions(IGeneratorOptions options, DgColumn column, DgSettings settings, GeneralSettingsProperties applyGenSettings)
		{
			Guard.ArgumentNotNull(options, "options");
			Guard.ArgumentNotNull(column, "column");
			Guard.ArgumentNotNull(settings, "settings");

			INullableOptions nullableOpt = options as INullableOptions;
			// Each block runs only when the options object implements the matching interface and
			// the flag is set in applyGenSettings. For example, passing only AllowNulls applies
			// only the nulls block.
			if (nullableOpt != null && (applyGenSettings & GeneralSettingsProperties.AllowNulls) != 0)
			{
				// A NOT NULL column always gets AllowNulls false, whatever the settings say.
				if (column.Nullable)
				{
					nullableOpt.AllowNulls = settings.AllowNulls;
					nullableOpt.NullProportion = settings.IncludeNullsPercent;
				}
				else
					nullableOpt.AllowNulls = false;
			}
			IEmptyStringOptions emptyStrOpt = options as IEmptyStringOptions;
			if (emptyStrOpt != null && (applyGenSettings & GeneralSettingsProperties.AllowEmptyStrings) != 0)
			{
				emptyStrOpt.AllowEmptyStrings = settings.AllowEmptyString;
				emptyStrOpt.EmptyStringProportion = settings.IncludeEmptyStringPercent;
			}
			IUniqueableOptions uniqueOpt = options as IUniqueableOptions;
			if (uniqueOpt != null && (applyGenSettings & GeneralSettingsProperties.UniqueValues) != 0)
			{
				// A column that is already unique in the schema forces unique values, and the user
				// setting cannot turn this off.
				if (column.IsUnique)
					uniqueOpt.Unique = true;
				else
					uniqueOpt.Unique = settings.GenerateUniqueValues;
			}
			IValueDistributionOptions valDistrOpt = options as IValueDistributionOptions;
			if (valDistrOpt != null && (applyGenSettings & GeneralSettingsProperties.ValueDistributionMode) != 0)
			{
				// Incremental mode needs IIncrementOptions. Generators without it fall back to
				// random values instead of getting a mode they cannot honour.
				if (settings.ValueDistributionMode == ValueDistributionMode.GenerateIncremental && !(options is IIncrementOptions))
					valDistrOpt.ValueDistributionMode = ValueDistributionMode.GenerateRandom;
				else
					valDistrOpt.ValueDistributionMode = settings.ValueDistributionMode;
				// A seed of zero counts as unset, so any seed already chosen is kept and only zero
				// is replaced with the column's default seed.
				if (valDistrOpt.SeedValue == 0)
					valDistrOpt.SeedValue = column.DefaultSeed;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetServerName(string connectionString)
		{
			MySqlConnectionStringBuilder connectionStringBuilder = new MySqlConnectionStringBuilder(connectionString);
			return connectionStringBuilder.Host;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetSelectedObjectsText(IEnumerable<DgTable> selectedTables)
		{
			// The singular text is used only when exactly one table is selected, so zero tables
			// and many tables both use the plural form. The sequence is counted twice.
			return string.Format(CultureInfo.InvariantCulture, Enumerable.Count<DgTable>(selectedTables) == 1 ? SR.TableToPopulate : SR.TablesToPopulate, new object[1] { Enumerable.Count<DgTable>(selectedTables) });
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ICollection GetDatabaseNames(IDataConnectionSupport connectionSupport, bool checkAccess)
		{
			List<string> list = new List<string>();
			// A null connection gives an empty list instead of an exception.
			if (connectionSupport != null)
			{
				DbObjectExtendedCollection objectExtendedCollection = connectionSupport.GetProperty("Databases") as DbObjectExtendedCollection;
				if (objectExtendedCollection == null)
				{
					// This is the fallback when the connection exposes no "Databases" collection;
					// the connection's own name list is then used.
					list.AddRange((IEnumerable<string>)connectionSupport.GetDatabaseNames(checkAccess));
				}
				else
				{
					// The children are filled before they are read, first in the top collection
					// and then in its first sub-collection. The names from both are merged and
					// sorted.
					objectExtendedCollection.CreateChildren(new ArrayList(), null, true, SchemaType.Created, null);
					foreach (MySqlDatabase mySqlDatabase in (CollectionBase)objectExtendedCollection)
						list.Add(mySqlDatabase.Name);
					IDbObjectCollection dbObjectCollection = objectExtendedCollection.SubCollections[0];
					dbObjectCollection.CreateChildren(new ArrayList(), null, true, SchemaType.Created, null);
					foreach (MySqlDatabase mySqlDatabase in (IEnumerable)dbObjectCollection)
						list.Add(mySqlDatabase.Name);
					list.Sort();
				}
			}
			return list;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void InitializeSynchronizationOptions(IDataConnectionSupport connectionSupport, DgDataSynchronizationOptions options, IOptionGroup optionGroup)
		{
			// If the server does not report bulk insert support, the BulkInsert option is turned
			// off; otherwise the option keeps its current value.
			if (!connectionSupport.ServerInformation.IsPropertySupported("SupportsBulkInsert"))
				options.SetValue("BulkInsert", (object)false);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool HasNotNullCheckConstraint(string columnName, IEnumerable<DbCheckConstraint> constraints)
		{
			// Always false, so no column is treated as NOT NULL because of a check constraint.
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DbCheckConstraint[] GetCheckConstraints(string columnName, IEnumerable<DbCheckConstraint> constraints)
		{
			// A constraint is kept when any of its columns has a ValidName equal to columnName,
			// ignoring case. For example, "Price" matches a constraint on "PRICE". Constraints
			// with null Columns are skipped.
			return Enumerable.ToArray<DbCheckConstraint>(Enumerable.Where<DbCheckConstraint>(constraints, (constraint => constraint.Columns != null && Enumerable.Any<DbColumn>(Enumerable.Cast<DbColumn>(constraint.Columns).ToList<DbColumn>(), c => String.Equals(c.ValidName, columnName, StringComparison.OrdinalIgnoreCase)))));
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string GetBasicType(DgColumnType dgColumnType)
		{
			// TINYINT with precision 1 or length 1 is renamed to BOOL in place on the column type,
			// so boolean generators can be chosen for it.
			if (dgColumnType.Name == "TINYINT"
				&& (dgColumnType.Precision == 1 || dgColumnType.Length == 1))
				dgColumnType.Name = "BOOL";
			return string.Empty;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool CheckTriggers(IDbTable table)
		{
			Guard.ArgumentNotNull(table, "table");
			// A null or empty trigger list means nothing can fire on insert.
			if (table.Triggers == null || table.Triggers.Count == 0)
				return false;
			foreach (MySqlTrigger mySqlTrigger in (IEnumerable)table.Triggers)
			{
				// The match is case-sensitive. An event of "INSERT" matches, but "insert" does
				// not.
				if (mySqlTrigger.Event != null && mySqlTrigger.Event.Contains("INSERT"))
					return true;
			}
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool IsStringDataType(IDbColumnType columnType)
		{
			return false;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private CollationInfo GetCollationInfo(string name)
		{
			// The helper comes from the comparison service's own container, not from this class's
			// container, and the first result is kept for later calls.
			if (this.helper == null)
			{
				IIocContainer iocContainer = Devart.Shell.IocContainerExtentions.Resolve<IComparisonService>(this.container).Container;
				this.helper = Devart.Shell.IocContainerExtentions.Resolve<CompareHelper>(iocContainer);
			}
			return this.helper.FindCollationInfo(name);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool IsTableSupported(DbTable dbTable)
		{
			// Only MySqlTable instances count as supported; other DbTable subclasses are marked
			// unsupported.
			return dbTable is MySqlTable;
		}
	}
}
