/*
 * Checks how the module turns MySQL tables into the engine's DgTable, and what its column-type
 * helper and IDgHelper report. The Type helper sends each column type through the same one-column
 * table conversion that real columns go through. The tests cover column order, unique column sets,
 * triggers, collation and bool mapping, and per-type ranges, increments, preferred sizes and the
 * binary test. They also cover server names, counts of selected tables, database names and check
 * constraints.
 */
using System;
using System.Collections;
using System.Linq;
using Devart.SytaTor;
using Devart.SytaTor.Data;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.MySql;
using MySqlColumnHelpers;
using Xunit;

namespace Tests
{
	public class ModelTests
	{
		private readonly Host host = new Host();

		/// <summary>
		/// The helper is resolved from the container on each use instead of being stored.
		/// </summary>
		private IDgColumnTypeHelper Types { get { return host.Container.Resolve<IDgColumnTypeHelper>(); } }

		private DgColumnType Type(string name, int? precision = null, int? scale = null, bool unsigned = false)
		{
			return host.DgColumn(Host.Column("c", name, precision, scale, unsigned: unsigned)).DataType;
		}

		[Fact]
		public void TableOfSeveralColumnsBecomesTheEnginesTable()
		{
			// The table mixes a unique index on id, a non-unique index on code and a unique key on
			// a and b. Only the first and last should become unique column sets.
			MySqlColumn id = Host.Column("id", "INT", unsigned: true, nullable: false);
			MySqlColumn code = Host.Column("code", "VARCHAR", length: 20);
			code.Collation = "utf8mb4_bin";
			MySqlColumn flag = Host.Column("flag", "TINYINT", precision: 1);
			MySqlColumn color = Host.Column("color", "ENUM", values: new[] { "red", "green" });
			color.DefaultValue = "'red'";
			MySqlColumn a = Host.Column("a", "INT"), b = Host.Column("b", "INT");
			var table = new MySqlTable { Name = "t", ConnectionSupport = new DataConnectionSupport(), CanTruncate = true };
			table.Columns.AddRange(new[] { id, code, flag, color, a, b });
			table.Indexes.Add(new MySqlIndex { Unique = true, Columns = new DbColumnCollection { id } });
			table.Indexes.Add(new MySqlIndex { Unique = false, Columns = new DbColumnCollection { code } });
			table.Constraints.Add(new MySqlUniqueKey { Columns = new DbColumnCollection { a, b } });
			// Only the INSERT trigger should make HasInsertTriggers true; the UPDATE trigger is
			// not enough.
			table.Triggers = new ArrayList { new MySqlTrigger { Event = "UPDATE" }, new MySqlTrigger { Event = "INSERT" } };

			DgTable dgTable = host.Helper.CreateTable(table);

			Assert.Equal(new[] { "id", "code", "flag", "color", "a", "b" }, dgTable.Columns.Select(c => c.Name));
			// Each unique set is joined with commas, so the two-column key shows as "a,b" and the
			// non-unique index on code is absent.
			Assert.Equal(new[] { "id", "a,b" }, dgTable.UniqueColumns.Select(s => string.Join(",", s)));
			Assert.True(dgTable.Columns[0].IsUnique);
			Assert.True(dgTable.HasInsertTriggers && dgTable.CanTruncate && dgTable.IsSupported);
			Assert.Equal("utf8mb4", dgTable.Columns[1].Collation.Charset);
			Assert.Null(dgTable.Columns[2].Collation);
			// The TINYINT(1) column is expected to become BOOL and to have no collation.
			Assert.Equal("BOOL", dgTable.Columns[2].DataType.Name);
			Assert.Equal("VARCHAR(20)", Types.GetTypeString(dgTable.Columns[1].DataType));
			Assert.True(Types.IsUnsigned(dgTable.Columns[0].DataType));
			Assert.Equal(new[] { "red", "green" }, ((MySqlColumnTypeHelper)Types).GetEnumOrSetValues(dgTable.Columns[3].DataType));
			// The stored default is quoted, as 'red', and the helper is expected to give it back
			// without the quotes.
			Assert.Equal("red", Types.GetColumnDefaultValue(dgTable.Columns[3]));
		}

		/// <summary>
		/// Implements IDbTable without being a DbTable. CreateTable is expected to throw
		/// InvalidCastException for it.
		/// </summary>
		private class OtherTable : IDbTable
		{
			public string Name { get { return "o"; } }
			public ICollection Triggers { get { return null; } }
		}

