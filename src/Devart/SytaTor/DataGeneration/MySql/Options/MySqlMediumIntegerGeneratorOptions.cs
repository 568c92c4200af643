/*
 * Supplies value bounds for generating MySQL MEDIUMINT values. The fields start at the full int
 * range and keep it until Assign runs. Assign then replaces both the defaults and the allowed
 * limits with the column's range. The four overridden properties only read these fields, so what
 * they return depends on whether Assign has been called.
 */
using System;
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Options;
using Devart.Shell;
namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  /// <summary>
  /// MySqlMediumIntegerGeneratorOptions.
  /// </summary>
  [Serializable]
  public class MySqlMediumIntegerGeneratorOptions : IntegerGeneratorOptions
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MySqlMediumIntegerGeneratorOptions()
      : this(null, null)
    {
    }

    private int defaultMinValue = -2147483648;
    private int defaultMaxValue = 2147483647;
    private int minAllowedValue = -2147483648;
    private int maxAllowedValue = 2147483647;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MySqlMediumIntegerGeneratorOptions(Devart.Shell.IIocContainer container, DgColumn column)
      : base(container, column)
    {
    }

    public override int DefaultMaxValue
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.defaultMaxValue;
      }
    }

    public override int DefaultMinValue
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.defaultMinValue;
      }
    }

    public override int MinAllowedValue
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.minAllowedValue;
      }
    }

    public override int MaxAllowedValue
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return this.maxAllowedValue;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Assign(DgColumn column, DgSettings settings)
    {
      base.Assign(column, settings);
      // Starts from the signed range, -8388608 to 8388607, after the base assignment has run.
      this.minAllowedValue = this.defaultMinValue = -8388608;
      this.maxAllowedValue = this.defaultMaxValue = 8388607;
      // When the column should default to a zero minimum, the lower bound becomes 0 for both the
      // default and the allowed value.
      if (this.IsDefaultMinValueZero(column))
        this.minAllowedValue = this.defaultMinValue = 0;
      // Only an unsigned column raises the upper bound, so such a column spans 0 to 16777215 when
      // the zero check also holds.
      if (!this.Container.Resolve<Devart.SytaTor.DataGeneration.Interfaces.IDgColumnTypeHelper>(new object[0]).IsUnsigned(column.DataType))
        return;
      this.maxAllowedValue = this.defaultMaxValue = 16777215;
    }
  }
}
