/*
 * Caps the text length for lorem ipsum generation at the limit of the MySQL text column being
 * filled.
 */
using System;
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Options;
namespace Devart.SytaTor.DataGeneration.MySql.Options
{
  /// <summary>
  /// MySqlLoremIpsumGeneratorOptions.
  /// </summary>
  [Serializable]
  public class MySqlLoremIpsumGeneratorOptions : LoremIpsumGeneratorOptions
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public MySqlLoremIpsumGeneratorOptions()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MySqlLoremIpsumGeneratorOptions(Devart.Shell.IIocContainer container, DgColumn column)
      : base(container, column)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override int GetMaxStringAllowedLenght(DgColumn column)
    {
      if (column == null)
        return base.GetMaxStringAllowedLenght(column);
      // Type names match case-insensitively; TINYTEXT gives 255 and TEXT gives 65535.
      if (column.DataType.Name.Equals("TINYTEXT", StringComparison.InvariantCultureIgnoreCase))
        return 255;
      if (column.DataType.Name.Equals("TEXT", StringComparison.InvariantCultureIgnoreCase))
        return 65535;
      // MEDIUMTEXT and LONGTEXT both get 16777215. Any other type, like a null column above, falls
      // back to the base limit.
      return column.DataType.Name.Equals("MEDIUMTEXT", StringComparison.InvariantCultureIgnoreCase) || column.DataType.Name.Equals("LONGTEXT", StringComparison.InvariantCultureIgnoreCase) ? 16777215 : base.GetMaxStringAllowedLenght(column);
    }
  }
}
