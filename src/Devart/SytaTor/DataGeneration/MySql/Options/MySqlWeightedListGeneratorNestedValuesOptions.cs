/*
 * Builds the default nested weighted-list entries for a MySQL column, choosing the values by the
 * name of the column type. Each recognised type yields two groups, and each group holds its own
 * weighted items and carries a group weight. The item values are created in the CLR type that
 * matches the column: short, int, long, decimal, float, double, string, TimeSpan, DateTime or byte
 * arrays. Text and binary types share the two private fill helpers, and the resolved column type
 * helper sends a TEXT-family column to one or the other. A type name that matches no case returns
 * an empty list.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.Shell;

namespace Devart.SytaTor.DataGeneration.MySql.Options {

    [Serializable]
	public class MySqlWeightedListGeneratorNestedValuesOptions : WeightedListGeneratorNestedValuesOptions {
		public MySqlWeightedListGeneratorNestedValuesOptions() { }
		public MySqlWeightedListGeneratorNestedValuesOptions(DgColumn column, DgSettings settings)
			: base(column, settings) { }

		/// <summary>
		/// Overrides the base default supplier; the capacity of 2 matches the two groups that every
		/// handled case adds.
		/// </summary>
		protected override IEnumerable<WeightedListItem> GetWeightedListNestedValuesDefaults(DgColumnType columnType) {
			List<WeightedListItem> subvalues = new List<WeightedListItem>(2);
			switch(columnType.Name) {
				// TINYINT and SMALLINT both use short values, so these two cases build identical
				// lists; INT and MEDIUMINT use int, and BIGINT uses long literals.
				case "TINYINT":
					subvalues.Add(new WeightedListItem(new List<WeightedListItem> {
						new WeightedListItem((short)1, 5),
						new WeightedListItem((short)2, 20),
					}, 40));
					subvalues.Add(new WeightedListItem(new List<WeightedListItem> {
						new WeightedListItem((short)3, 25),
						new WeightedListItem((short)4, 10),
						new WeightedListItem((short)5, 15)
					}, 60));
					break;
				case "SMALLINT":
					subvalues.Add(new WeightedListItem(new List<WeightedListItem> {
						new WeightedListItem((short)1, 5),
						new WeightedListItem((short)2, 20),
					}, 40));
					subvalues.Add(new WeightedListItem(new List<WeightedListItem> {
						new WeightedListItem((short)3, 25),
						new WeightedListItem((short)4, 10),
						new WeightedListItem((short)5, 15)
					}, 60));
					break;
				case "INT":
				case "MEDIUMINT":
					subvalues.Add(new WeightedListItem(new List<WeightedListItem> {
						new WeightedListItem(1, 5),
						new WeightedListItem(2, 20),
					}, 40));
					subvalues.Add(new WeightedListItem(new List<WeightedListItem> {
						new WeightedListItem(3, 25),
						new WeightedListItem(4, 10),
						new WeightedListItem(5, 15)
					}, 60));
					break;
				case "BIGINT":
					subvalues.Add(new WeightedListItem(new List<WeightedListItem> {
						new WeightedListItem(1L, 5),
						new WeightedListItem(2L, 20),
					}, 40));
					subvalues.Add(new WeightedListItem(new List<WeightedListItem> {
						new WeightedListItem(3L, 25),
						new WeightedListItem(4L, 10),
						new WeightedListItem(5L, 15)
					}, 60));
					break;
				case "DECIMAL":
				case "NUMERIC":
					decimal v1;
					decimal v2;
					decimal v3;
					decimal v4;
					decimal v5;
					// When precision equals scale the column has no integer digits, so the whole
					// numbers 1 to 5 would not fit. DECIMAL(2,2), for instance, gets 0.1 to 0.5,
					// while DECIMAL(10,2) gets 1 to 5.
					if(columnType.Precision == columnType.Scale) {
						v1 = 0.1M;
						v2 = 0.2M;
						v3 = 0.3M;
						v4 = 0.4M;
						v5 = 0.5M;
					}
					else {
						v1 = 1M;
						v2 = 2M;
						v3 = 3M;
						v4 = 4M;
						v5 = 5M;
					}
					subvalues.Add(new WeightedListItem(new List<WeightedListItem> {
						new WeightedListItem(v1, 5),
						new WeightedListItem(v2, 20),
					}, 40));
					subvalues.Add(new WeightedListItem(new List<WeightedListItem> {
						new WeightedListItem(v3, 25),
						new WeightedListItem(v4, 10),
						new WeightedListItem(v5, 15)
					}, 60));
					break;
				case "FLOAT":
					subvalues.Add(new WeightedListItem(new List<WeightedListItem> {
						new WeightedListItem(1f, 5),
						new WeightedListItem(2f, 20),
					}, 40));
					subvalues.Add(new WeightedListItem(new List<WeightedListItem> {
						new WeightedListItem(3f, 25),
						new WeightedListItem(4f, 10),
						new WeightedListItem(5f, 15)
					}, 60));
					break;
				case "DOUBLE":
					subvalues.Add(new WeightedListItem(new List<WeightedListItem> {
						new WeightedListItem(1d, 5),
						new WeightedListItem(2d, 20),
					}, 40));
					subvalues.Add(new WeightedListItem(new List<WeightedListItem> {
						new WeightedListItem(3d, 25),
						new WeightedListItem(4d, 10),
						new WeightedListItem(5d, 15)
					}, 60));
					break;
				case "TINYTEXT":
				case "MEDIUMTEXT":
				case "LONGTEXT":
				case "TEXT":
					// The same TEXT-family names can describe binary columns, so the resolved
					// column type helper decides between byte-array and string defaults.
					if(Container.Resolve<IDgColumnTypeHelper>().IsBinary(columnType))
						FillBinaryValues(subvalues);
					else
						FillTextValues(subvalues);
					break;
				case "CHAR":
				case "NCHAR":
				case "VARCHAR":
				case "NVARCHAR":
					FillTextValues(subvalues);
					break;
				// The temporal cases differ from the others: each group holds two items, and the
				// second group carries weight 5 rather than 60.
				case "TIME":
					subvalues.Add(new WeightedListItem(new List<WeightedListItem> {
						new WeightedListItem(new TimeSpan(0, 0, 1), 5),
						new WeightedListItem(new TimeSpan(7, 7, 7), 20),
					}, 40));
					subvalues.Add(new WeightedListItem(new List<WeightedListItem> {
						new WeightedListItem(new TimeSpan(11, 11, 11), 5),
						new WeightedListItem(new TimeSpan(12, 12, 12), 10),
					}, 5));
					break;
				case "DATE":
					subvalues.Add(new WeightedListItem(new List<WeightedListItem> {
						new WeightedListItem(new DateTime(1970, 1, 1), 5),
						new WeightedListItem(new DateTime(1999, 1, 1), 20),
					}, 40));
					subvalues.Add(new WeightedListItem(new List<WeightedListItem> {
						new WeightedListItem(new DateTime(2000, 1, 1), 5),
						new WeightedListItem(new DateTime(2007, 7, 7), 10),
					}, 5));
					break;
				case "DATETIME":
					subvalues.Add(new WeightedListItem(new List<WeightedListItem> {
						new WeightedListItem(new DateTime(1970, 1, 1, 0, 0, 1), 5),
						new WeightedListItem(new DateTime(1999, 1, 1, 0, 0, 1), 20),
					}, 40));
					subvalues.Add(new WeightedListItem(new List<WeightedListItem> {
						new WeightedListItem(new DateTime(2000, 1, 1, 1, 1, 1), 5),
						new WeightedListItem(new DateTime(2007, 7, 7, 7, 7, 7), 10),
					}, 5));
					break;
				case "BINARY":
				case "VARBINARY":
				case "TINYBLOB":
				case "BLOB":
				case "MEDIUMBLOB":
				case "LONGBLOB":
					FillBinaryValues(subvalues);
					break;
			}
			return subvalues;
		}

		/// <summary>
		/// Adds two groups of single-letter strings. The group weighted 40 has item weights 5 and
		/// 20, and the group weighted 60 has 25, 10 and 15, the same layout the numeric cases use.
		/// </summary>
		private void FillTextValues(List<WeightedListItem> values) {
			values.Add(new WeightedListItem(new List<WeightedListItem> {
				new WeightedListItem("A", 5), 
				new WeightedListItem("B", 20)
			}, 40));
			values.Add(new WeightedListItem(new List<WeightedListItem> {
				new WeightedListItem("C", 25),
				new WeightedListItem("D", 10),
				new WeightedListItem("E", 15)
			}, 60));
		}
		/// <summary>
		/// Mirrors the text layout with single-byte arrays; each item gets its own new array, so no
		/// two entries share a buffer.
		/// </summary>
		private void FillBinaryValues(List<WeightedListItem> values) {
			values.Add(new WeightedListItem(new List<WeightedListItem> {
				new WeightedListItem(new byte[] { 17 }, 5), 
				new WeightedListItem(new byte[] { 34 }, 20)
			}, 40));
			values.Add(new WeightedListItem(new List<WeightedListItem> {
				new WeightedListItem(new byte[] { 51 }, 25),
				new WeightedListItem(new byte[] { 68 }, 10),
				new WeightedListItem(new byte[] { 85 }, 15)
			}, 60));
		}
	}
}
