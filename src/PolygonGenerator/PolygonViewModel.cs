/*
 * Adds the minimum and maximum vertex count of a generated polygon to the coordinate ranges
 * inherited from PointViewModel, and is itself the base of MultiPolygonViewModel. Each setter
 * writes into the shared options object and then raises PropertyChanged with its own name. The Get
 * methods report the permitted bounds held by the options.
 */
using Devart.SytaTor.DataGeneration.Views;
using System.ComponentModel;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration;
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Interfaces;
namespace PolygonGenerator
{
  internal class PolygonViewModel : PointGenerator.PointViewModel
  {
    private MySqlPolygonGeneratorOptions polygonOptions;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PolygonViewModel(IGeneratorOptions options)
      : base(options)
    {
      this.polygonOptions = (MySqlPolygonGeneratorOptions) options;
    }

    [Bindable(true)]
    public short MinVertexCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.polygonOptions.MinVertexCount;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        // The value is stored as given; this setter does not compare it with
        // GetMinAllowedVertexCount or MaxVertexCount.
        this.polygonOptions.MinVertexCount = value;
        this.OnPropertyChanged("MinVertexCount");
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public short GetMinAllowedVertexCount() => this.polygonOptions.MinAllowedVertexCount;

    [Bindable(true)]
    public short MaxVertexCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.polygonOptions.MaxVertexCount;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this.polygonOptions.MaxVertexCount = value;
        this.OnPropertyChanged("MaxVertexCount");
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public short GetMaxAllowedVertexCount() => this.polygonOptions.MaxAllowedVertexCount;
  }
}
