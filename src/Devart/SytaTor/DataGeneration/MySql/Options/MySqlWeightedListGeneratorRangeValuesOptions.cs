using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Options.Intervals;

namespace Devart.SytaTor.DataGeneration.MySql.Options {

    [Serializable]
	public class MySqlWeightedListGeneratorRangeValuesOptions : WeightedListGeneratorRangeValuesOptions {
		public MySqlWeightedListGeneratorRangeValuesOptions() { }
		public MySqlWeightedListGeneratorRangeValuesOptions(DgColumn column, DgSettings settings)
			: base(column, settings) { }

		/// <summary>
		/// Two ranges for the column type, weighted 25 and 15, whose values have the CLR type the
		/// single-value list uses for that type. A type name not listed yields an empty list.
		/// </summary>
		protected override IEnumerable<WeightedListItem> GetWeightedListRangeValuesDefaults(DgColumnType columnType) {
			List<WeightedListItem> ranges = new List<WeightedListItem>(2);
			switch(columnType.Name) {
				case "TINYINT":
				case "SMALLINT":
					AddRanges(ranges, (short)1, (short)11, (short)33);
					break;
				case "INT":
				case "MEDIUMINT":
					AddRanges(ranges, 1, 11, 33);
					break;
				case "BIGINT":
					AddRanges(ranges, 1L, 11L, 33L);
					break;
				case "FLOAT":
					AddRanges(ranges, 1f, 11f, 33f);
					break;
				case "DOUBLE":
					AddRanges(ranges, 1d, 11d, 33d);
					break;
				case "DECIMAL":
				case "NUMERIC":
					// Without integer digits only fractions fit, and with one integer digit only
					// single digits do.
					if(columnType.Precision == columnType.Scale)
						AddRanges(ranges, 0.1M, 0.2M, 0.3M);
					else if(columnType.Precision - columnType.Scale == 1)
						AddRanges(ranges, 1M, 2M, 3M);
					else
						AddRanges(ranges, 1M, 11M, 33M);
					break;
				case "TIME":
					AddRanges(ranges, new TimeSpan(0, 0, 1), new TimeSpan(7, 7, 7), new TimeSpan(11, 11, 11));
					break;
				case "DATE":
					AddRanges(ranges, new DateTime(1970, 1, 1), new DateTime(2007, 7, 7), new DateTime(2011, 11, 11));
					break;
				case "DATETIME":
					AddRanges(ranges, new DateTime(1970, 1, 1, 0, 0, 1), new DateTime(2007, 7, 7, 7, 7, 7), new DateTime(2011, 11, 11, 11, 11, 11));
					break;
			}
			return ranges;
		}

		private static void AddRanges(List<WeightedListItem> ranges, object min, object middle, object max) {
			ranges.Add(new WeightedListItem(new Interval(min, middle), 25));
			ranges.Add(new WeightedListItem(new Interval(middle, max), 15));
		}
	}
}
