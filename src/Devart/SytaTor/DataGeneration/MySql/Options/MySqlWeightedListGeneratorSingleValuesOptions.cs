/*
 * Builds the default weighted list of single values for a MySQL column type. Each case adds three
 * values with weights 25, 15 and 10, except BOOL, which adds two. Values are boxed as short for
 * BOOL, TINYINT and SMALLINT, and int for INT and MEDIUMINT. BIGINT uses long, DOUBLE double,
 * FLOAT float and DECIMAL/NUMERIC decimal. Dates and times use DateTime or TimeSpan, and text and
 * binary types use strings or byte arrays.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Validate;
using Devart.Shell;
using Devart.Shell.Controls;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
	[Serializable]
	public class MySqlWeightedListGeneratorSingleValuesOptions : WeightedListGeneratorSingleValuesOptions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlWeightedListGeneratorSingleValuesOptions()
		{
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlWeightedListGeneratorSingleValuesOptions(IIocContainer container)
			: base(container)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlWeightedListGeneratorSingleValuesOptions(DgColumn column, DgSettings settings)
			: base(column, settings)
		{
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override IEnumerable<WeightedListItem> GetWeightedListSingleValuesDefaults(DgColumnType dbColumnType)
		{
			// A capacity of three covers the largest branch. For an unlisted name, or one in
			// another letter case, the method returns this list empty, not null.
			var values = new List<WeightedListItem>(3);
			switch (dbColumnType.Name)
			{
				case "BOOL":
					// BOOL gets only two entries: 1 with weight 25 and 0 with weight 15.
					values.Add(new WeightedListItem(((short)1), 25));
					values.Add(new WeightedListItem(((short)0), 15));
					break;
				case "TINYINT":
					values.Add(new WeightedListItem(((short)11), 25));
					values.Add(new WeightedListItem(((short)22), 15));
					values.Add(new WeightedListItem(((short)33), 10));
					break;
				case "SMALLINT":
					values.Add(new WeightedListItem(((short)11), 25));
					values.Add(new WeightedListItem(((short)22), 15));
					values.Add(new WeightedListItem(((short)33), 10));
					break;
				case "INT":
				case "MEDIUMINT":
					// Without a cast these are int literals, unlike the short, long, double and
					// float values in the neighbouring cases.
					values.Add(new WeightedListItem((11), 25));
					values.Add(new WeightedListItem((22), 15));
					values.Add(new WeightedListItem((33), 10));
					break;
				case "BIGINT":
					values.Add(new WeightedListItem(((long)11), 25));
					values.Add(new WeightedListItem(((long)22), 15));
					values.Add(new WeightedListItem(((long)33), 10));
					break;
				case "DOUBLE":
					values.Add(new WeightedListItem(((double)11), 25));
					values.Add(new WeightedListItem(((double)22), 15));
					values.Add(new WeightedListItem(((double)33), 10));
					break;
				case "FLOAT":
					values.Add(new WeightedListItem(((float)11), 25));
					values.Add(new WeightedListItem(((float)22), 15));
					values.Add(new WeightedListItem(((float)33), 10));
					break;
				case "DECIMAL":
				case "NUMERIC":
					// The values depend on how many integer digits Precision − Scale leaves.
					// DECIMAL(3,3) leaves none, so it gets 0.1, 0.2 and 0.3. DECIMAL(5,4) leaves
					// one, so it gets 1, 2 and 3.
					decimal minValue, midValue, maxValue;
					if (dbColumnType.Precision == dbColumnType.Scale)
					{
						minValue = 0.1m;
						midValue = 0.2m;
						maxValue = 0.3m;
					}
					else
						if (dbColumnType.Precision - dbColumnType.Scale == 1)
						{
							minValue = decimal.One;
							midValue = new decimal(2);
							maxValue = new decimal(3);
						}
						else
						{
							minValue = new decimal(11);
							midValue = new decimal(22);
							maxValue = new decimal(33);
						}
					values.Add(new WeightedListItem(minValue, 25));
					values.Add(new WeightedListItem(midValue, 15));
					values.Add(new WeightedListItem(maxValue, 10));
					break;
				case "TEXT":
				case "TINYTEXT":
				case "MEDIUMTEXT":
				case "LONGTEXT":
					// The helper is resolved on each call. Text the helper reports as binary gets
					// byte arrays instead of the letters A, B and C.
					if (Container.Resolve<IDgColumnTypeHelper>().IsBinary(dbColumnType))
						FillBinaryValues(values);
					else
						FillStringValues(values);
					break;
				case "CHAR":
				case "NCHAR":
				case "VARCHAR":
				case "NVARCHAR":
					FillStringValues(values);
					break;
				case "TIME":
					// TIME gets 00:00:01, 07:07:07 and 11:11:11.
					values.Add(new WeightedListItem(new TimeSpan(0, 0, 1), 25));
					values.Add(new WeightedListItem(new TimeSpan(7, 7, 7), 15));
					values.Add(new WeightedListItem(new TimeSpan(11, 11, 11), 10));
					break;
				case "DATE":
					values.Add(new WeightedListItem(new DateTime(1970, 1, 1), 25));
					values.Add(new WeightedListItem(new DateTime(2007, 7, 7), 15));
					values.Add(new WeightedListItem(new DateTime(2011, 11, 11), 10));
					break;
				case "DATETIME":
					// DATETIME uses the same three dates as DATE, with a time added: one second
					// past midnight, then 07:07:07, then 11:11:11.
					values.Add(new WeightedListItem(new DateTime(1970, 1, 1, 0, 0, 1), 25));
					values.Add(new WeightedListItem(new DateTime(2007, 7, 7, 7, 7, 7), 15));
					values.Add(new WeightedListItem(new DateTime(2011, 11, 11, 11, 11, 11), 10));
					break;
				case "BINARY":
				case "VARBINARY":
				case "BLOB":
				case "TINYBLOB":
				case "MEDIUMBLOB":
				case "LONGBLOB":
					FillBinaryValues(values);
					break;
			}
			return values;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void FillStringValues(List<WeightedListItem> values)
		{
			values.Add(new WeightedListItem(("A"), 25));
			values.Add(new WeightedListItem(("B"), 15));
			values.Add(new WeightedListItem(("C"), 10));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void FillBinaryValues(List<WeightedListItem> values)
		{
			values.Add(new WeightedListItem((new byte[] { 17 }), 25));
			values.Add(new WeightedListItem((new byte[] { 34 }), 15));
			values.Add(new WeightedListItem((new byte[] { 51 }), 10));
		}
	}
}
