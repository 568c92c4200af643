/*
 * Gives the value range for generating MySQL unsigned integer data as uint. Both the default and
 * the allowed bounds are fixed at the full span, 0 to 4294967295.
 */
using System;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Options;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
    [Serializable]
    public class MySqlUnsignedIntegerGeneratorOptions : NumericGeneratorOptions<uint>
    {
        private uint defaultMinValue = 0;
        /// <summary>
        /// This literal equals uint.MaxValue, the same bound that MaxAllowedValue returns.
        /// </summary>
        private uint defaultMaxValue = 4294967295;

        public MySqlUnsignedIntegerGeneratorOptions()
            :base(null, null)
        {}

        public MySqlUnsignedIntegerGeneratorOptions(IIocContainer container, DgColumn column)
            : base(container, column)
        {
            // Only this constructor sets MinValue to 0, after the base constructor has run. The
            // parameterless constructor calls the base directly with nulls and skips this
            // assignment.
            MinValue = 0;
        }

        public override NumericalType NumericalType
        {
            get { return NumericalType.CustomValue; }
        }

        public override UInt32 DefaultMaxValue
        {
            get { return defaultMaxValue; }
        }

        public override UInt32 DefaultMinValue
        {
            get { return defaultMinValue; }
        }

        public override UInt32 MinAllowedValue
        {
            get { return 0; }
        }

        public override UInt32 MaxAllowedValue
        {
            get { return uint.MaxValue; }
        }
    }
}
