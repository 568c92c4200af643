/*
 * Exposes the X and Y coordinate ranges of generated points as four bindable short properties over
 * a MySqlPointGeneratorOptions object, and serves as the base for the line string, polygon and
 * multipoint view models. Getters read the options on every access, so changes made to the options
 * elsewhere show up on the next read. Setters store the value and then raise PropertyChanged by
 * name.
 */
using Devart.SytaTor.DataGeneration.Views;
using System.ComponentModel;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration;
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Interfaces;
namespace PointGenerator
{
  internal class PointViewModel : GeneratorOptionsViewModel
  {
    private MySqlPointGeneratorOptions pointOptions;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PointViewModel(IGeneratorOptions options)
      : base(options)
    {
      // Derived view models pass their own options object through here, so this cast runs first
      // for all of them and fails with InvalidCastException for any object that is not a
      // MySqlPointGeneratorOptions.
      this.pointOptions = (MySqlPointGeneratorOptions) options;
    }

    [Bindable(true)]
    public short MinX
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.pointOptions.MinX;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        // The values are shorts, so they range from -32768 to 32767, and nothing here keeps MinX
        // at or below MaxX.
        this.pointOptions.MinX = value;
        this.OnPropertyChanged("MinX");
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public short GetMinAllowedX() => this.pointOptions.MinAllowedX;

    [Bindable(true)]
    public short MaxX
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.pointOptions.MaxX;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this.pointOptions.MaxX = value;
        this.OnPropertyChanged("MaxX");
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public short GetMaxAllowedX() => this.pointOptions.MaxAllowedX;

    [Bindable(true)]
    public short MinY
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.pointOptions.MinY;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this.pointOptions.MinY = value;
        this.OnPropertyChanged("MinY");
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public short GetMinAllowedY() => this.pointOptions.MinAllowedY;

    [Bindable(true)]
    public short MaxY
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => this.pointOptions.MaxY;
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this.pointOptions.MaxY = value;
        this.OnPropertyChanged("MaxY");
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public short GetMaxAllowedY() => this.pointOptions.MaxAllowedY;
  }
}
