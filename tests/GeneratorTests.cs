/*
 * Drives the MySQL data-generation module end to end through the Host helper. Most tests build a
 * MySqlColumn, wrap it in a one-column table to get a DgColumn, and look up a GeneratorInfo
 * through the registrator. They then create options with the IDgFactory and initialize them with
 * the helper, and generate rows whose RowIndex counts from zero. The assertions cover the default
 * generator for each type, options taken from DgSettings, numeric and date ranges, unique columns
 * that run out of values, enum and set item lists, the enum view model and date validation
 * messages. xUnit creates a new class instance for each test, so each test gets its own Host and a
 * freshly reset container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Exceptions;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Generators;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Validate;
using Devart.SytaTor.DbObjects.MySql;
using MySqlEnumOptionsViews;
using Xunit;

namespace Tests
{
	public class GeneratorTests
	{
		/// <summary>
		/// Building the Host here resets the service container and attaches the module again, once
		/// for every test method.
		/// </summary>
		private readonly Host host = new Host();

		[Fact]
		public void ColumnGetsTheRegistratorsGeneratorAndTheHostSettings()
		{
			// A TINYINT(1) column and a non-nullable ENUM column are expected to get the bool and
			// enum generators by default.
			DgTable table = host.Table(Host.Column("flag", "TINYINT", precision: 1), Host.Column("color", "ENUM", nullable: false, values: new[] { "a", "b" }));
			Assert.Equal(typeof(MySqlBoolGenerator), host.Info(table.Columns[0]).GeneratorType);
			Assert.Equal(typeof(MySqlEnumGenerator), host.Info(table.Columns[1]).GeneratorType);

			// The settings allow nulls at 30 percent and ask for incremental values, so one call
			// can show both what is copied and what is overridden.
			var settings = new DgSettings { AllowNulls = true, IncludeNullsPercent = 30, ValueDistributionMode = ValueDistributionMode.GenerateIncremental };
			// The nullable column is expected to take AllowNulls and the 30 percent from the
			// settings, with the percent landing in NullProportion.
			var nullable = (BitGeneratorOptions)host.Options(table.Columns[0], host.Info(table.Columns[0]), settings);
			var notNull = (MySqlEnumGeneratorOptions)host.Options(table.Columns[1], host.Info(table.Columns[1]), settings);
			Assert.True(nullable.AllowNulls);
			Assert.Equal(30, nullable.NullProportion);
			// The ENUM column is declared not null, so it keeps AllowNulls false even though the
			// settings allow nulls.
			Assert.False(notNull.AllowNulls);
			// Enum options can't increment, so they fall back to random; a zero seed takes the column's.
			Assert.Equal(ValueDistributionMode.GenerateRandom, notNull.ValueDistributionMode);
			Assert.Equal(table.Columns[1].DefaultSeed, notNull.SeedValue);
		}

		[Fact]
		public void UniqueColumnIsAlwaysUniqueAndIncrementalOptionsKeepTheirMode()
		{
			// unique: true puts a unique index on the column, and that index alone is expected to
			// make the options unique, since the settings below turn GenerateUniqueValues off.
			DgColumn column = host.DgColumn(Host.Column("n", "SMALLINT"), unique: true);
			var settings = new DgSettings { AllowNulls = false, GenerateUniqueValues = false, ValueDistributionMode = ValueDistributionMode.GenerateIncremental };
			GeneratorInfo info = host.Info(column);
			// Options are made with the factory directly instead of through Host.Options, so the
			// seed can be set to 7 between creation and initialization.
			IGeneratorOptions options = host.Container.Resolve<IDgFactory>().CreateOptions(info, column, settings);
			((IValueDistributionOptions)options).SeedValue = 7;
			// Unlike the zero seed in the previous test, a nonzero seed of 7 is expected to
			// survive initialization, and incremental mode is expected to stay for numeric
			// options.
			host.Helper.InitializeGeneratorOptions(options, column, settings, GeneralSettingsProperties.All);
			Assert.True(((IUniqueableOptions)options).Unique);
			Assert.Equal(ValueDistributionMode.GenerateIncremental, ((IValueDistributionOptions)options).ValueDistributionMode);
			Assert.Equal(7, ((IValueDistributionOptions)options).SeedValue);
			// With uniqueness on, all 200 generated SMALLINT values must differ.
			List<object> values = Host.Generate(host.Container.Resolve<IDgFactory>().CreateGenerator(info, options), 200);
			Assert.Equal(200, values.Distinct().Count());
		}

		/// <summary>
		/// Bounds are passed as strings and parsed to decimal, because attribute arguments can't be
		/// decimal and unsigned BIGINT's max, 18446744073709551615, doesn't fit in long. An
		/// auto-increment signed INT is expected to range 0 to 9999999, and BIT(5) to range 0 to
		/// 31, that is 2^5 − 1.
		/// </summary>
		[Theory]
		[InlineData("TINYINT", null, false, false, "-128", "127")]
		[InlineData("TINYINT", null, true, false, "0", "255")]
		[InlineData("SMALLINT", null, false, false, "-32768", "32767")]
		[InlineData("SMALLINT", null, true, false, "0", "65535")]
		[InlineData("MEDIUMINT", null, false, false, "-8388608", "8388607")]
		[InlineData("MEDIUMINT", null, true, false, "0", "16777215")]
		[InlineData("INT", null, true, false, "0", "4294967295")]
		[InlineData("INT", null, false, false, "-2147483648", "2147483647")]
		[InlineData("INT", null, false, true, "0", "9999999")]
		[InlineData("BIGINT", null, false, false, "-9223372036854775808", "9223372036854775807")]
		[InlineData("BIGINT", null, true, false, "0", "18446744073709551615")]
		[InlineData("YEAR", null, false, false, "1901", "2155")]
		[InlineData("BIT", 5, false, false, "0", "31")]
		[InlineData("BIT", 64, false, false, "0", "9223372036854775807")]
		public void IntegerColumnsStayWithinMySqlRanges(string type, int? precision, bool unsigned, bool autoIncrement, string min, string max)
		{
			MySqlColumn mySqlColumn = Host.Column("n", type, precision: precision, unsigned: unsigned);
			mySqlColumn.IsAutoIncrement = autoIncrement;
			DgColumn column = host.DgColumn(mySqlColumn);
			var options = (INumericOptions)host.Options(column, host.Info(column));
			// Convert.ToDecimal compares by value, whatever numeric type the options hold (sbyte,
			// ulong and so on).
			Assert.Equal(decimal.Parse(min), Convert.ToDecimal(options.MinimumValue));
			Assert.Equal(decimal.Parse(max), Convert.ToDecimal(options.MaximumValue));
			// Besides the option bounds, 100 generated rows must also fall inside them.
			Assert.All(host.Rows(column, 100), v => Assert.InRange(Convert.ToDecimal(v), decimal.Parse(min), decimal.Parse(max)));
		}

		[Fact]
		public void DecimalColumnGetsValuesOfItsScaleWithinItsRange()
		{
			// DECIMAL(6,2) has 6 digits with 2 after the point, so the largest value is 9999.99.
			// The test expects the lower bound to be 0.
			DgColumn column = host.DgColumn(Host.Column("d", "DECIMAL", precision: 6, scale: 2, nullable: false));
			List<decimal> values = host.Rows(column, 100).Cast<decimal>().ToList();
			Assert.All(values, v => Assert.InRange(v, 0m, 9999.99m));
			// A value with at most two decimal places is unchanged by rounding to two places. For
			// example, 12.34 passes and 12.345 would fail.
			Assert.All(values, v => Assert.Equal(Math.Round(v, 2), v));
			// At least one value must have a fractional part, so a generator that yields only
			// whole numbers fails.
			Assert.Contains(values, v => v % 1 != 0);
			// More than 90 of the 100 values must be distinct.
			Assert.True(values.Distinct().Count() > 90);
		}

		[Fact]
		public void TinyIntOfPrecisionOneRangesFromZeroToOne()
		{
			DgColumn column = host.DgColumn(Host.Column("n", "TINYINT", precision: 1, unsigned: true));
			// The GeneratorInfo names only the options type, so the TINYINT options are tested
			// directly instead of through the bool generator that a TINYINT(1) column gets by
			// default.
			var options = (MySqlTinyIntegerGeneratorOptions)host.Options(column, new GeneratorInfo { OptionsType = typeof(MySqlTinyIntegerGeneratorOptions) });
			Assert.Equal(0, options.MinValue);
			Assert.Equal(1, options.MaxValue);
		}

		/// <summary>
		/// A probability of 1.0 must give only 1s and 0.0 only 0s. The generated values are shorts,
		/// hence the cast.
		/// </summary>
		[Theory]
		[InlineData(1.0, 1)]
		[InlineData(0.0, 0)]
		public void BoolGivesOneWithTheTrueProbability(double probability, short expected)
		{
			DgColumn column = host.DgColumn(Host.Column("b", "TINYINT", precision: 1, nullable: false));
			GeneratorInfo info = host.Info(column);
			var options = (BitGeneratorOptions)host.Options(column, info);
			options.TrueProbability = probability;
			Assert.All(Host.Generate(host.Container.Resolve<IDgFactory>().CreateGenerator(info, options), 50), v => Assert.Equal(expected, (short)v));
		}

		[Fact]
		public void UniqueBoolGivesBothValuesOnceThenACollision()
		{
			// A unique bool has just two values, 0 and 1. Two rows give each once, in any order,
			// hence the sort, and a third row has nothing unused left and must throw
			// DgCollisionException.
			DgColumn column = host.DgColumn(Host.Column("b", "TINYINT", precision: 1, nullable: false), unique: true);
			Assert.Equal(new object[] { (short)0, (short)1 }, host.Rows(column, 2).OrderBy(v => v).ToArray());
			Assert.Throws<DgCollisionException>(() => host.Rows(column, 3));
		}

		[Fact]
		public void UniqueColumnOfAGeneratorNamingNoOptionsTypeStaysUniqueThenCollides()
		{
			// The generator is picked by its type name, and four distinct rows are expected before
			// a fifth unique row collides.
			DgColumn column = host.DgColumn(Host.Column("c", "CHAR", length: 10, nullable: false), unique: true);
			Assert.Equal(4, host.Rows(column, 4, "MySqlCreditCardTypeGenerator").Distinct().Count());
			Assert.Throws<DgCollisionException>(() => host.Rows(column, 5, "MySqlCreditCardTypeGenerator"));
		}

		[Fact]
		public void EnumAndSetListTheirMembersAndKeepAListAlreadyThere()
		{
			// Enum items are expected to be weighted 10 times their one-based position, so blue,
			// the third member, gets 30.
			var enumOptions = host.Options<MySqlEnumGeneratorOptions>(Host.Column("c", "ENUM", values: new[] { "red", "green", "blue" }));
			Assert.Equal(new[] { "red:10", "green:20", "blue:30" }, enumOptions.Values.Select(i => ((MySqlEnumItem)i.Value).Name + ":" + i.Weight));
			var setOptions = host.Options<MySqlEnumGeneratorOptions>(Host.Column("s", "SET", values: new[] { "a", "b", "c" }));
			// A SET of a, b and c is expected to list every non-empty combination, 2^3 − 1 = 7, in
			// binary counting order with a as bit 1, b as bit 2 and c as bit 4. Thus 3 gives a,b
			// and 5 gives a,c.
			Assert.Equal(new[] { "a", "b", "a,b", "c", "a,c", "b,c", "a,b,c" }, setOptions.Values.Select(i => ((MySqlEnumItem)i.Value).Name));
			Assert.All(setOptions.Values, i => Assert.True(((MySqlEnumItem)i.Value).Checked));

			// Assign with a different one-member column must leave the already filled list in
			// place, the very same reference, rather than rebuild it.
			List<WeightedListItem> kept = enumOptions.Values;
			enumOptions.Assign(host.DgColumn(Host.Column("c", "ENUM", values: new[] { "x" })), new DgSettings());
			Assert.Same(kept, enumOptions.Values);
		}

		[Fact]
		public void EnumDrawsOnlyCheckedItemsAndUniqueModeEndsInACollision()
		{
			DgColumn column = host.DgColumn(Host.Column("c", "ENUM", nullable: false, values: new[] { "red", "green", "blue" }));
			GeneratorInfo info = host.Info(column);
			var options = (MySqlEnumGeneratorOptions)host.Options(column, info);
			((MySqlEnumItem)options.Values[0].Value).Checked = false;
			List<object> values = Host.Generate(host.Container.Resolve<IDgFactory>().CreateGenerator(info, options), 200);
			Assert.DoesNotContain("red", values);
			Assert.Contains("green", values);
			Assert.Contains("blue", values);

			// A unique two-member ENUM yields x and y once each, and a third row must collide.
			DgColumn unique = host.DgColumn(Host.Column("c", "ENUM", values: new[] { "x", "y" }), unique: true);
			Assert.Equal(new object[] { "x", "y" }, host.Rows(unique, 2).OrderBy(v => v).ToArray());
			Assert.Throws<DgCollisionException>(() => host.Rows(unique, 3));
		}

		[Fact]
		public void EnumViewModelEditsTheItemsAndRaisesTheChange()
		{
			var options = host.Options<MySqlEnumGeneratorOptions>(Host.Column("c", "ENUM", values: new[] { "red", "green" }));
			// Edits made through the view model's items are expected to write through to the
			// options' Values rows, and each edit raises PropertyChanged with the name of the
			// edited property.
			var viewModel = new MySqlEnumOptionsViewModel(options);
			var changed = new List<string>();
			viewModel.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
			Assert.Equal(new[] { "red", "green" }, viewModel.GetItems().Select(i => i.Value));
			viewModel.GetItems()[0].Checked = false;
			viewModel.GetItems()[1].Weight = 70;
			Assert.False(((MySqlEnumItem)options.Values[0].Value).Checked);
			Assert.Equal(70, options.Values[1].Weight);
			// ResetBindings is expected to come through as a PropertyChanged with a null name, the
			// last entry in the expected list.
			viewModel.GetItems().ResetBindings();
			Assert.Equal(new[] { "Checked", "Weight", null }, changed);
		}

		[Fact]
		public void TimestampStartsWithItsBoundaryValuesAndStaysInItsRangeAndTimeWindow()
		{
			// The column and the inspected options are built from two separate but identical
			// TIMESTAMP columns, so the options show the defaults that the generator also gets.
			DgColumn column = host.DgColumn(Host.Column("t", "TIMESTAMP", nullable: false));
			var options = host.Options<MySqlTimestampGeneratorOptions>(Host.Column("t", "TIMESTAMP", nullable: false));
			Assert.Equal(new DateTime(1971, 1, 1), options.MinDate);
			List<DateTime> values = host.Rows(column, 300).Cast<DateTime>().ToList();
			// The lower bound is MinDate plus MinTime, and the upper bound is MaxDate's day plus
			// MaxTime.
			DateTime min = options.MinDate + options.MinTime, max = options.MaxDate.Date + options.MaxTime;
			// The first two rows are expected to be the two bounds, in either order, and rows
			// three and four one day in from each bound.
			Assert.Equal(new[] { min, max }, values.Take(2).OrderBy(v => v));
			Assert.Equal(new[] { min.AddDays(1), max.AddDays(-1) }, values.Skip(2).Take(2).OrderBy(v => v));
			Assert.All(values, v => Assert.InRange(v, min, max));
			// Every value's time of day must also fall inside the MinTime–MaxTime window, not just
			// inside the date range.
			Assert.All(values, v => Assert.InRange(v.TimeOfDay, options.MinTime, options.MaxTime));
			Assert.InRange(max, min, new DateTime(2038, 1, 19, 23, 59, 59));
		}

		[Theory]
		[InlineData("DATETIME", "1000-01-01")]
		[InlineData("DATE", "1000-01-01")]
		public void DateColumnsRunThroughTheModulesDateTimeOptions(string type, string minAllowed)
		{
			// Both DATETIME and DATE are expected to get the module's date-time options, with an
			// allowed range of 1000-01-01 to 9999-12-31.
			DgColumn column = host.DgColumn(Host.Column("d", type, nullable: false));
			var options = Assert.IsType<MySqlDateTimeGeneratorOptions>(host.Options(column, host.Info(column)));
			Assert.Equal(DateTime.Parse(minAllowed), options.MinAllowedDate);
			Assert.Equal(new DateTime(9999, 12, 31), options.MaxAllowedDate);
			// The upper bound is MaxDate's day plus one, because a value on the last day may carry
			// a time of day.
			Assert.All(host.Rows(column, 100).Cast<DateTime>(), v => Assert.InRange(v, options.MinDate, options.MaxDate.Date.AddDays(1)));
		}

		/// <summary>
		/// Each case expects exactly one message, or none. Equal dates with a 10:00 minimum and
		/// 9:00 maximum must fail. A TIMESTAMP ending 2038-01-19 passes with a 3:00 maximum but
		/// fails with 23:00. 1970-12-31 is below the 1971 minimum.
		/// </summary>
		[Theory]
		[InlineData("TIMESTAMP", "2000-01-01", "2000-01-01", 10, 9, "ValidationMinDateMustBeLessOrEqualToTheMaxDate")]
		[InlineData("TIMESTAMP", "2000-01-01", "2038-01-20", 0, 23, "ValidationMaxCannotBeMoreThanMaxAllowed")]
		[InlineData("TIMESTAMP", "1970-12-31", "2000-01-01", 0, 23, "ValidationMinCannotBeLessThanMinAllowed")]
		[InlineData("TIMESTAMP", "2000-01-01", "2038-01-19", 0, 23, "ValidationMaxCannotBeMoreThanMaxAllowed")]
		[InlineData("TIMESTAMP", "2000-01-01", "2038-01-19", 0, 3, null)]
		[InlineData("DATETIME", "2000-01-01", "2000-01-01", 10, 9, "ValidationMinDateMustBeLessOrEqualToTheMaxDate")]
		[InlineData("DATETIME", "2000-01-01", "9999-12-31", 0, 23, null)]
		[InlineData("DATETIME", "0999-12-31", "2000-01-01", 0, 23, "ValidationMinCannotBeLessThanMinAllowed")]
		public void DateOptionsReportOneMessageAtATime(string type, string minDate, string maxDate, int minHour, int maxHour, string message)
		{
			DgColumn column = host.DgColumn(Host.Column("d", type));
			var options = (DateGeneratorOptions)host.Options(column, host.Info(column));
			options.MinDate = DateTime.Parse(minDate);
			options.MaxDate = DateTime.Parse(maxDate);
			((ITimeOptions)options).MinTime = TimeSpan.FromHours(minHour);
			((ITimeOptions)options).MaxTime = TimeSpan.FromHours(maxHour);
			ValidationSummary summary;
			// Validate must return true exactly when no message is expected.
			Assert.Equal(message == null, options.Validate(out summary));
			// The expected text is read by reflection from the static DataGeneratorSR property of
			// that name. A valid case expects a null summary, or a summary without a message.
			Assert.Equal(message == null ? null : typeof(DataGeneratorSR).GetProperty(message).GetValue(null), summary?.Message);
		}
	}
}
