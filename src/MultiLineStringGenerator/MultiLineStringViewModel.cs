/*
 * Adds the minimum and maximum line count of a generated multi-line string to the settings
 * inherited through LineStringViewModel and PointViewModel: the per-line point count and the
 * coordinate ranges. Every setting lives in the single options object passed in, and each setter
 * writes there before raising PropertyChanged with its own name.
 */
using Devart.SytaTor.DataGeneration.Views;
using System.ComponentModel;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration;
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Interfaces;
namespace MultiLineStringGenerator
{
  internal class MultiLineStringViewModel : LineStringGenerator.LineStringViewModel
  {
    private MySqlMultiLineStringGeneratorOptions multiLineStringOptions;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MultiLineStringViewModel(IGeneratorOptions options)
      : base(options)
    {
      // This is the third cast of the same object along the constructor chain, after the point and
      // line string casts. The object must therefore be a MySqlMultiLineStringGeneratorOptions
      // that also passes the two earlier casts.
      this.multiLineStringOptions = (MySqlMultiLineStringGeneratorOptions) options;
    }

    [Bindable(true)]
    public short MinLineCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.multiLineStringOptions.MinLineCount;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this.multiLineStringOptions.MinLineCount = value;
        this.OnPropertyChanged("MinLineCount");
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public short GetMinAllowedLineCount() => this.multiLineStringOptions.MinAllowedLineCount;

    [Bindable(true)]
    public short MaxLineCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.multiLineStringOptions.MaxLineCount;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this.multiLineStringOptions.MaxLineCount = value;
        this.OnPropertyChanged("MaxLineCount");
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public short GetMaxAllowedLineCount() => this.multiLineStringOptions.MaxAllowedLineCount;
  }
}
