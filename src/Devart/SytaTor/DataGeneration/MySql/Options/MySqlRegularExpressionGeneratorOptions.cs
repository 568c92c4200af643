/*
 * Supplies the default pattern for a MySQL column type, chosen from the type name and, for numeric
 * types, from whether the type is unsigned. GetDefaultExpression resolves the column type helper
 * from Container and then switches on the name. Type names that are not listed get an empty
 * string.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Validate;
using Devart.Shell;
using Devart.Shell.Controls;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
	[Serializable]
	public class MySqlRegularExpressionGeneratorOptions : RegularExpressionGeneratorOptions
	{
		/// <summary>
		/// These four constants are the unsigned forms. For NUMERIC, DECIMAL, the four integer
		/// types, DOUBLE and FLOAT, the signed pattern in the switch is the same text with an
		/// optional leading minus.
		/// </summary>
		protected const string unsignedDoubleDefaultRegexp = @"\d{,5}.?\d{1,2}(E[-+]?[0-3]\d)?";
		protected const string unsignedFloatDefaultRegexp = @"\d{,3}.?\d{1,2}(E[-+]?[0-2]\d)?";
		protected const string unsignedNumericDefaultRegexp = @"\D\d{,2}(.\D)?";
		protected const string unsignedIntegerDefaultRegexp = @"\D\d*";

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlRegularExpressionGeneratorOptions()
		{
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlRegularExpressionGeneratorOptions(DgColumn column, DgSettings settings)
			: base(column, settings)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override string GetDefaultExpression(DgColumnType dbColumnType)
		{
			// The helper is resolved again on every call. IsUnsigned is computed for every type
			// name, including those whose case ignores it.
			var helper = Container.Resolve<IDgColumnTypeHelper>();
			var isUnsigned = helper.IsUnsigned(dbColumnType);
			// The C# switch compares names exactly and with case, so "int" in lower case falls
			// through to the default branch.
			switch (dbColumnType.Name)
			{
				case "BOOL":
					return @"\b";
				case "TINYINT":
					// TINYINT is the only numeric case whose signed pattern is not the unsigned
					// pattern with a minus prefix; each sign has its own pattern.
					if (isUnsigned)
						return @"[0-2][0-5]{2}|\b\d\d|[2][0-4]\d";
					return @"(-?(1[0-1][0-9])|([0-9]{1,2})|(12[0-7]))$""99""|(-128)$""1""";
				case "NUMERIC":
				case "DECIMAL":
					return isUnsigned ? unsignedNumericDefaultRegexp : @"-?\D\d{,2}(.\D)?";
				case "BIGINT":
				case "MEDIUMINT":
				case "INT":
				case "SMALLINT":
					return isUnsigned ? unsignedIntegerDefaultRegexp : @"-?\D\d*";
				case "DOUBLE":
					return isUnsigned ? unsignedDoubleDefaultRegexp : @"[-]?\d{,5}.?\d{1,2}(E[-+]?[0-3]\d)?";
				case "FLOAT":
					return isUnsigned ? unsignedFloatDefaultRegexp : @"[-]?\d{,3}.?\d{1,2}(E[-+]?[0-2]\d)?";
				case "TEXT":
				case "TINYTEXT":
				case "MEDIUMTEXT":
				case "LONGTEXT":
					// Text columns that the helper reports as binary get the same pattern as the
					// BINARY and BLOB group; all others get the CHAR group's pattern.
					return helper.IsBinary(dbColumnType) ? @"(\h{2})+" : @"[0-9A-Z]+";
				case "CHAR":
				case "NCHAR":
				case "VARCHAR":
				case "NVARCHAR":
					return @"[0-9A-Z]+";
				case "TIME":
					return @"((\b\d)|(2[0-3])):[0-5]\d:[0-5]\d((.\d{1,7})?)";
				case "DATE":
					return @"(19|20)\d\d-(\D|1[0-2])-(0\D|1\D|2[0-8])";
				case "DATETIME":
					return @"(19|20)\d\d-(\D|1[0-2])-(0\D|1\D|2[0-8]) ((\b\d)|(2[0-3])):[0-5]\d:[0-5]\d((.\d{1,7})?)";
				case "BINARY":
				case "VARBINARY":
				case "BLOB":
				case "TINYBLOB":
				case "MEDIUMBLOB":
				case "LONGBLOB":
					return @"(\h{2})+";
				default:
					// A name that is unknown or written in another letter case yields an empty
					// pattern, not null.
					return String.Empty;
			}
		}
	}
}
