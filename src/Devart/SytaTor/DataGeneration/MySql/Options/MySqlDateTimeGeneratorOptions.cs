/*
 * Holds options for generating MySQL date-time values. It adds a separate time-of-day window to
 * the date range of the base options. The bounds follow MySQL's calendar limits, from 1000-01-01
 * to 9999-12-31. Assign must run the base Assign first and then overwrite the allowed dates.
 * Validation lets base errors win, then checks the specified range with the times folded in.
 */
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Validate;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
	[Serializable]
	public class MySqlDateTimeGeneratorOptions : DateGeneratorOptions, ITimeOptions
	{
		private static DateTime minAllowedDateTime;

		private static DateTime maxAllowedDateTime;

		private TimeSpan minTime;

		private TimeSpan maxTime;

		private bool isRandomizeTime;

		/// <summary>
		/// Increments range from one second up to 32767 days, 23:59:59.
		/// </summary>
		public override object MinIncrement
		{
			get
			{
				return new TimeSpan(0, 0, 0, 1);
			}
		}

		public override object MaxIncrement
		{
			get
			{
				return new TimeSpan(32767, 23, 59, 59);
			}
		}

		/// <summary>
		/// The TimeSpan properties are kept out of XML. MinTimeTicks and MaxTimeTicks carry them as
		/// tick counts under the element names MinTime and MaxTime.
		/// </summary>
		[XmlIgnore]
		public TimeSpan MinTime
		{
			get
			{
				return this.minTime;
			}
			set
			{
				this.minTime = value;
			}
		}

		[XmlIgnore]
		public TimeSpan MaxTime
		{
			get
			{
				return this.maxTime;
			}
			set
			{
				this.maxTime = value;
			}
		}

		public bool IsRandomizeTime
		{
			get
			{
				return this.isRandomizeTime;
			}
			set
			{
				this.isRandomizeTime = value;
			}
		}

		public TimePrecision TimePrecision
		{
			get
			{
				return TimePrecision.Seconds;
			}
		}

		[XmlElement("MaxTime")]
		public long MaxTimeTicks
		{
			get
			{
				return this.MaxTime.Ticks;
			}
			set
			{
				this.MaxTime = new TimeSpan(value);
			}
		}

		[XmlElement("MinTime")]
		public long MinTimeTicks
		{
			get
			{
				return this.MinTime.Ticks;
			}
			set
			{
				this.MinTime = new TimeSpan(value);
			}
		}

		static MySqlDateTimeGeneratorOptions()
		{
			MySqlDateTimeGeneratorOptions.minAllowedDateTime = new DateTime(1000, 1, 1);
			MySqlDateTimeGeneratorOptions.maxAllowedDateTime = new DateTime(9999, 12, 31);
		}

		public MySqlDateTimeGeneratorOptions() : base(null, null)
		{
		}

		/// <summary>
		/// A column-bound instance starts with random times from 00:00:01 to 23:59:59. The
		/// parameterless one leaves both times zero and randomizing off.
		/// </summary>
		public MySqlDateTimeGeneratorOptions(DgColumn column, DgSettings settings) : base(column, settings)
		{
			this.IsRandomizeTime = true;
			this.MinTime = new TimeSpan(0, 0, 1);
			this.MaxTime = new TimeSpan(23, 59, 59);
		}

		/// <summary>
		/// Returns null when valid, not an empty list, and stops at the first failure. Example:
		/// both dates 2020-01-01, MinTime 12:00 and MaxTime 08:00 give min 12:00 after max 08:00,
		/// so the min/max error is reported. The allowed-bounds checks compare the bare dates
		/// without the times.
		/// </summary>
		protected sealed override List<ValidationSummary> GetValidateSummaries()
		{
			List<ValidationSummary> validateSummaries = base.GetValidateSummaries();
			if (validateSummaries != null && validateSummaries.Count > 0)
			{
				return validateSummaries;
			}
			if (base.DateTimeRange == DateTimeRangeType.SpecifiedRange)
			{
				if (validateSummaries == null)
				{
					validateSummaries = new List<ValidationSummary>();
				}
				DateTime minDateTime = base.MinDate.SetTime(this.MinTime.Hours, this.MinTime.Minutes, this.MinTime.Seconds, 0);
				DateTime maxDateTime = base.MaxDate.SetTime(this.MaxTime.Hours, this.MaxTime.Minutes, this.MaxTime.Seconds, 0);
				if (minDateTime > maxDateTime)
				{
					validateSummaries.Add(new ValidationSummary(DataGeneratorSR.ValidationMinDateMustBeLessOrEqualToTheMaxDate));
					return validateSummaries;
				}
				if (base.MaxDate > base.MaxAllowedDate)
				{
					validateSummaries.Add(new ValidationSummary(DataGeneratorSR.ValidationMaxCannotBeMoreThanMaxAllowed));
					return validateSummaries;
				}
				if (base.MinDate < base.MinAllowedDate)
				{
					validateSummaries.Add(new ValidationSummary(DataGeneratorSR.ValidationMinCannotBeLessThanMinAllowed));
					return validateSummaries;
				}
			}
			return null;
		}

		public override void Assign(DgColumn column, DgSettings settings)
		{
			// The base Assign runs first, so the MySQL limits set next replace whatever allowed
			// dates it set. Both limits are normalised to midnight.
			base.Assign(column, settings);
			base.MinAllowedDate = MySqlDateTimeGeneratorOptions.minAllowedDateTime.SetTime(0, 0, 0, 0);
			base.MaxAllowedDate = MySqlDateTimeGeneratorOptions.maxAllowedDateTime.SetTime(0, 0, 0, 0);
		}
	}
}
