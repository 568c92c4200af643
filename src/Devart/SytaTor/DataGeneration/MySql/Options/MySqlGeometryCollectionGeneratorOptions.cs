/*
 * Options for a MySQL geometry collection. These add a count of spatial objects per collection,
 * bounded between 2 and 10. The column-bound constructor starts with the full allowed range. The
 * parameterless one leaves both counts 0 until they are set, for example by deserialization.
 */
using Devart.SytaTor.DataGeneration.Validate;
using Devart.SytaTor.MySql;
using Devart.Shell;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
	[Serializable]
	public class MySqlGeometryCollectionGeneratorOptions : MySqlGeometryGeneratorOptions
	{
		private short min;

		private short max;

		public short MinSpatialObjectsCount
		{
			get
			{
				return this.min;
			}
			set
			{
				this.min = value;
			}
		}

		[XmlIgnore]
		public short MinAllowedSpatialObjectsCount
		{
			get
			{
				return 2;
			}
		}

		public short MaxSpatialObjectsCount
		{
			get
			{
				return this.max;
			}
			set
			{
				this.max = value;
			}
		}

		[XmlIgnore]
		public short MaxAllowedSpatialObjectsCount
		{
			get
			{
				return 10;
			}
		}

		public MySqlGeometryCollectionGeneratorOptions()
		{
		}

		public MySqlGeometryCollectionGeneratorOptions(IIocContainer container, DgColumn column) : base(container, column)
		{
			this.MinSpatialObjectsCount = this.MinAllowedSpatialObjectsCount;
			this.MaxSpatialObjectsCount = this.MaxAllowedSpatialObjectsCount;
		}

		/// <summary>
		/// Base errors are returned first. Then the checks run in order: min below 2, max above 10,
		/// min above max. Each check stops at its own failure. When nothing fails, the method
		/// returns null rather than the empty list. For example, min 3 and max 12 report only the
		/// max error.
		/// </summary>
		protected sealed override List<ValidationSummary> GetValidateSummaries()
		{
			List<ValidationSummary> validateSummaries = base.GetValidateSummaries();
			if (validateSummaries != null && validateSummaries.Count > 0)
			{
				return validateSummaries;
			}
			if (validateSummaries == null)
			{
				validateSummaries = new List<ValidationSummary>();
			}
			if (this.MinSpatialObjectsCount < this.MinAllowedSpatialObjectsCount)
			{
				validateSummaries.Add(new ValidationSummary(string.Format(MySqlDataGeneratorSR.ValidationMinPointCannotBeLessThanMinAllowed, this.MinAllowedSpatialObjectsCount)));
				return validateSummaries;
			}
			if (this.MaxSpatialObjectsCount > this.MaxAllowedSpatialObjectsCount)
			{
				validateSummaries.Add(new ValidationSummary(string.Format(MySqlDataGeneratorSR.ValidationMaxPointCannotBeMoreThanMaxAllowed, this.MaxAllowedSpatialObjectsCount)));
				return validateSummaries;
			}
			if (this.MinSpatialObjectsCount > this.MaxSpatialObjectsCount)
			{
				validateSummaries.Add(new ValidationSummary(string.Format(MySqlDataGeneratorSR.ValidationMinPointLessOrEqualToMaxPoint, new object[0])));
				return validateSummaries;
			}
			return null;
		}

		/// <summary>
		/// Runs after the base Assign so that turning off the duplicated unique mode for the inner
		/// generators is not reset by it.
		/// </summary>
		public override void Assign(DgColumn column, DgSettings settings)
		{
			base.Assign(column, settings);
			this.duplicateUniqueModeForInternalGenerators = false;
		}
	}
}
