/*
 * Options for generating values of a MySQL ENUM or other enum/set-style column as a weighted list.
 * The list is built once from the values parsed out of the column type: one item per ENUM value,
 * or one per non-empty combination otherwise.
 */
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.Shell;
using MySqlColumnHelpers;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
	[Serializable]
	[XmlInclude(typeof(MySqlEnumItem))]
	public sealed class MySqlEnumGeneratorOptions : GeneratorOptions, INullableOptions, IUniqueableOptions, IValueDistributionOptions, IWeightedListOptions, IEmptyStringOptions
	{
		private bool allowNulls;

		private int nullProportion;

		private bool unique;

		private bool isAlwaysUnique;

		private ValueDistributionMode valueDistributionMode;

		private int seedValue;

		private List<WeightedListItem> values;

		private bool allowEmptyStrings;

		private int emptyStringProportion;

		public bool AllowNulls
		{
			get
			{
				return this.allowNulls;
			}
			set
			{
				this.allowNulls = value;
			}
		}

		public int NullProportion
		{
			get
			{
				return this.nullProportion;
			}
			set
			{
				this.nullProportion = value;
			}
		}

		public bool Unique
		{
			get
			{
				return this.unique;
			}
			set
			{
				this.unique = value;
			}
		}

		public bool IsAlwaysUnique
		{
			get
			{
				return this.isAlwaysUnique;
			}
			set
			{
				this.isAlwaysUnique = value;
			}
		}

		public ValueDistributionMode ValueDistributionMode
		{
			get
			{
				return this.valueDistributionMode;
			}
			set
			{
				this.valueDistributionMode = value;
			}
		}

		public int SeedValue
		{
			get
			{
				return this.seedValue;
			}
			set
			{
				this.seedValue = value;
			}
		}

		public List<WeightedListItem> Values
		{
			get
			{
				return this.values;
			}
			set
			{
				this.values = value;
			}
		}

		public bool IsEmptyStringSupported
		{
			get
			{
				return true;
			}
		}

		public bool AllowEmptyStrings
		{
			get
			{
				return this.allowEmptyStrings;
			}
			set
			{
				this.allowEmptyStrings = value;
			}
		}

		public int EmptyStringProportion
		{
			get
			{
				return this.emptyStringProportion;
			}
			set
			{
				this.emptyStringProportion = value;
			}
		}

		public MySqlEnumGeneratorOptions()
		{
		}

		public MySqlEnumGeneratorOptions(DgColumn column, DgSettings settings) : base(column, settings)
		{
		}

		public override void Assign(DgColumn column, DgSettings settings)
		{
			base.Assign(column, settings);
			// An existing list, such as one restored by deserialization, is kept instead of being
			// rebuilt from the column.
			if (this.Values == null)
			{
				this.InitializeEnumValues(column.DataType);
			}
		}

		private void InitializeEnumValues(DgColumnType columnType)
		{
			IDgColumnTypeHelper dgColumnTypeHelper = base.Container.Resolve<IDgColumnTypeHelper>(new object[0]);
			string[] enumValues = ((MySqlColumnTypeHelper)dgColumnTypeHelper).GetEnumOrSetValues(columnType);
			this.Values = new List<WeightedListItem>();
			if (string.Equals(columnType.Name, "ENUM", StringComparison.OrdinalIgnoreCase))
			{
				// ENUM items get rising weights 10, 20, 30 and so on, in declaration order.
				int weight = 10;
				for (int i = 0; i < enumValues.Length; i++)
				{
					this.Values.Add(new WeightedListItem(new MySqlEnumItem()
					{
						Checked = true,
						Name = enumValues[i]
					}, weight));
					weight = weight + 10;
				}
				return;
			}
			// Every other type name gets one item per non-empty subset, each weighted 10. Bit i of
			// the counter selects value i. For values a and b, counters 1, 2 and 3 give "a", "b"
			// and "a,b".
			long combinationCount = 1 << enumValues.Length;
			StringBuilder stringBuilder = new StringBuilder();
			for (long j = 1; j < combinationCount; j++)
			{
				this.Values.Add(new WeightedListItem(new MySqlEnumItem()
				{
					Checked = true,
					Name = this.ConvertToString(j, enumValues, stringBuilder)
				}, 10));
				// The builder is shared across iterations, so it must be cleared after each name
				// is read.
				stringBuilder.Clear();
			}
		}

		/// <summary>
		/// Appends each value whose bit is set, followed by a comma, then drops the trailing comma.
		/// A value with no bits set yields an empty string.
		/// </summary>
		private string ConvertToString(long value, string[] enumValues, StringBuilder builder)
		{
			for (int i = 0; i < enumValues.Length; i++)
			{
				long bit = 1 << i;
				if ((value & bit) == bit)
				{
					builder.Append(enumValues[i]).Append(',');
				}
			}
			if (builder.Length > 0)
			{
				builder.Remove(builder.Length - 1, 1);
			}
			return builder.ToString();
		}
	}
}
