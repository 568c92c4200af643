/*
 * Picks a type-appropriate default constant for a MySQL column and falls back to the base class
 * for unmatched types. A column type helper is resolved from the container to classify the type.
 * Exact MySQL type names are matched where the helper's categories are not used.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.Shell;
using System;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
	[Serializable]
	public class MySqlConstantGeneratorOptions : ConstantGeneratorOptions
	{
		public MySqlConstantGeneratorOptions()
		{
		}

		public MySqlConstantGeneratorOptions(IIocContainer container, DgColumn column) : base(container, column)
		{
		}

		protected override object GetDefaultUserDefinedConstant()
		{
			// With no column type there is nothing to classify, so the default is an empty string.
			if (base.ColumnType == null)
			{
				return string.Empty;
			}
			IDgColumnTypeHelper dgColumnTypeHelper = base.Container.Resolve<IDgColumnTypeHelper>(new object[0]);
			// BOOL is matched by name before the integer check, so it gets false whatever the
			// helper reports for it.
			if (string.Equals(base.ColumnType.Name, "BOOL", StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}
			if (dgColumnTypeHelper.IsInteger(base.ColumnType))
			{
				// Integers default to an int 0, while floating and numeric types get a double 0.
				return 0;
			}
			if (dgColumnTypeHelper.IsFloat(base.ColumnType) || dgColumnTypeHelper.IsNumeric(base.ColumnType))
			{
				return 0d;
			}
			if (dgColumnTypeHelper.IsDateTimeOffset(base.ColumnType))
			{
				return DateTimeOffset.Now;
			}
			// TIME is tested before the general date-time check, so it gets only the time of day
			// rather than a full DateTime.
			if (string.Equals(base.ColumnType.Name, "TIME", StringComparison.OrdinalIgnoreCase))
			{
				return DateTime.Now.TimeOfDay;
			}
			if (dgColumnTypeHelper.IsDateTime(base.ColumnType))
			{
				return DateTime.Now;
			}
			// Every listed binary or blob type name gets one byte, converted from the character
			// '0'.
			if (string.Equals(base.ColumnType.Name, "BINARY", StringComparison.OrdinalIgnoreCase) || string.Equals(base.ColumnType.Name, "VARBINARY", StringComparison.OrdinalIgnoreCase) || string.Equals(base.ColumnType.Name, "TINYBLOB", StringComparison.OrdinalIgnoreCase) || string.Equals(base.ColumnType.Name, "MEDIUMBLOB", StringComparison.OrdinalIgnoreCase) || string.Equals(base.ColumnType.Name, "LONGBLOB", StringComparison.OrdinalIgnoreCase) || string.Equals(base.ColumnType.Name, "BLOB", StringComparison.OrdinalIgnoreCase))
			{
				return Convert.ToByte('0');
			}
			return base.GetDefaultUserDefinedConstant();
		}
	}
}
