/*
 * Narrows the integer generator's limits for MySQL columns. Starting from the full Int32 range,
 * Assign lowers the minimum to zero when the base check says so and caps the default maximum for
 * auto-increment columns.
 */
using System;

using Devart.Shell;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  [Serializable]
  public class MySqlIntegerGeneratorOptions : IntegerGeneratorOptions
  {
    private int defaultMinValue = Int32.MinValue;
    private int defaultMaxValue = Int32.MaxValue;
    private int minAllowedValue = Int32.MinValue;
    /// <summary>
    /// Assign only ever narrows these, so a later Assign on the same object does not restore the
    /// full range.
    /// </summary>
    private int maxAllowedValue = Int32.MaxValue;

    public MySqlIntegerGeneratorOptions() : this(null, null) { }
    public MySqlIntegerGeneratorOptions(IIocContainer container, DgColumn column) : base(container, column) { }

    public override int DefaultMaxValue => this.defaultMaxValue;
    public override int DefaultMinValue => this.defaultMinValue;
    public override int MinAllowedValue => this.minAllowedValue;
    public override int MaxAllowedValue => this.maxAllowedValue;

    public override void Assign(DgColumn column, DgSettings settings)
    {
      base.Assign(column, settings);
      if (this.IsDefaultMinValueZero(column))
      {
        this.minAllowedValue = this.defaultMinValue = 0;
      }
      if (column.IsAutoIncrement)
      {
        // Example: Min(9999999, Int32.MaxValue) gives 9999999; a value already below that is kept.
        this.defaultMaxValue = Math.Min(9999999, this.defaultMaxValue);
      }
    }
  }
}
