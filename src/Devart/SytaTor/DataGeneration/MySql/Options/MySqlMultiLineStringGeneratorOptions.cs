/*
 * Adds a line-count range to the inherited point-count options for multi-line-string generation.
 * The container-and-column constructor runs the line string setup first, giving points 2 to 10,
 * then sets lines to the same span. The parameterless constructor leaves the line counts at zero.
 * Validation is chained: the inherited point checks run first, and the line checks are reached
 * only if those pass, so at most one error is reported per call.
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
  /// MySqlMultiLineStringGeneratorOptions.
  /// </summary>
  [Serializable]
  public class MySqlMultiLineStringGeneratorOptions : MySqlLineStringGeneratorOptions
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MySqlMultiLineStringGeneratorOptions()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MySqlMultiLineStringGeneratorOptions(IIocContainer container, DgColumn column)
      : base(container, column)
    {
      // Starts at the widest allowed range, so a new instance validates.
      this.MinLineCount = this.MinAllowedLineCount;
      this.MaxLineCount = this.MaxAllowedLineCount;
    }

    /// <summary>
    /// Gets or sets the min line count.
    /// </summary>
    /// <value>
    /// The min line count.
    /// </value>
    public short MinLineCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }

    /// <summary>
    /// Gets the min allowed line count.
    /// </summary>
    /// <value>
    /// The min allowed line count.
    /// </value>
    [XmlIgnore]
    public short MinAllowedLineCount
    {
      // Constant bound excluded from serialization; only MinLineCount and MaxLineCount are saved.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return 2;
      }
    }

    /// <summary>
    /// Gets or sets the max line count.
    /// </summary>
    /// <value>
    /// The max line count.
    /// </value>
    public short MaxLineCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }

    /// <summary>
    /// Gets the max allowed line count.
    /// </summary>
    /// <value>
    /// The max allowed line count.
    /// </value>
    [XmlIgnore]
    public short MaxAllowedLineCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return 10;
      }
    }

    /// <summary>
    /// Sealed, so this chain of point checks followed by line checks is final for this type.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected sealed override List<ValidationSummary> GetValidateSummaries()
    {
      // A non-empty base result, such as a point-count error, is returned without checking lines.
      List<ValidationSummary> validationSummaryList = base.GetValidateSummaries();
      if (validationSummaryList != null && validationSummaryList.Count > 0)
        return validationSummaryList;
      if (validationSummaryList == null)
        validationSummaryList = new List<ValidationSummary>();
      // With MinLineCount at 0, as left by the parameterless constructor, this check fails and
      // reports the minimum of 2.
      if (this.MinLineCount < this.MinAllowedLineCount)
      {
        validationSummaryList.Add(new ValidationSummary(string.Format(CultureInfo.CurrentCulture, Devart.SytaTor.MySql.MySqlDataGeneratorSR.ValidationMinLineCannotBeLessThanMinAllowed, new object[1]
        {
          (object) (int) this.MinAllowedLineCount
        })));
        return validationSummaryList;
      }
      if (this.MaxLineCount > this.MaxAllowedLineCount)
      {
        validationSummaryList.Add(new ValidationSummary(string.Format(CultureInfo.CurrentCulture, Devart.SytaTor.MySql.MySqlDataGeneratorSR.ValidationMaxLineCannotBeMoreThanMaxAllowed, new object[1]
        {
          (object) (int) this.MaxAllowedLineCount
        })));
        return validationSummaryList;
      }
      // Reached only when both bounds are in range; for example, Min 7 and Max 4 fails here.
      if (this.MinLineCount > this.MaxLineCount)
      {
        validationSummaryList.Add(new ValidationSummary(string.Format(CultureInfo.CurrentCulture, Devart.SytaTor.MySql.MySqlDataGeneratorSR.ValidationMinLineLessOrEqualToMaxLine, new object[0])));
        return validationSummaryList;
      }
      // Null means valid; callers never receive an empty list from this point.
      return null;
    }
  }
}
