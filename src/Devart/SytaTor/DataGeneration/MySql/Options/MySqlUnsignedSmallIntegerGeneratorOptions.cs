/*
 * Gives the value range for generating MySQL unsigned small-integer data as UInt16. Both the
 * default and the allowed bounds cover the full ushort span, 0 to 65535, with no narrowing for a
 * particular column.
 */
using System;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Options;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
    [Serializable]
    public class MySqlUnsignedSmallIntegerGeneratorOptions : NumericGeneratorOptions<UInt16>
    {
        /// <summary>
        /// This field is never assigned, so it keeps the default 0 and DefaultMinValue returns the
        /// same 0 as MinAllowedValue.
        /// </summary>
        private ushort defaultMinValue;

        /// <summary>
        /// Delegates to the two-argument constructor with no container and no column.
        /// </summary>
        public MySqlUnsignedSmallIntegerGeneratorOptions()
            : this(null, null)
        { }

        public MySqlUnsignedSmallIntegerGeneratorOptions(IIocContainer container, DgColumn column)
            : base(container, column)
        { }

        public override NumericalType NumericalType
        {
            get { return NumericalType.CustomValue; }
        }

        public override UInt16 DefaultMaxValue
        {
            get { return 65535; }
        }

        public override UInt16 DefaultMinValue
        {
            get { return defaultMinValue; }
        }

        public override UInt16 MinAllowedValue
        {
            get { return 0; }
        }

        public override UInt16 MaxAllowedValue
        {
            get { return 65535; }
        }
    }
}
