/*
 * Gives the value range for generating MySQL unsigned big-integer data as ulong. Both the default
 * and the allowed bounds cover the full ulong span, 0 to 18446744073709551615. The range is fixed,
 * and nothing reads the column to narrow it.
 */
using System;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Options;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
    [Serializable]
    public class MySqlUnsignedBigIntGeneratorOptions : NumericGeneratorOptions<ulong>
    {
        private ulong defaultMinValue = 0;
        /// <summary>
        /// This literal equals ulong.MaxValue, so the default maximum is the same as
        /// MaxAllowedValue and generation defaults to the widest span.
        /// </summary>
        private ulong defaultMaxValue = 18446744073709551615;

        public MySqlUnsignedBigIntGeneratorOptions()
            :base(null, null)
        {}

        public MySqlUnsignedBigIntGeneratorOptions(IIocContainer container, DgColumn column)
            : base(container, column)
        {}

        public override NumericalType NumericalType
        {
            get { return NumericalType.CustomValue; }
        }

        public override ulong DefaultMaxValue
        {
            get { return defaultMaxValue; }
        }

        public override ulong DefaultMinValue
        {
            get { return defaultMinValue; }
        }

        public override ulong MinAllowedValue
        {
            get { return 0; }
        }

        public override ulong MaxAllowedValue
        {
            get { return ulong.MaxValue; }
        }
    }
}