		[Fact]
		public void TablesWithoutInsertTriggersOrOfAnotherKind()
		{
			// A plain DbTable whose only trigger fires on DELETE has no insert triggers and is not
			// supported. A MySqlTable with null Triggers must also give false instead of failing.
			var plain = new DbTable { Name = "p", ConnectionSupport = new DataConnectionSupport() };
			plain.Triggers = new ArrayList { new MySqlTrigger { Event = "DELETE" } };
			DgTable dgTable = host.Helper.CreateTable(plain);
			Assert.False(dgTable.HasInsertTriggers);
			Assert.False(dgTable.IsSupported);
			Assert.False(host.Helper.CreateTable(new MySqlTable { Name = "n", ConnectionSupport = new DataConnectionSupport(), Triggers = null }).HasInsertTriggers);
			Assert.Throws<InvalidCastException>(() => host.Helper.CreateTable(new OtherTable()));
		}

		/// <summary>
		/// The expected bounds are boxed with exact CLR types, and object equality fails across
		/// types. So unsigned INT must give uint 0, not int 0, and MEDIUMINT gives int in both
		/// cases.
		/// </summary>
		[Theory]
		[InlineData("INT", false, int.MinValue, int.MaxValue)]
		[InlineData("INT", true, 0u, uint.MaxValue)]
		[InlineData("SMALLINT", false, (short)-32768, (short)32767)]
		[InlineData("SMALLINT", true, (ushort)0, (ushort)65535)]
		[InlineData("TINYINT", false, (sbyte)-128, (sbyte)127)]
		[InlineData("TINYINT", true, (byte)0, (byte)255)]
		[InlineData("MEDIUMINT", false, -8388608, 8388607)]
		[InlineData("MEDIUMINT", true, 0, 16777215)]
		[InlineData("BIGINT", false, long.MinValue, long.MaxValue)]
		[InlineData("BIGINT", true, 0ul, ulong.MaxValue)]
		[InlineData("DOUBLE", false, 0d, 9999999999.99d)]
		[InlineData("FLOAT", false, 0f, 9999999f)]
		public void MinMaxValuesPerType(string type, bool unsigned, object min, object max)
		{
			Tuple<object, object> range = Types.GetMinMaxValues(Type(type, unsigned: unsigned));
			Assert.Equal(min, range.Item1);
			Assert.Equal(max, range.Item2);
		}

		[Fact]
		public void DecimalRangeAndIncrementsPerType()
		{
			// DECIMAL(5,2) runs 0 to 999.99, and NUMERIC(2,2) is expected to give −1 to 1.
			Assert.Equal(Tuple.Create<object, object>(0m, 999.99m), Types.GetMinMaxValues(Type("DECIMAL", 5, 2)));
			Assert.Equal(Tuple.Create<object, object>(-1m, 1m), Types.GetMinMaxValues(Type("NUMERIC", 2, 2)));
			// The increment is one unit in the last place: scale 2 gives 0.01 and scale 0 gives 1.
			// BIGINT gives int 1, DOUBLE 1e-05 and FLOAT 0.01f.
			Assert.Equal(0.01m, Types.GetIncrement(Type("DECIMAL", 5, 2)));
			Assert.Equal(1m, Types.GetIncrement(Type("DECIMAL", 5, 0)));
			Assert.Equal(1, Types.GetIncrement(Type("BIGINT")));
			Assert.Equal(1.0E-05, Types.GetIncrement(Type("DOUBLE")));
			Assert.Equal(0.01f, Types.GetIncrement(Type("FLOAT")));
		}

		[Fact]
		public void TypesWithoutValuesRangeOrStepAreRefused()
		{
			// Only ENUM and SET have members. INT must throw, while a lower-case "set" type is
			// still read.
			Assert.Throws<InvalidOperationException>(() => ((MySqlColumnTypeHelper)Types).GetEnumOrSetValues(Type("INT")));
			Assert.Equal(new[] { "a" }, ((MySqlColumnTypeHelper)Types).GetEnumOrSetValues(host.DgColumn(Host.Column("s", "set", values: "a")).DataType));
			// Types without a range or a step throw a plain Exception whose message names the
			// type.
			Assert.Equal("not implemented min/max values for type VARCHAR", Assert.Throws<Exception>(() => Types.GetMinMaxValues(Type("VARCHAR"))).Message);
			Assert.Equal("not implemented increment for type DATE", Assert.Throws<Exception>(() => Types.GetIncrement(Type("DATE"))).Message);
		}

