/*
 * Adds the minimum and maximum number of points in a generated multipoint to the coordinate ranges
 * inherited from PointViewModel, and reads and writes them in one options object. Its
 * MinPointCount and MaxPointCount share their names with those of LineStringViewModel but are
 * separate members on a separate branch of the hierarchy.
 */
using Devart.SytaTor.DataGeneration.Views;
using System.ComponentModel;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration;
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Interfaces;
namespace MultiPointGenerator
{
  internal class MultiPointViewModel : PointGenerator.PointViewModel
  {
    private MySqlMultiPointGeneratorOptions multiPointOptions;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MultiPointViewModel(IGeneratorOptions options)
      : base(options)
    {
      this.multiPointOptions = (MySqlMultiPointGeneratorOptions) options;
    }

    [Bindable(true)]
    public short MinPointCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.multiPointOptions.MinPointCount;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        // This setter does not check the value against GetMinAllowedPointCount or MaxPointCount,
        // and it raises the notification on every assignment, even of an unchanged value.
        this.multiPointOptions.MinPointCount = value;
        this.OnPropertyChanged("MinPointCount");
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public short GetMinAllowedPointCount() => this.multiPointOptions.MinAllowedPointCount;

    [Bindable(true)]
    public short MaxPointCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.multiPointOptions.MaxPointCount;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this.multiPointOptions.MaxPointCount = value;
        this.OnPropertyChanged("MaxPointCount");
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public short GetMaxAllowedPointCount() => this.multiPointOptions.MaxAllowedPointCount;
  }
}
