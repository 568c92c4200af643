/*
 * Exposes the minimum and maximum number of spatial objects per generated geometry collection as
 * bindable properties over an options object. These sit on top of the six per-shape child view
 * models it inherits from GeometryViewModel. Each setter writes straight into the options and then
 * raises PropertyChanged with its own property name. The allowed bounds are read back from the
 * options through plain methods on each call.
 */
using Devart.SytaTor.DataGeneration.Views;
using System.ComponentModel;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration;
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Interfaces;
namespace GeometryCollectionGenerator
{
  internal class GeometryCollectionViewModel : GeometryGenerator.GeometryViewModel
  {
    private MySqlGeometryCollectionGeneratorOptions geometryCollectionOptions;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public GeometryCollectionViewModel(IGeneratorOptions options)
      : base(options)
    {
      // The base constructor has already cast this same object to MySqlGeometryGeneratorOptions,
      // so the instance passed in must pass both casts or construction ends with an
      // InvalidCastException.
      this.geometryCollectionOptions = (MySqlGeometryCollectionGeneratorOptions) options;
    }

    [Bindable(true)]
    public short MinSpatialObjectsCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.geometryCollectionOptions.MinSpatialObjectsCount;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        // The value is stored as given: this setter does not compare it with
        // GetMinAllowedSpatialObjectsCount or MaxSpatialObjectsCount, and it raises the
        // notification even when the value is unchanged.
        this.geometryCollectionOptions.MinSpatialObjectsCount = value;
        this.OnPropertyChanged("MinSpatialObjectsCount");
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public short GetMinAllowedSpatialObjectsCount() => this.geometryCollectionOptions.MinAllowedSpatialObjectsCount;

    [Bindable(true)]
    public short MaxSpatialObjectsCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.geometryCollectionOptions.MaxSpatialObjectsCount;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this.geometryCollectionOptions.MaxSpatialObjectsCount = value;
        this.OnPropertyChanged("MaxSpatialObjectsCount");
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public short GetMaxAllowedSpatialObjectsCount() => this.geometryCollectionOptions.MaxAllowedSpatialObjectsCount;
  }
}
