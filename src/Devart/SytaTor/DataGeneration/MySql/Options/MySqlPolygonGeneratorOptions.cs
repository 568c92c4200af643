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
  /// MySqlPolygonGeneratorOptions.
  /// </summary>
  [Serializable]
  public class MySqlPolygonGeneratorOptions : MySqlPointGeneratorOptions
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MySqlPolygonGeneratorOptions()
    {
    }

    /// <summary>
    /// The range starts out as the full allowed span, 3 to 10 vertices.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MySqlPolygonGeneratorOptions(IIocContainer container, DgColumn column)
      : base(container, column)
    {
      this.MinVertexCount = this.MinAllowedVertexCount;
      this.MaxVertexCount = this.MaxAllowedVertexCount;
    }

    /// <summary>
    /// Gets or sets the min vertex count.
    /// </summary>
    /// <value>
    /// The min vertex count.
    /// </value>
    public short MinVertexCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }

    /// <summary>
    /// Gets the min allowed vertex count.
    /// </summary>
    /// <value>
    /// The min allowed vertex count.
    /// </value>
    [XmlIgnore]
    public short MinAllowedVertexCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return 3;
      }
    }

    /// <summary>
    /// Gets or sets the max vertex count.
    /// </summary>
    /// <value>
    /// The max vertex count.
    /// </value>
    public short MaxVertexCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get;
      [MethodImpl(MethodImplOptions.NoInlining)]
      set;
    }

    /// <summary>
    /// Gets the max allowed vertex count.
    /// </summary>
    /// <value>
    /// The max allowed vertex count.
    /// </value>
    [XmlIgnore]
    public short MaxAllowedVertexCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return 10;
      }
    }

    /// <summary>
    /// Returns null when the options are valid. Errors from the base class are returned first, and
    /// at most one point-count error is added, checked in order: the lower bound, the upper bound,
    /// then min not above max.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override List<ValidationSummary> GetValidateSummaries()
    {
      List<ValidationSummary> validationSummaryList = base.GetValidateSummaries();
      // A non-empty base result stops the checks here, so only the first failing rule is reported.
      if (validationSummaryList != null && validationSummaryList.Count > 0)
        return validationSummaryList;
      if (validationSummaryList == null)
        validationSummaryList = new List<ValidationSummary>();
      if (this.MinVertexCount < this.MinAllowedVertexCount)
      {
        validationSummaryList.Add(new ValidationSummary(string.Format(CultureInfo.CurrentCulture, Devart.SytaTor.MySql.MySqlDataGeneratorSR.ValidationMinVertexCannotBeLessThanMinAllowed, new object[1]
        {
          (object) (int) this.MinAllowedVertexCount
        })));
        return validationSummaryList;
      }
      if (this.MaxVertexCount > this.MaxAllowedVertexCount)
      {
        validationSummaryList.Add(new ValidationSummary(string.Format(CultureInfo.CurrentCulture, Devart.SytaTor.MySql.MySqlDataGeneratorSR.ValidationMaxVertexCannotBeMoreThanMaxAllowed, new object[1]
        {
          (object) (int) this.MaxAllowedVertexCount
        })));
        return validationSummaryList;
      }
      // Min equal to max is allowed and gives a fixed vertex count.
      if (this.MinVertexCount > this.MaxVertexCount)
      {
        validationSummaryList.Add(new ValidationSummary(string.Format(CultureInfo.CurrentCulture, Devart.SytaTor.MySql.MySqlDataGeneratorSR.ValidationMinVertexLessOrEqualToMaxVertex, new object[0])));
        return validationSummaryList;
      }
      // Null, not an empty list, signals that nothing failed.
      return null;
    }
  }
}
