/*
 * Builds a composite view model for geometry generation that owns one child view model per shape
 * kind: point, line string, polygon, multipoint, multi-line string and multipolygon. The
 * constructor hands each child the matching sub-options object from the geometry options, so edits
 * made through a child land directly in the shared options tree. Each child's PropertyChanged is
 * routed through OnChildPropertyChanged, which re-raises it on this object under the same name. A
 * single listener on the parent therefore sees changes made in any child.
 */
using Devart.SytaTor.DataGeneration.Views;
using System.ComponentModel;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration;
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Interfaces;
namespace GeometryGenerator
{
  internal class GeometryViewModel : GeneratorOptionsViewModel
  {
    /// <summary>
    /// The child view models are assigned once, in the constructor, through the private setters and
    /// are read through the public Get methods; this class does not replace them afterwards.
    /// </summary>
    private PointGenerator.PointViewModel pointViewModel;
    private LineStringGenerator.LineStringViewModel lineStringViewModel;
    private PolygonGenerator.PolygonViewModel polygonViewModel;
    private MultiPointGenerator.MultiPointViewModel multiPointViewModel;
    private MultiLineStringGenerator.MultiLineStringViewModel multiLineStringViewModel;
    private MultiPolygonGenerator.MultiPolygonViewModel multiPolygonViewModel;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public GeometryViewModel(IGeneratorOptions options)
      : base(options)
    {
      // This throws InvalidCastException if options is not a MySqlGeometryGeneratorOptions;
      // GeometryCollectionViewModel passes its own options object through here as well.
      MySqlGeometryGeneratorOptions generatorOptions = (MySqlGeometryGeneratorOptions) options;
      // Each child is stored before its event is hooked, because the subscription reads the child
      // back through the getter; swapping the two lines would dereference a null field.
      this.SetPointViewModel(new PointGenerator.PointViewModel(generatorOptions.PointGeneratorOptions));
      this.GetPointViewModel().PropertyChanged += new PropertyChangedEventHandler(this.OnChildPropertyChanged);
      this.SetLineStringViewModel(new LineStringGenerator.LineStringViewModel(generatorOptions.LineStringGeneratorOptions));
      this.GetLineStringViewModel().PropertyChanged += new PropertyChangedEventHandler(this.OnChildPropertyChanged);
      this.SetPolygonViewModel(new PolygonGenerator.PolygonViewModel(generatorOptions.PolygonGeneratorOptions));
      this.GetPolygonViewModel().PropertyChanged += new PropertyChangedEventHandler(this.OnChildPropertyChanged);
      this.SetMultiPointViewModel(new MultiPointGenerator.MultiPointViewModel(generatorOptions.MultiPointGeneratorOptions));
      this.GetMultiPointViewModel().PropertyChanged += new PropertyChangedEventHandler(this.OnChildPropertyChanged);
      this.SetMultiLineStringViewModel(new MultiLineStringGenerator.MultiLineStringViewModel(generatorOptions.MultiLineStringGeneratorOptions));
      this.GetMultiLineStringViewModel().PropertyChanged += new PropertyChangedEventHandler(this.OnChildPropertyChanged);
      this.SetMultiPolygonViewModel(new MultiPolygonGenerator.MultiPolygonViewModel(generatorOptions.MultiPolygonGeneratorOptions));
      this.GetMultiPolygonViewModel().PropertyChanged += new PropertyChangedEventHandler(this.OnChildPropertyChanged);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PointGenerator.PointViewModel GetPointViewModel() => this.pointViewModel;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetPointViewModel(PointGenerator.PointViewModel value) => this.pointViewModel = value;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public LineStringGenerator.LineStringViewModel GetLineStringViewModel() => this.lineStringViewModel;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetLineStringViewModel(LineStringGenerator.LineStringViewModel value) => this.lineStringViewModel = value;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PolygonGenerator.PolygonViewModel GetPolygonViewModel() => this.polygonViewModel;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetPolygonViewModel(PolygonGenerator.PolygonViewModel value) => this.polygonViewModel = value;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MultiPointGenerator.MultiPointViewModel GetMultiPointViewModel() => this.multiPointViewModel;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetMultiPointViewModel(MultiPointGenerator.MultiPointViewModel value) => this.multiPointViewModel = value;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MultiLineStringGenerator.MultiLineStringViewModel GetMultiLineStringViewModel() => this.multiLineStringViewModel;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetMultiLineStringViewModel(MultiLineStringGenerator.MultiLineStringViewModel value) => this.multiLineStringViewModel = value;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MultiPolygonGenerator.MultiPolygonViewModel GetMultiPolygonViewModel() => this.multiPolygonViewModel;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetMultiPolygonViewModel(MultiPolygonGenerator.MultiPolygonViewModel value) => this.multiPolygonViewModel = value;

    /// <summary>
    /// Only the property name is passed on and the child sender is dropped. Names shared by several
    /// children therefore reach the parent's listeners looking the same, such as MinX on the point
    /// and polygon models or MinPointCount on the line string and multipoint models.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnChildPropertyChanged(object sender, PropertyChangedEventArgs e) => this.OnPropertyChanged(e.PropertyName);
  }
}
