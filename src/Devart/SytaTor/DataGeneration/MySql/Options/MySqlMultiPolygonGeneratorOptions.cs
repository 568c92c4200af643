/*
 * Adds a polygon-count range to the inherited polygon options for multi-polygon generation. The
 * container-and-column constructor runs the polygon setup first, then sets the count range to its
 * full span of 2 to 10. The parameterless constructor leaves the counts at zero until something
 * assigns them. Validation defers to the base checks and only then tests the polygon counts,
 * returning the first problem found or null when none is.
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
  /// MySqlMultiPolygonGeneratorOptions.
  /// </summary>
  [Serializable]
  public class MySqlMultiPolygonGeneratorOptions : MySqlPolygonGeneratorOptions
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MySqlMultiPolygonGeneratorOptions()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MySqlMultiPolygonGeneratorOptions(IIocContainer container, DgColumn column)
      : base(container, column)
    {
      // Both counts start at the allowed extremes, so the default range passes validation.
      this.MinPolygonCount = this.MinAllowedPolygonCount;
      this.MaxPolygonCount = this.MaxAllowedPolygonCount;
    }

    /// <summary>
    /// Gets or sets the min polygon count.
    /// </summary>
    /// <value>
    /// The min polygon count.
    /// </value>
    public short MinPolygonCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }

    /// <summary>
    /// Gets the min allowed polygon count.
    /// </summary>
    /// <value>
    /// The min allowed polygon count.
    /// </value>
    [XmlIgnore]
    public short MinAllowedPolygonCount
    {
      // Constant bound. XmlIgnore leaves it out of serialized settings, while the chosen counts
      // are saved.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return 2;
      }
    }

    /// <summary>
    /// Gets or sets the max polygon count.
    /// </summary>
    /// <value>
    /// The max polygon count.
    /// </value>
    public short MaxPolygonCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }

    /// <summary>
    /// Gets the max allowed polygon count.
    /// </summary>
    /// <value>
    /// The max allowed polygon count.
    /// </value>
    [XmlIgnore]
    public short MaxAllowedPolygonCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return 10;
      }
    }

    /// <summary>
    /// Sealed, so this ordering of base checks before polygon-count checks holds for every instance
    /// of this type.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override List<ValidationSummary> GetValidateSummaries()
    {
      // A non-empty list from the polygon options ends validation here, so at most one layer's
      // errors are reported.
      List<ValidationSummary> validationSummaryList = base.GetValidateSummaries();
      if (validationSummaryList != null && validationSummaryList.Count > 0)
        return validationSummaryList;
      if (validationSummaryList == null)
        validationSummaryList = new List<ValidationSummary>();
      // With MinPolygonCount 1, this adds a message naming the minimum of 2 and stops.
      if (this.MinPolygonCount < this.MinAllowedPolygonCount)
      {
        validationSummaryList.Add(new ValidationSummary(string.Format(CultureInfo.CurrentCulture, Devart.SytaTor.MySql.MySqlDataGeneratorSR.ValidationMinPolygonCannotBeLessThanMinAllowed, new object[1]
        {
          (object) (int) this.MinAllowedPolygonCount
        })));
        return validationSummaryList;
      }
      // A MaxPolygonCount above 10 is reported only after the minimum has passed.
      if (this.MaxPolygonCount > this.MaxAllowedPolygonCount)
      {
        validationSummaryList.Add(new ValidationSummary(string.Format(CultureInfo.CurrentCulture, Devart.SytaTor.MySql.MySqlDataGeneratorSR.ValidationMaxPolygonCannotBeMoreThanMaxAllowed, new object[1]
        {
          (object) (int) this.MaxAllowedPolygonCount
        })));
        return validationSummaryList;
      }
      // Catches ranges where each bound is legal but the pair is inverted, such as Min 6 and Max
      // 3.
      if (this.MinPolygonCount > this.MaxPolygonCount)
      {
        validationSummaryList.Add(new ValidationSummary(string.Format(CultureInfo.CurrentCulture, Devart.SytaTor.MySql.MySqlDataGeneratorSR.ValidationMinPolygonLessOrEqualToMaxPolygon, new object[0])));
        return validationSummaryList;
      }
      // Null, not an empty list, means every check passed.
      return null;
    }
  }
}
