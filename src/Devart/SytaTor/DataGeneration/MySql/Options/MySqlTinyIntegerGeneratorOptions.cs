/*
 * Supplies the value range for generating data into a MySQL tiny-integer column, held as Int16.
 * The range starts as -128 to 127, and Assign narrows or widens it from the column's data type:
 * precision 1 gives 0 to 1, otherwise the minimum may drop to 0 and an unsigned column raises the
 * maximum to 255. Assign has to run for a column before its range properties are read, since those
 * properties only return the fields Assign rewrites.
 */
using System.ComponentModel;
using System;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Options;
using Devart.Shell;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Interfaces;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
    [Serializable]
    public class MySqlTinyIntegerGeneratorOptions : NumericGeneratorOptions<Int16>
    {
        /// <summary>
        /// These are fields rather than constants because Assign rewrites them; the starting values
        /// are the signed range used until Assign runs.
        /// </summary>
        private short minAllowedValue = -128;
        private short defaultMinValue = -128;
        private short maxAllowedValue = 127;
        private Int16 defaultMaxValue = 127;

        public MySqlTinyIntegerGeneratorOptions()
            : this(null, null)
        { }


        public MySqlTinyIntegerGeneratorOptions(IIocContainer container, DgColumn column)
            : base(container, column)
        { }

        [XmlIgnore]
        public override NumericalType NumericalType
        {
            get { return NumericalType.CustomValue; }
        }

        [XmlIgnore]
        public override Int16 DefaultMaxValue
        {
            get { return defaultMaxValue; }
        }

        [XmlIgnore]
        public override Int16 DefaultMinValue
        {
            get { return defaultMinValue; }
        }

        [XmlIgnore]
        public override Int16 MinAllowedValue
        {
            get { return minAllowedValue; }
        }

        [XmlIgnore]
        public override Int16 MaxAllowedValue
        {
            get { return maxAllowedValue; }
        }

        [XmlIgnore]
        public override object MinIncrement
        {
            get { return 1;}
        }
        public override void Assign(DgColumn column, DgSettings settings)
        {
            base.Assign(column, settings);
            // Precision 1 sets the range to 0 to 1 and returns early, so neither the zero-minimum
            // check nor the unsigned check below can change it.
            if (column.DataType.Precision == 1)
            {
                minAllowedValue = defaultMinValue = 0;
                maxAllowedValue = defaultMaxValue = 1;
                return;
            }

            if (IsDefaultMinValueZero(column))
            {
                minAllowedValue = defaultMinValue = 0;
            }

            // Only the maximum is set here and the minimum comes from the check above. An unsigned
            // TINYINT(3), for example, gets a maximum of 255, but its minimum becomes 0 only if
            // that check passes.
            if (Container.Resolve<IDgColumnTypeHelper>().IsUnsigned(column.DataType))
            {
                defaultMaxValue = maxAllowedValue = 255;
            }
        }
    }
}
