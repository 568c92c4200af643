/*
 * Holds the settings for generating values of MySQL spatial columns, in two forms.
 * MySqlGeometryGeneratorOptions owns one child options object for each geometry kind (point, line
 * string, polygon and their multi forms) and builds all six in its constructor. Its setters push
 * distribution mode and seed down to the children whenever they are set, but push Unique down only
 * after Assign has turned on duplicateUniqueModeForInternalGenerators. Validation runs the base
 * checks first, then each child in a fixed order, and stops at the first failure.
 * MySqlGeometryRegularExpressionGeneratorOptions instead supplies a default regular expression for
 * each MySQL spatial type name, built from shared static pattern fragments.
 */
using System;
using System.Collections.Generic;

using Devart.Shell;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Validate;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  [Serializable]
  public class MySqlGeometryGeneratorOptions : GeneratorOptions, INullableOptions, IUniqueableOptions, IValueDistributionOptions
  {
    private bool unique = false;
    private ValueDistributionMode valueDistributionMode;
    private int seedValue = 0;
    /// <summary>
    /// When true, the Unique setter copies its value into all six child options. It starts false
    /// and only Assign sets it, so the children built by the constructor start out non-unique.
    /// </summary>
    protected bool duplicateUniqueModeForInternalGenerators = false;

    public bool AllowNulls { get; set; }
    public int NullProportion { get; set; }
    /// <summary>
    /// Always stores the value locally; the children follow it only once Assign has run.
    /// </summary>
    public bool Unique
    {
      get => this.unique;
      set
      {
        this.unique = value;
        // Only PointGeneratorOptions is tested for null, because the constructor creates all six
        // children together.
        if (this.duplicateUniqueModeForInternalGenerators && this.PointGeneratorOptions != null)
        {
          PointGeneratorOptions.Unique = this.unique;
          LineStringGeneratorOptions.Unique = this.unique;
          PolygonGeneratorOptions.Unique = this.unique;
          MultiPointGeneratorOptions.Unique = this.unique;
          MultiLineStringGeneratorOptions.Unique = MultiPolygonGeneratorOptions.Unique = this.unique;
        }
      }
    }
    public bool IsAlwaysUnique { get; set; }
    /// <summary>
    /// Unlike Unique, this is forwarded to the children as soon as they exist, with no flag
    /// involved.
    /// </summary>
    public ValueDistributionMode ValueDistributionMode
    {
      get => this.valueDistributionMode;
      set
      {
        this.valueDistributionMode = value;
        if (PointGeneratorOptions != null)
        {
          PointGeneratorOptions.ValueDistributionMode = this.valueDistributionMode;
          LineStringGeneratorOptions.ValueDistributionMode = this.valueDistributionMode;
          PolygonGeneratorOptions.ValueDistributionMode = this.valueDistributionMode;
          MultiPointGeneratorOptions.ValueDistributionMode = this.valueDistributionMode;
          MultiLineStringGeneratorOptions.ValueDistributionMode = MultiPolygonGeneratorOptions.ValueDistributionMode = this.valueDistributionMode;
        }
      }
    }
    /// <summary>
    /// Forwarded the same way as ValueDistributionMode, so every child shares one seed.
    /// </summary>
    public int SeedValue
    {
      get => this.seedValue;
      set
      {
        this.seedValue = value;
        if (PointGeneratorOptions != null)
        {
          PointGeneratorOptions.SeedValue = this.seedValue;
          LineStringGeneratorOptions.SeedValue = this.seedValue;
          PolygonGeneratorOptions.SeedValue = this.seedValue;
          MultiPointGeneratorOptions.SeedValue = this.seedValue;
          MultiLineStringGeneratorOptions.SeedValue = MultiPolygonGeneratorOptions.SeedValue = this.seedValue;
        }
      }
    }

    public MySqlPointGeneratorOptions PointGeneratorOptions { get; set; }
    public MySqlLineStringGeneratorOptions LineStringGeneratorOptions { get; set; }
    public MySqlPolygonGeneratorOptions PolygonGeneratorOptions { get; set; }
    public MySqlMultiPointGeneratorOptions MultiPointGeneratorOptions { get; set; }
    public MySqlMultiLineStringGeneratorOptions MultiLineStringGeneratorOptions { get; set; }
    public MySqlMultiPolygonGeneratorOptions MultiPolygonGeneratorOptions { get; set; }

    /// <summary>
    /// Leaves all six child options null, so the three forwarding setters only store their own
    /// field until children are assigned.
    /// </summary>
    public MySqlGeometryGeneratorOptions() { }
    public MySqlGeometryGeneratorOptions(IIocContainer container, DgColumn column) : base(container, column)
    {
      // Children never allow nulls. Because the flag is still false at this point, Unique
      // evaluates to false for each child. Distribution mode and seed copy this object's current
      // values, which here are still the field defaults (seed 0).
      this.PointGeneratorOptions = new MySqlPointGeneratorOptions(container, column)
      {
        AllowNulls = false,
        Unique = this.duplicateUniqueModeForInternalGenerators ? this.Unique : false,
        ValueDistributionMode = this.ValueDistributionMode,
        SeedValue = this.SeedValue
      };
      this.LineStringGeneratorOptions = new MySqlLineStringGeneratorOptions(container, column)
      {
        AllowNulls = false,
        Unique = this.duplicateUniqueModeForInternalGenerators ? this.Unique : false,
        ValueDistributionMode = this.ValueDistributionMode,
        SeedValue = this.SeedValue
      };
      this.PolygonGeneratorOptions = new MySqlPolygonGeneratorOptions(container, column)
      {
        AllowNulls = false,
        Unique = this.duplicateUniqueModeForInternalGenerators ? this.Unique : false,
        ValueDistributionMode = this.ValueDistributionMode,
        SeedValue = this.SeedValue
      };
      this.MultiPointGeneratorOptions = new MySqlMultiPointGeneratorOptions(container, column)
      {
        AllowNulls = false,
        Unique = this.duplicateUniqueModeForInternalGenerators ? this.Unique : false,
        ValueDistributionMode = this.ValueDistributionMode,
        SeedValue = this.SeedValue
      };
      this.MultiLineStringGeneratorOptions = new MySqlMultiLineStringGeneratorOptions(container, column)
      {
        AllowNulls = false,
        Unique = this.duplicateUniqueModeForInternalGenerators ? this.Unique : false,
        ValueDistributionMode = this.ValueDistributionMode,
        SeedValue = this.SeedValue
      };
      this.MultiPolygonGeneratorOptions = new MySqlMultiPolygonGeneratorOptions(container, column)
      {
        AllowNulls = false,
        Unique = this.duplicateUniqueModeForInternalGenerators ? this.Unique : false,
        ValueDistributionMode = this.ValueDistributionMode,
        SeedValue = this.SeedValue
      };
    }

    /// <summary>
    /// Collects at most one child failure: base errors take priority, then children are checked as
    /// Point, LineString, Polygon, MultiPoint, MultiLineString, MultiPolygon.
    /// </summary>
    protected override List<ValidationSummary> GetValidateSummaries()
    {
      List<ValidationSummary> errors = base.GetValidateSummaries();
      // Any base error ends validation before any child is checked.
      if (errors != null && errors.Count > 0) { return errors; }

      // A null result from base is replaced, so a child failure can still be reported in a list.
      if (errors == null) { errors = new List<ValidationSummary>(); }
      ValidationSummary vsInfo;
      if (!PointGeneratorOptions.Validate(out vsInfo))
      {
        errors.Add(vsInfo);
        return errors;
      }
      if (!LineStringGeneratorOptions.Validate(out vsInfo))
      {
        errors.Add(vsInfo);
        return errors;
      }
      if (!PolygonGeneratorOptions.Validate(out vsInfo))
      {
        errors.Add(vsInfo);
        return errors;
      }
      if (!MultiPointGeneratorOptions.Validate(out vsInfo))
      {
        errors.Add(vsInfo);
        return errors;
      }
      if (!MultiLineStringGeneratorOptions.Validate(out vsInfo))
      {
        errors.Add(vsInfo);
        return errors;
      }
      if (!MultiPolygonGeneratorOptions.Validate(out vsInfo))
      {
        errors.Add(vsInfo);
        return errors;
      }
      // Returns null, not an empty list, when everything passes, even if base returned an empty
      // list.
      return null;
    }

    public override void Assign(DgColumn column, DgSettings settings)
    {
      base.Assign(column, settings);
      // Set after base.Assign, so later Unique assignments reach the children; values set before
      // this call were not forwarded.
      this.duplicateUniqueModeForInternalGenerators = true;
    }
  }

  /// <summary>
  /// Provides a default value pattern for each spatial type, written as MySQL well-known-text.
  /// </summary>
  [Serializable]
  public class MySqlGeometryRegularExpressionGeneratorOptions : RegularExpressionGeneratorOptions
  {
    /// <summary>
    /// Coordinate pattern used for both axes of a point and for the y value of each line vertex.
    /// </summary>
    private static String unsignedDoubleDefaultRegexp = @"\d{,5}.?\d{1,2}(E[-+]?[0-3]\d)?";
    /// <summary>
    /// Composite format: {0} becomes the coordinate pattern and {{1,3}} becomes the quantifier
    /// {1,3}. This gives five vertices whose x values have fixed leading digits.
    /// </summary>
    private static String lineContentFormat = @"1\d.\d{{1,3}} {0}, 3\d.\d{{1,3}} {0}, 5\d.\d{{1,3}} {0}, 7\d.\d{{1,3}} {0}, 9\d.\d{{1,3}} {0}";
    /// <summary>
    /// Same layout with larger x prefixes; it is used for the second line of a MULTILINESTRING.
    /// </summary>
    private static String secondLineContentFormat = @"10\d.\d{{1,3}} {0}, 30\d.\d{{1,3}} {0}, 50\d.\d{{1,3}} {0}, 70\d.\d{{1,3}} {0}, 90\d.\d{{1,3}} {0}";
    /// <summary>
    /// A closed ring that starts and ends at "10 10", with required corners and optional extra
    /// vertices between them. It is used as plain text, not as a format string.
    /// </summary>
    private static String polygonContent = @"10 10, (2\d.\d{1,2} 1\d.\d{1,2},)? 4\d.\d{1,2} 1\d.\d{1,2}, (5\d.\d{1,2} 3\d.\d{1,2},)? 5\d.\d{1,2} 5\d.\d{1,2}, (3\d.\d{1,2} 5\d.\d{1,2},)? 1\d.\d{1,2} 5\d.\d{1,2}, 10 10";
    /// <summary>
    /// Second ring, placed around "100 100", used only by the multipolygon pattern.
    /// </summary>
    private static String secondPolygonContent = @"100 100, (12\d.\d{1,2} 11\d.\d{1,2},)? 14\d.\d{1,2} 11\d.\d{1,2}, (15\d.\d{1,2} 13\d.\d{1,2},)? 15\d.\d{1,2} 15\d.\d{1,2}, (13\d.\d{1,2} 15\d.\d{1,2},)? 11\d.\d{1,3} 15\d.\d{1,2}, 100 100";

    public MySqlGeometryRegularExpressionGeneratorOptions() { }
    public MySqlGeometryRegularExpressionGeneratorOptions(DgColumn column, DgSettings settings) : base(column, settings) { }

    /// <summary>
    /// Matches the exact type name. Any name not listed, including one in different case, yields an
    /// empty string.
    /// </summary>
    protected override string GetDefaultExpression(DgColumnType dbColumnType)
    {
      bool isUnsigned = this.Container.Resolve<IDgColumnTypeHelper>().IsUnsigned(dbColumnType);
      switch (dbColumnType.Name)
      {
        case "POINT":
          return CreatePointRegex();
        case "LINESTRING":
          return CreateLineStringRegex();
        case "MULTILINESTRING":
          return CreateMultiLineStringRegex();
        case "POLYGON":
          return CreatePolygonRegex();
        case "MULTIPOLYGON":
          return CreateMultiPolygonRegex();
        case "MULTIPOINT":
          return CreateMultiPointRegex();
        case "GEOMETRY":
          return CreateGeometryRegex();
        case "GEOMETRYCOLLECTION":
          return CreateGeometryCollectionRegex();
        default:
          return String.Empty;
      }
    }

    public override void Assign(DgColumn column, DgSettings settings)
    {
      base.Assign(column, settings);
      // Runs after base.Assign, so any size the base set is replaced by 1000.
      ColumnMaxSize = 1000;
    }

    static String CreatePointContentRegex()
    {
      System.Text.StringBuilder builder = new System.Text.StringBuilder();
      // "{0} {0}" puts the coordinate pattern on each side of a space, giving "x y".
      builder.AppendFormat(@"{0} {0}", unsignedDoubleDefaultRegexp);
      return builder.ToString();
    }

    static String CreatePointRegex()
    {
      System.Text.StringBuilder builder = new System.Text.StringBuilder();
      builder.AppendFormat(@"POINT\({0}\)", CreatePointContentRegex());
      return builder.ToString();
    }

    static String CreateMultiPointContentRegex()
    {
      System.Text.StringBuilder builder = new System.Text.StringBuilder();
      // The escaped {{1,10}} becomes {1,10}, so one point is followed by 1 to 10 more, for 2 to 11
      // points in total.
      builder.AppendFormat(@"{0}(, {0}){{1,10}}", CreatePointContentRegex());
      return builder.ToString();
    }

    static String CreateMultiPointRegex()
    {
      System.Text.StringBuilder builder = new System.Text.StringBuilder();
      builder.AppendFormat(@"MULTIPOINT\({0}\)", CreateMultiPointContentRegex());
      return builder.ToString();
    }

    static String CreateLineStringRegex()
    {
      System.Text.StringBuilder builder = new System.Text.StringBuilder();
      builder.Append(@"LINESTRING\(");
      builder.AppendFormat(lineContentFormat, unsignedDoubleDefaultRegexp);
      builder.Append(@"\)");
      return builder.ToString();
    }

    static String CreatePolygonRegex()
    {
      System.Text.StringBuilder builder = new System.Text.StringBuilder();
      // polygonContent is passed as a format argument, so its own braces are not read as format
      // items.
      builder.AppendFormat(@"POLYGON\(\({0}\)\)", polygonContent);
      return builder.ToString();
    }

    static String CreateMultiLineStringRegex()
    {
      System.Text.StringBuilder builder = new System.Text.StringBuilder();
      builder.Append(@"MULTILINESTRING\(\(");
      builder.AppendFormat(lineContentFormat, unsignedDoubleDefaultRegexp);
      builder.Append(@"\),\(");
      // The two lines are joined by "),(" with no space.
      builder.AppendFormat(secondLineContentFormat, unsignedDoubleDefaultRegexp);
      builder.Append(@"\)\)");
      return builder.ToString();
    }

    static String CreateMultiPolygonRegex()
    {
      System.Text.StringBuilder builder = new System.Text.StringBuilder();
      builder.Append(@"MULTIPOLYGON\(\(\(");
      // Append, not AppendFormat, so the {1,2} quantifiers in the ring text stay as they are.
      builder.Append(polygonContent);
      builder.Append(@"\)\),\(\(");
      builder.Append(secondPolygonContent);
      builder.Append(@"\)\)\)");
      return builder.ToString();
    }

    static String CreateGeometryRegex()
    {
      System.Text.StringBuilder builder = new System.Text.StringBuilder();
      // Alternation of the six single-type patterns. A GEOMETRYCOLLECTION value does not match
      // here.
      builder.AppendFormat(@"({0})|({1})|({2})|({3})|({4})|({5})", CreatePointRegex(), CreateMultiPointRegex(), CreatePolygonRegex(), CreateMultiPolygonRegex(), CreateLineStringRegex(), CreateMultiLineStringRegex());
      return builder.ToString();
    }

    static String CreateGeometryCollectionRegex()
    {
      System.Text.StringBuilder builder = new System.Text.StringBuilder();
      // One member followed by {1,3} more, so a collection holds 2 to 4 geometries separated by
      // commas without spaces.
      builder.AppendFormat(@"GEOMETRYCOLLECTION\((({0})|({1})|({2})|({3})|({4})|({5}))(,(({0})|({1})|({2})|({3})|({4})|({5}))){{1,3}}\)", CreatePointRegex(), CreateMultiPointRegex(), CreatePolygonRegex(), CreateMultiPolygonRegex(), CreateLineStringRegex(), CreateMultiLineStringRegex());
      return builder.ToString();
    }
  }
}
