/*
 * Holds the settings for generating point values bounded by an X range and a Y range, and exposes
 * null, uniqueness and distribution settings through the option interfaces. The container-aware
 * constructor opens both ranges to their widest allowed bounds. The parameterless constructor
 * leaves every field at zero. Validation runs the base checks first, then checks the four bounds
 * and the order of each pair, and stops at the first failure.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Validate;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.MySql.Options {

    [Serializable]
	public class MySqlPointGeneratorOptions : GeneratorOptions, INullableOptions, IUniqueableOptions, IValueDistributionOptions {
		private bool allowNulls;
		private int nullProportion;
		private bool unique;
		private bool isAlwaysUnique;
		private ValueDistributionMode valueDistributionMode;
		private int seedValue;
		private short minX;
		private short maxX;
		private short minY;
		private short maxY;

		public MySqlPointGeneratorOptions() { }
		/// <summary>
		/// Starts each axis at its full permitted span, so a new column's options pass the
		/// coordinate checks in validation without further edits.
		/// </summary>
		public MySqlPointGeneratorOptions(IIocContainer container, DgColumn column)
			: base(container, column) {
			MinX = MinAllowedX;
			MaxX = MaxAllowedX;
			MinY = MinAllowedY;
			MaxY = MaxAllowedY;
		}

		public bool AllowNulls {
			get { return allowNulls; }
			set { allowNulls = value; }
		}

		public int NullProportion {
			get { return nullProportion; }
			set { nullProportion = value; }
		}

		public bool Unique {
			get { return unique; }
			set { unique = value; }
		}

		public bool IsAlwaysUnique {
			get { return isAlwaysUnique; }
			set { isAlwaysUnique = value; }
		}

		public ValueDistributionMode ValueDistributionMode {
			get { return valueDistributionMode; }
			set { valueDistributionMode = value; }
		}

		public int SeedValue {
			get { return seedValue; }
			set { seedValue = value; }
		}

		public short MinX {
			get { return minX; }
			set { minX = value; }
		}
		/// <summary>
		/// The allowed bounds are fixed constants marked XmlIgnore, so serialization stores only
		/// the chosen MinX, MaxX, MinY and MaxY; both axes share the same -90 to 90 limits.
		/// </summary>
		[XmlIgnore]
		public short MinAllowedX {
			get { return -90; }
		}

		public short MaxX {
			get { return maxX; }
			set { maxX = value; }
		}
		[XmlIgnore]
		public short MaxAllowedX {
			get { return 90; }
		}

		public short MinY {
			get { return minY; }
			set { minY = value; }
		}
		[XmlIgnore]
		public short MinAllowedY {
			get { return -90; }
		}

		public short MaxY {
			get { return maxY; }
			set { maxY = value; }
		}
		[XmlIgnore]
		public short MaxAllowedY {
			get { return 90; }
		}
		/// <summary>
		/// Returns any base errors unchanged, so the coordinate checks run only once the base
		/// options are valid; the result holds at most one coordinate message, and null means every
		/// check passed.
		/// </summary>
		protected override List<ValidationSummary> GetValidateSummaries() {
			List<ValidationSummary> summaries = base.GetValidateSummaries();
			if (summaries != null && summaries.Count > 0) {
				return summaries;
			}
			// The base may return null rather than an empty list, so a list is created here to
			// give any coordinate message somewhere to go.
			if (summaries == null) {
				summaries = new List<ValidationSummary>();
			}
			if (MinX < MinAllowedX) {
				summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationMinXCannotBeLessThan, MinAllowedX)));
				return summaries;
			}
			if (MaxX > MaxAllowedX) {
				summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationMaxXCannotBeMoreThan, MaxAllowedX)));
				return summaries;
			}
			if (MinY < MinAllowedY) {
				summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationMinYCannotBeLessThan, MinAllowedY)));
				return summaries;
			}
			if (MaxY > MaxAllowedY) {
				summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationMaxYCannotBeMoreThan, MaxAllowedY)));
				return summaries;
			}
			// Order is checked after the bounds. MinX = 10 with MaxX = 5 passes all four bound
			// checks and stops here, while MinX = -100 is reported by the first check instead.
			if (MinX > MaxX) {
				summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationMinXMustBeLessOrEqualToTheMaxX)));
				return summaries;
			}
			if (MinY > MaxY) {
				summaries.Add(new ValidationSummary(string.Format(DataGeneratorSR.ValidationMinYMustBeLessOrEqualToTheMaxY)));
				return summaries;
			}
			return null;
		}
	}
}
