/*
 * Supplies the default regular expressions for weighted-list generation on MySQL columns:
 * GetWeightedListRegexValuesDefaults picks a pattern pair by type name and AddExpressions appends
 * the pair in order with fixed weights. Only the text family asks the container's column type
 * helper whether the column is binary; every other branch depends on the name alone.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Options {

    [Serializable]
	public class MySqlWeightedListGeneratorRegexValuesOptions : WeightedListGeneratorRegexValuesOptions {
		public MySqlWeightedListGeneratorRegexValuesOptions() { }
		public MySqlWeightedListGeneratorRegexValuesOptions(DgColumn column, DgSettings settings)
			: base(column, settings) { }

		/// <summary>
		/// Two expressions for the column type, weighted 25 and 15: short and longer numbers, times,
		/// dates, words or hex pairs. A type name not listed yields an empty list.
		/// </summary>
		protected override IEnumerable<WeightedListItem> GetWeightedListRegexValuesDefaults(DgColumnType columnType) {
			// Capacity 2 fits the single pair that any branch adds.
			List<WeightedListItem> expressions = new List<WeightedListItem>(2);
			// Names match exactly and case-sensitively, so a lower-case "int" or an unlisted type
			// such as YEAR yields no items.
			switch(columnType.Name) {
				case "TINYINT":
					AddExpressions(expressions, @"[1-9]", @"[1-9]\d");
					break;
				case "SMALLINT":
				case "MEDIUMINT":
				case "INT":
				case "BIGINT":
					// At most three digits, then exactly four: 1 to 999 and 1000 to 9999, within
					// SMALLINT's signed maximum of 32767.
					AddExpressions(expressions, @"[1-9]\d{0,2}", @"[1-9]\d{3}");
					break;
				case "FLOAT":
				case "DOUBLE":
				case "DECIMAL":
					AddExpressions(expressions, @"[1-9]\.\d", @"[1-9]\d\.\d");
					break;
				case "TIME":
					AddExpressions(expressions, @"0\d:[0-5]\d:[0-5]\d", @"1\d:[0-5]\d:[0-5]\d");
					break;
				case "DATE":
					// Months run 01 to 09 and days take [0-2][1-9], e.g. 1984-07-21, so days 10,
					// 20 and 30 never appear.
					AddExpressions(expressions, @"19\d\d-0[1-9]-[0-2][1-9]", @"20[0-2]\d-0[1-9]-[0-2][1-9]");
					break;
				case "DATETIME":
					AddExpressions(expressions, @"19\d\d-0[1-9]-[0-2][1-9] 0\d:[0-5]\d:[0-5]\d", @"20[0-2]\d-0[1-9]-[0-2][1-9] 1\d:[0-5]\d:[0-5]\d");
					break;
				case "CHAR":
				case "VARCHAR":
				case "TEXT":
				case "TINYTEXT":
				case "MEDIUMTEXT":
				case "LONGTEXT":
					// Text columns flagged binary get hex pairs like the BLOB family.
					if(Container.Resolve<IDgColumnTypeHelper>().IsBinary(columnType))
						AddExpressions(expressions, @"(\h{2})+", @"(\h{2}){4}");
					else
						AddExpressions(expressions, @"[A-Z][a-z]{2,8}", @"[A-Z]{2}\d{3}");
					break;
				case "BINARY":
				case "VARBINARY":
				case "BLOB":
				case "TINYBLOB":
				case "MEDIUMBLOB":
				case "LONGBLOB":
					AddExpressions(expressions, @"(\h{2})+", @"(\h{2}){4}");
					break;
			}
			return expressions;
		}

		private static void AddExpressions(List<WeightedListItem> expressions, string shorter, string longer) {
			expressions.Add(new WeightedListItem(shorter, 25));
			expressions.Add(new WeightedListItem(longer, 15));
		}
	}
}
