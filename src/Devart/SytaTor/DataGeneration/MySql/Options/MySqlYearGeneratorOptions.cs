/*
 * Gives the value range for generating MySQL YEAR data as Int16. Both the default and the allowed
 * bounds are fixed at 1901 to 2155, so the defaults equal the limits and none of them depends on
 * the column.
 */
using System;
using System.Xml.Serialization;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Options;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
    [Serializable]
    public class MySqlYearGeneratorOptions : NumericGeneratorOptions<Int16>
    {
        
        /// <summary>
        /// Passes no container and no column, because the fixed range below needs neither.
        /// </summary>
        public MySqlYearGeneratorOptions()
            : this(null, null)
        { }
        
        public MySqlYearGeneratorOptions(IIocContainer container, DgColumn column)
            : base(container, column)
        { }
        
        public override NumericalType NumericalType
        {
            get { return NumericalType.CustomValue; }
        }
        
        public override  Int16 DefaultMaxValue
        {
            get { return 2155; }
        }
        
        public override Int16 DefaultMinValue
        {
            get { return 1901; }
        }
        
        public override Int16 MinAllowedValue
        {
            get { return 1901; }
        }
        
        public override Int16 MaxAllowedValue
        {
            get { return 2155;}
        }
    }
}
