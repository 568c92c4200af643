/*
 * Adds the minimum and maximum point count of a generated line string to the X and Y range
 * settings inherited from PointViewModel, with all of them backed by one options object. Setters
 * write through to the options and then announce the change by property name, while the permitted
 * bounds come from the options through Get methods.
 */
using Devart.SytaTor.DataGeneration.Views;
using System.ComponentModel;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration;
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Interfaces;
namespace LineStringGenerator
{
  internal class LineStringViewModel : PointGenerator.PointViewModel
  {
    private MySqlLineStringGeneratorOptions lineStringOptions;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public LineStringViewModel(IGeneratorOptions options)
      : base(options)
    {
      // The base constructor has already cast this object to MySqlPointGeneratorOptions, so the
      // same instance must pass both casts.
      this.lineStringOptions = (MySqlLineStringGeneratorOptions) options;
    }

    [Bindable(true)]
    public short MinPointCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.lineStringOptions.MinPointCount;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this.lineStringOptions.MinPointCount = value;
        this.OnPropertyChanged("MinPointCount");
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public short GetMinAllowedPointCount() => this.lineStringOptions.MinAllowedPointCount;

    [Bindable(true)]
    public short MaxPointCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.lineStringOptions.MaxPointCount;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this.lineStringOptions.MaxPointCount = value;
        this.OnPropertyChanged("MaxPointCount");
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public short GetMaxAllowedPointCount() => this.lineStringOptions.MaxAllowedPointCount;
  }
}
