/*
 * Holds and validates a point-count range for line string generation, on top of the point options
 * it extends. The constructor that takes a container and a column starts the range at the full
 * allowed span, 2 to 10. The parameterless constructor leaves both counts at zero until something
 * sets them. GetValidateSummaries runs the base checks first, adds its own only when those pass,
 * and reports at most one problem per call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Validate;
using Devart.Shell;
namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  /// <summary>
  /// MySqlLineStringGeneratorOptions.
  /// </summary>
  [Serializable]
  public class MySqlLineStringGeneratorOptions : MySqlPointGeneratorOptions
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MySqlLineStringGeneratorOptions()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MySqlLineStringGeneratorOptions(IIocContainer container, DgColumn column)
      : base(container, column)
    {
      // Seeds the range from the allowed bounds, so a freshly built instance passes its own
      // checks.
      this.MinPointCount = this.MinAllowedPointCount;
      this.MaxPointCount = this.MaxAllowedPointCount;
    }

    /// <summary>
    /// Gets or sets the min point count.
    /// </summary>
    /// <value>
    /// The min point count.
    /// </value>
    public short MinPointCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }

    /// <summary>
    /// Gets the min allowed point count.
    /// </summary>
    /// <value>
    /// The min allowed point count.
    /// </value>
    [XmlIgnore]
    public short MinAllowedPointCount
    {
      // Fixed bound. XmlIgnore keeps it out of serialized settings, while the editable counts are
      // saved.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return 2;
      }
    }

    /// <summary>
    /// Gets or sets the max point count.
    /// </summary>
    /// <value>
    /// The max point count.
    /// </value>
    public short MaxPointCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }

    /// <summary>
    /// Gets the max allowed point count.
    /// </summary>
    /// <value>
    /// The max allowed point count.
    /// </value>
    [XmlIgnore]
    public short MaxAllowedPointCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return 10;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override List<ValidationSummary> GetValidateSummaries()
    {
      // Any base error is returned as is, so the count checks are skipped until the base options
      // are valid.
      List<ValidationSummary> validationSummaryList = base.GetValidateSummaries();
      if (validationSummaryList != null && validationSummaryList.Count > 0)
        return validationSummaryList;
      if (validationSummaryList == null)
        validationSummaryList = new List<ValidationSummary>();
      // The checks run in order and stop at the first failure: with Min 1 and Max 20, only the
      // minimum error is reported.
      if (this.MinPointCount < this.MinAllowedPointCount)
      {
        validationSummaryList.Add(new ValidationSummary(string.Format(CultureInfo.CurrentCulture, Devart.SytaTor.MySql.MySqlDataGeneratorSR.ValidationMinPointCannotBeLessThanMinAllowed, new object[1]
        {
          (object) (int) this.MinAllowedPointCount
        })));
        return validationSummaryList;
      }
      if (this.MaxPointCount > this.MaxAllowedPointCount)
      {
        validationSummaryList.Add(new ValidationSummary(string.Format(CultureInfo.CurrentCulture, Devart.SytaTor.MySql.MySqlDataGeneratorSR.ValidationMaxPointCannotBeMoreThanMaxAllowed, new object[1]
        {
          (object) (int) this.MaxAllowedPointCount
        })));
        return validationSummaryList;
      }
      // Catches an inverted range that passes both bound checks, for example Min 8 and Max 3.
      if (this.MinPointCount > this.MaxPointCount)
      {
        validationSummaryList.Add(new ValidationSummary(string.Format(CultureInfo.CurrentCulture, Devart.SytaTor.MySql.MySqlDataGeneratorSR.ValidationMinPointLessOrEqualToMaxPoint, new object[0])));
        return validationSummaryList;
      }
      // Null, not an empty list, signals that everything is valid.
      return null;
    }
  }
}
