/*
 * Adds the minimum and maximum number of polygons in a generated multipolygon to the vertex count
 * and coordinate settings inherited through PolygonViewModel and PointViewModel. Reads and writes
 * go straight to the options object given to the constructor, and each setter raises
 * PropertyChanged with the property name after it stores the value.
 */
using Devart.SytaTor.DataGeneration.Views;
using System.ComponentModel;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration;
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Interfaces;
namespace MultiPolygonGenerator
{
  internal class MultiPolygonViewModel : PolygonGenerator.PolygonViewModel
  {
    private MySqlMultiPolygonGeneratorOptions multiPolygonOptions;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MultiPolygonViewModel(IGeneratorOptions options)
      : base(options)
    {
      // This cast runs after the point and polygon casts in the base constructors, so the one
      // object must satisfy all three.
      this.multiPolygonOptions = (MySqlMultiPolygonGeneratorOptions) options;
    }

    [Bindable(true)]
    public short MinPolygonCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.multiPolygonOptions.MinPolygonCount;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this.multiPolygonOptions.MinPolygonCount = value;
        this.OnPropertyChanged("MinPolygonCount");
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public short GetMinAllowedPolygonCount() => this.multiPolygonOptions.MinAllowedPolygonCount;

    [Bindable(true)]
    public short MaxPolygonCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.multiPolygonOptions.MaxPolygonCount;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this.multiPolygonOptions.MaxPolygonCount = value;
        this.OnPropertyChanged("MaxPolygonCount");
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public short GetMaxAllowedPolygonCount() => this.multiPolygonOptions.MaxAllowedPolygonCount;
  }
}