		/// <summary>
		/// VARCHAR and BLOB keep their length. TEXT and DATE give −1, and INT gives 10 even with
		/// length 0.
		/// </summary>
		[Theory]
		[InlineData("VARCHAR", 20, 20)]
		[InlineData("BLOB", 65535, 65535)]
		[InlineData("TEXT", 65535, -1)]
		[InlineData("INT", 0, 10)]
		[InlineData("DATE", 0, -1)]
		public void PreferredMaxSize(string type, int length, int expected)
		{
			Assert.Equal(expected, Types.GetPreferredMaxSize(host.DgColumn(Host.Column("c", type, length: length)).DataType));
		}

		/// <summary>
		/// A type counts as binary when it is binary itself, or when it is text in a binary column.
		/// So the first and third cases are true, TEXT in a non-binary column is false, and a
		/// non-binary BLOB type in a binary column is false.
		/// </summary>
		[Theory]
		[InlineData(false, true, true, true)]
		[InlineData(false, true, false, false)]
		[InlineData(true, false, false, true)]
		[InlineData(false, false, true, false)]
		public void BinaryTypeOrTextOfABinaryColumn(bool binaryType, bool text, bool binaryColumn, bool expected)
		{
			MySqlColumn column = Host.Column("c", text ? "TEXT" : "BLOB");
			column.DataType.IsBinary = binaryType;
			column.DataType.IsText = text;
			column.IsBinary = binaryColumn;
			Assert.Equal(expected, Types.IsBinary(host.DgColumn(column).DataType));
		}

		/// <summary>
		/// Only the host is returned, whether the key is Server or Host, and the port is dropped.
		/// </summary>
		[Theory]
		[InlineData("Server=db1;Port=3307", "db1")]
		[InlineData("Host=db2", "db2")]
		public void ServerNameIsTheHostOnly(string connectionString, string expected)
		{
			Assert.Equal(expected, host.Helper.GetServerName(connectionString));
		}

		/// <summary>
		/// One table takes the singular "table", any other count the plural.
		/// </summary>
		[Theory]
		[InlineData(1, "1 table to populate")]
		[InlineData(3, "3 tables to populate")]
		public void SelectedObjectsText(int count, string expected)
		{
			Assert.Equal(expected, host.Helper.GetSelectedObjectsText(Enumerable.Range(0, count).Select(i => new DgTable("t" + i, "t" + i))));
		}

		/// <summary>
		/// Without a Databases property the connection's DatabaseNames come back in their stored
		/// order. Once the property is set, its names and the system list are merged and sorted. A
		/// null connection gives an empty list.
		/// </summary>
		[Fact]
		public void DatabaseNamesFromThePropertySortedOrFromTheConnection()
		{
			var connection = new DataConnectionSupport();
			connection.DatabaseNames.AddRange(new[] { "shop", "crm" });
			Assert.Equal(new[] { "shop", "crm" }, host.Helper.GetDatabaseNames(connection, true).Cast<string>());
			var system = new DbObjectExtendedCollection(new object[] { new MySqlDatabase("mysql") });
			connection.Properties["Databases"] = new DbObjectExtendedCollection(new object[] { new MySqlDatabase("zoo"), new MySqlDatabase("app") }, system);
			Assert.Equal(new[] { "app", "mysql", "zoo" }, host.Helper.GetDatabaseNames(connection, true).Cast<string>());
			Assert.Empty(host.Helper.GetDatabaseNames(null, true));
		}

		/// <summary>
		/// Constraints are matched by column name ignoring case, so PRICE finds Price. A constraint
		/// with no columns never matches.
		/// </summary>
		[Fact]
		public void CheckConstraintsByColumnNameIgnoringCase()
		{
			var price = new DbCheckConstraint { Name = "price_ck", Columns = new DbColumnCollection { new DbColumn { Name = "Price" } } };
			var other = new DbCheckConstraint { Name = "qty_ck", Columns = new DbColumnCollection { new DbColumn { Name = "qty" } } };
			var none = new DbCheckConstraint { Name = "t_ck" };
			Assert.Equal(new[] { price }, host.Helper.GetCheckConstraints("PRICE", new[] { price, other, none }));
			Assert.EndsWith("DataGenerators", host.Helper.GetCustomGeneratorsDirectory());
		}
	}
}
