/*
 * Adds a time-of-day window to the date options for TIMESTAMP columns and checks a specified range
 * against the TIMESTAMP limits. Assign narrows the base class's allowed dates to the date parts of
 * the two static limits. GetValidateSummaries then joins MinDate and MaxDate with MinTime and
 * MaxTime before it compares them. The TimeSpan properties carry XmlIgnore, so the two times reach
 * XML only as tick counts through MinTimeTicks and MaxTimeTicks.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Validate;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
	/// <summary>
	/// Options for TIMESTAMP columns: a date range limited to 1971-01-01 through 2038-01-19 03:14:07, plus a
	/// time-of-day window.
	/// </summary>
	[Serializable]
	public class MySqlTimestampGeneratorOptions : DateGeneratorOptions, ITimeOptions
	{
		/// <summary>
		/// These fields back MinTime, MaxTime and IsRandomizeTime. Their setters accept any value,
		/// and nothing checks the window until validation.
		/// </summary>
		private TimeSpan minTime;
		private TimeSpan maxTime;
		private bool isRandomizeTime;

		/// <summary>
		/// These limits are static and shared by every instance. Assign and GetValidateSummaries
		/// read them.
		/// </summary>
		private static DateTime minAllowedDateTime = new DateTime(1971, 1, 1);
		private static DateTime maxAllowedDateTime = new DateTime(2038, 1, 19, 3, 14, 7);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlTimestampGeneratorOptions()
			: base(null, null)
		{
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlTimestampGeneratorOptions(DgColumn column, DgSettings settings)
			: base(column, settings)
		{
			// A column-bound instance starts with randomized times between 00:00:01 and 23:59:59.
			IsRandomizeTime = true;
			MinTime = new TimeSpan(0, 0, 1);
			MaxTime = new TimeSpan(23, 59, 59);
		}

		public override object MinIncrement
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return new TimeSpan(0, 0, 0, 1); }
		}

		public override object MaxIncrement
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return new TimeSpan(short.MaxValue, 23, 59, 59); }
		}

		[XmlIgnore]
		public TimeSpan MinTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return minTime; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { minTime = value; }
		}

		[XmlIgnore]
		public TimeSpan MaxTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return maxTime; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { maxTime = value; }
		}

		public bool IsRandomizeTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return isRandomizeTime; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { isRandomizeTime = value; }
		}

		public TimePrecision TimePrecision
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return TimePrecision.Seconds; }
		}

		/// <summary>
		/// The XML element named MaxTime holds ticks, where one tick is 100 ns. For example,
		/// 23:59:59 is 86399 s × 10^7, which is 863990000000 ticks.
		/// </summary>
		[XmlElement("MaxTime")]
		public long MaxTimeTicks
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return MaxTime.Ticks; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				MaxTime = new TimeSpan(value);
			}
		}

		[XmlElement("MinTime")]
		public long MinTimeTicks
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return MinTime.Ticks; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				MinTime = new TimeSpan(value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected sealed override List<ValidationSummary> GetValidateSummaries()
		{
			// Errors from the base class are returned unchanged, so the TIMESTAMP checks run only
			// when the base class reports nothing.
			var baseList = base.GetValidateSummaries();
			if (baseList != null && baseList.Count > 0)
				return baseList;
			if (baseList == null)
				baseList = new List<ValidationSummary>();
			if (DateTimeRange == DateTimeRangeType.SpecifiedRange)
			{
				// Milliseconds are set to zero. Example: MaxDate 2038-01-19 with MaxTime 23:59:59
				// gives 2038-01-19 23:59:59. That is later than 03:14:07, so validation fails,
				// even though MaxAllowedDate accepts that date.
				var maxOptionDate = MaxDate.SetTime(MaxTime.Hours, MaxTime.Minutes, MaxTime.Seconds, 0);
				var minOptionDate = MinDate.SetTime(MinTime.Hours, MinTime.Minutes, MinTime.Seconds, 0);
				// Each call reports at most one problem. Checks run in order: minimum above
				// maximum, then the upper limit, then the lower limit.
				if (minOptionDate > maxOptionDate)
				{
					baseList.Add(new ValidationSummary(DataGeneratorSR.ValidationMinDateMustBeLessOrEqualToTheMaxDate));
					return baseList;
				}
				// The maximum, with its time, may not pass 2038-01-19 03:14:07, the last TIMESTAMP
				// value; the minimum is compared as a bare date.
				if (maxOptionDate > maxAllowedDateTime)
				{
					baseList.Add(new ValidationSummary(DataGeneratorSR.ValidationMaxCannotBeMoreThanMaxAllowed));
					return baseList;
				}
				// Assign sets MinAllowedDate to 1971-01-01.
				if (MinDate < MinAllowedDate)
				{
					baseList.Add(new ValidationSummary(DataGeneratorSR.ValidationMinCannotBeLessThanMinAllowed));
					return baseList;
				}
			}
			// Null means no problems. This is also what comes back when the base class returned an
			// empty list and no check failed.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Assign(DgColumn column, DgSettings settings)
		{
			// The base class runs first, so the limits set after it replace whatever it assigned.
			base.Assign(column, settings);
			// Both allowed dates drop their time, so MaxAllowedDate becomes 2038-01-19 00:00:00.
			// The 03:14:07 limit holds only through GetValidateSummaries.
			MinAllowedDate = minAllowedDateTime.SetTime(0, 0, 0, 0);
			MaxAllowedDate = maxAllowedDateTime.SetTime(0, 0, 0, 0);
			defaultMinValueDateTime = minAllowedDateTime;
		}
	}
}
