/*
 * Does the host application's part for the tests. The constructor resets ServiceManager, takes the
 * MySQL provider's container, registers the module's services into it and attaches the Module.
 * Helpers build MySqlColumn objects, turn each into a DgColumn through a one-table conversion,
 * find a GeneratorInfo, create and initialize options, and generate rows. Every Host resets the
 * static ServiceManager, and the assembly attribute makes xUnit run the tests one at a time.
 */
using System.Collections.Generic;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.MySql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Does the host's part: loads the module and runs a column through its generator.</summary>
	internal class Host
	{
		public Host()
		{
			// Resetting first means a new Host doesn't see services registered by an earlier one.
			ServiceManager.Reset();
			Container = ServiceManager.GetContainer(Constants.MySqlProviderId);
			new IocModuleRegistration().Register((IIocContainerBuilder)Container);
			new Module().Attach();
		}

		public IIocContainer Container { get; }
		public IDgHelper Helper { get { return Container.Resolve<IDgHelper>(); } }
		public IDgRegistrator Registrator { get { return Container.Resolve<IDgRegistrator>(); } }

		/// <summary>
		/// values comes last as a params array, so callers can pass a named array or a single bare
		/// string. Columns default to nullable, signed and length 0.
		/// </summary>
		public static MySqlColumn Column(string name, string type, int? precision = null, int? scale = null, int length = 0, bool unsigned = false, bool nullable = true, params string[] values)
		{
			var columnType = new MySqlColumnType { Name = type, Precision = precision, Scale = scale, Length = length, IsUnsigned = unsigned };
			columnType.Values.AddRange(values);
			return new MySqlColumn { Name = name, DataType = columnType, Nullable = nullable };
		}

		public DgTable Table(params MySqlColumn[] columns)
		{
			var table = new MySqlTable { Name = "t", ConnectionSupport = new DataConnectionSupport() };
			table.Columns.AddRange(columns);
			return Helper.CreateTable(table);
		}

		/// <summary>
		/// With unique set, a unique index on just this column is added before conversion. The
		/// converted table's only column is returned.
		/// </summary>
		public DgColumn DgColumn(MySqlColumn column, bool unique = false)
		{
			var table = new MySqlTable { Name = "t", ConnectionSupport = new DataConnectionSupport() };
			table.Columns.Add(column);
			if (unique)
				table.Indexes.Add(new MySqlIndex { Unique = true, Columns = new DbColumnCollection { column } });
			return Helper.CreateTable(table).Columns[0];
		}

		/// <summary>
		/// Without a name the registrator's default for the column is used. Otherwise the
		/// registered generator's type name must match exactly once, since Single throws on none or
		/// several.
		/// </summary>
		public GeneratorInfo Info(DgColumn column, string generatorName = null)
		{
			return generatorName == null ? Registrator.GetGeneratorInfo(column) : Registrator.GetRegisteredGenerators(column.DataType).Single(g => g.GeneratorType.Name == generatorName);
		}

		public IGeneratorOptions Options(DgColumn column, GeneratorInfo info, DgSettings settings = null)
		{
			// Without settings, nulls are switched off, so generated rows have no nulls unless a
			// test passes its own settings.
			settings = settings ?? new DgSettings { AllowNulls = false };
			IGeneratorOptions options = Container.Resolve<IDgFactory>().CreateOptions(info, column, settings);
			// Initialization runs after creation and applies all general settings to the options.
			Helper.InitializeGeneratorOptions(options, column, settings, GeneralSettingsProperties.All);
			return options;
		}

		public T Options<T>(MySqlColumn column, string generatorName = null) where T : IGeneratorOptions
		{
			DgColumn dgColumn = DgColumn(column);
			return (T)Options(dgColumn, Info(dgColumn, generatorName));
		}

		public static List<object> Generate(IGenerator generator, int rows)
		{
			// Each row gets a new DgContext whose RowIndex runs from 0 to rows − 1.
			return Enumerable.Range(0, rows).Select(i => generator.Generate(new DgContext { RowIndex = i })).ToList();
		}

		/// <summary>Rows of the column's default (or named) generator, as the host produces them.</summary>
		public List<object> Rows(DgColumn column, int rows, string generatorName = null, DgSettings settings = null)
		{
			GeneratorInfo info = Info(column, generatorName);
			IGeneratorOptions options = Options(column, info, settings);
			return Generate(Container.Resolve<IDgFactory>().CreateGenerator(info, options), rows);
		}
	}
}
