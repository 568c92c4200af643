/*
 * Sets the longest string the generator may produce for a MySQL column. It maps the TEXT family of
 * type names to fixed length limits and leaves every other type name to the base class rule.
 */
using System;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
    [Serializable]
    public class MySqlVarcharGeneratorOptions : StringGeneratorOptions
    {
        public MySqlVarcharGeneratorOptions()
            : this(null, null)
        { }

        public MySqlVarcharGeneratorOptions(IIocContainer container, DgColumn column)
            : base(container, column)
        { }

        protected override int GetMaxStringAllowedLenght(DgColumn column)
        {
            // Names are compared case-insensitively under the invariant culture, so "text" and
            // "Text" both give 65535. LONGTEXT gets the same 16777215 as MEDIUMTEXT.
            if (column.DataType.Name.Equals("TINYTEXT", StringComparison.InvariantCultureIgnoreCase))
                return 255;
            if (column.DataType.Name.Equals("TEXT", StringComparison.InvariantCultureIgnoreCase))
                return 65535;
            if (column.DataType.Name.Equals("MEDIUMTEXT", StringComparison.InvariantCultureIgnoreCase) ||
                column.DataType.Name.Equals("LONGTEXT", StringComparison.InvariantCultureIgnoreCase))
                return 16777215;
            return base.GetMaxStringAllowedLenght(column);
        }
    }
}
