/*
 * Produces MySQL timestamp values on top of DateGeneratorBase<object>: random values come from the
 * inherited NextDate. Both boundary lists are built from the inherited minDateTime and maxDateTime
 * by DateTimeRandomHelper, then boxed and shuffled. The obligatory list uses exact boundary
 * combinations and the supplemental list near-boundary ones.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Views;
using Devart.SytaTor.MySql;
using System.Linq;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	[DgInfo(Name = "GeneratorNameTimestamp", Description = "GeneratorDescriptionTimestamp", ResourceSource = typeof(MySqlDataGeneratorSR), IsBaseGenerator = true)]
	[DgGeneratedType("timestamp")]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgOptionsType(typeof(MySqlTimestampGeneratorOptions))]
	[DgOptionView(typeof(DateTimeGeneratorSettingsView), ViewModelType = typeof(DateTimeOptionsViewModel))]
	public class MySqlTimestampGenerator : DateGeneratorBase<object>
	{
		public MySqlTimestampGenerator(IGeneratorOptions options)
			: base(options)
		{
		}

		/// <summary>
		/// Returns whatever the inherited NextDate yields for this context, typed as object to fit
		/// the generic base.
		/// </summary>
		protected override object GenerateNextRandom(IDgContext context)
		{
			return NextDate(context);
		}

		protected override List<object> GenerateObligatoryBoundaryValues()
		{
			// A direct cast: options of any other type throw InvalidCastException before a
			// boundary value is built.
			var options = (MySqlTimestampGeneratorOptions)Options;
			var times = DateTimeRandomHelper.GenerateBoundaryDateTimeCombinations(minDateTime.Year, minDateTime.Month, minDateTime.Day, minDateTime.Hour, minDateTime.Minute, minDateTime.Second, minDateTime.Millisecond,
				maxDateTime.Year, maxDateTime.Month, maxDateTime.Day, maxDateTime.Hour, maxDateTime.Minute, maxDateTime.Second, maxDateTime.Millisecond, options.IsRandomizeTime, false);

			times.ForEach(v => v = v.SetSeconds(0).SetMilliseconds(0));

			var result = times.Cast<object>().ToList();
			// Shuffled in place with the inherited Random, so boundary values do not come out in
			// the helper's order.
			result.Shuffle(Random);
			return result;
		}

		/// <summary>
		/// Same steps as the obligatory list, but drawing on the helper's near-boundary
		/// combinations.
		/// </summary>
		protected override List<object> GenerateSupplementalBoundaryValues()
		{
			var options = (MySqlTimestampGeneratorOptions)Options;
			var times = DateTimeRandomHelper.GenerateNearBoundaryDateTimeCombinations(minDateTime.Year, minDateTime.Month, minDateTime.Day, minDateTime.Hour, minDateTime.Minute, minDateTime.Second, minDateTime.Millisecond,
					maxDateTime.Year, maxDateTime.Month, maxDateTime.Day, maxDateTime.Hour, maxDateTime.Minute, maxDateTime.Second, maxDateTime.Millisecond, options.IsRandomizeTime, false);

			times.ForEach(v => v = v.SetSeconds(0).SetMilliseconds(0));

			var result = times.Cast<object>().ToList();
			result.Shuffle(Random);
			return result;
		}
	}
}
