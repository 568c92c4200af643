/*
 * Answers type questions about MySQL columns for data generation. Each query takes a DgColumnType,
 * casts its NativeType to the MySQL or general column type, and reads a flag or name from it. The
 * methods that depend on the type name (preferred size, min/max, increment) switch on exact
 * upper-case names and either return -1 or throw for names they don't list. Some checks build on
 * others: empty-string support combines the string, text and XML checks, and binary detection
 * falls back to the column's own flag for text types. The precision, logical and data-algebra
 * queries throw NotImplementedException.
 */
using System;
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.MySql;
namespace MySqlColumnHelpers
{
	internal class MySqlColumnTypeHelper : IDgColumnTypeHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetTypeString(DgColumnType c)
		{
			// NativeType must hold a MySqlColumnType, or the cast throws InvalidCastException.
			MySqlColumnType mySqlColumnType = (MySqlColumnType)c.NativeType;
			return ((DbColumnType)mySqlColumnType).GetTypeString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string[] GetEnumOrSetValues(DgColumnType c)
		{
			// Names are compared ignoring case here, so 'enum' or 'Set' also qualify; any other
			// type throws rather than returning an empty array.
			if (string.Equals(c.Name, "ENUM", StringComparison.OrdinalIgnoreCase) || string.Equals(c.Name, "SET", StringComparison.OrdinalIgnoreCase))
			{
				return ((MySqlColumnType)c.NativeType).Values.ToArray();
			}
			throw new InvalidOperationException("The type of column is not ENUM or SET.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetPreferredMaxSize(DgColumnType c)
		{
			string name = c.Name;
            if (name != null)
            {
                // The switch compares names case-sensitively, so only upper-case names match; an
                // unknown or null name yields -1, the same value the text types return.
                switch (name)
                {
                    case "TINYTEXT":
                    case "TEXT":
                    case "MEDIUMTEXT":
                    case "LONGTEXT":
                        return -1;
                    case "CHAR":
                    case "NCHAR":
                    case "VARCHAR":
                    case "NVARCHAR":
                    case "BINARY":
                    case "VARBINARY":
                    case "TINYBLOB":
                    case "MEDIUMBLOB":
                    case "LONGBLOB":
                    case "BLOB":
                        // Character and binary types use the column's declared Length, so a
                        // VARCHAR(50) gives 50.
                        return c.Length;
                    // Numeric types return fixed digit counts rather than the column's own
                    // settings, so any DECIMAL gives 18 whatever its declared precision.
                    case "DECIMAL":
                        return 18;
                    case "INT":
                        return 10;
                    case "SMALLINT":
                        return 5;
                    case "MEDIUMINT":
                        return 7;
                    case "BIGINT":
                        return 18;
                    case "BOOL":
                        return 1;
                    case "TINYINT":
                        return 3;
                    case "DOUBLE":
                        return 15;
                    case "FLOAT":
                        return 12;
                }
                return -1;
            }
            return -1;
		}
    

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsEmptyStringSupported(DgColumnType c)
		{
			// IsXml always returns false, so the result depends only on the string and text
			// checks.
			return IsString(c) || IsText(c) || IsXml(c);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsInteger(DgColumnType c)
		{
			return ((DbColumnType)c.NativeType).IsInteger;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsFloat(DgColumnType c)
		{
			return ((DbColumnType)c.NativeType).IsFloat;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsNumeric(DgColumnType c)
		{
			return ((DbColumnType)c.NativeType).IsNumeric;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsDateTimeOffset(DgColumnType c)
		{
			return ((DbColumnType)c.NativeType).IsDateTimeOffset;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsDateTime(DgColumnType c)
		{
			return ((DbColumnType)c.NativeType).IsDateTime;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsString(DgColumnType c)
		{
			return ((DbColumnType)c.NativeType).IsString;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsText(DgColumnType c)
		{
			return ((DbColumnType)c.NativeType).IsText;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsBinary(DgColumnType c)
		{
			// A type flagged as binary wins outright; otherwise text types defer to the owning
			// MySqlColumn's IsBinary flag, and every other type is treated as non-binary.
			if (((DbColumnType)c.NativeType).IsBinary)
			{
				return true;
			}
			if (IsText(c))
			{
				MySqlColumn column = ((DbColumnType)(MySqlColumnType)c.NativeType).Column as MySqlColumn;
				return column.IsBinary;
			}
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsBlob(DgColumnType c)
		{
			return ((DbColumnType)c.NativeType).IsBlob;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsTimeSpan(DgColumnType c)
		{
			return ((DbColumnType)c.NativeType).IsTimeSpan;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsComplexDataType(DgColumnType c)
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsXml(DgColumnType c)
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsUnsigned(DgColumnType c)
		{
			// Reads the MySQL-specific unsigned flag, which the integer min/max branches and the
			// registrator's U prefix depend on.
			return ((MySqlColumnType)c.NativeType).IsUnsigned;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetColumnDefaultValue(DgColumn c)
		{
			// For ENUM and SET, single quotes are trimmed from both ends of the default, so 'red'
			// becomes red; null or empty defaults pass through unchanged.
			if (string.Equals("ENUM", c.DataType.Name, StringComparison.OrdinalIgnoreCase) || string.Equals("SET", c.DataType.Name, StringComparison.OrdinalIgnoreCase))
			{
				return string.IsNullOrEmpty(c.DefaultValue) ? c.DefaultValue : c.DefaultValue.Trim(new char[]
				{
					'\''
				});
			}
			return c.DefaultValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Tuple<object, object> GetMinMaxValues(DgColumnType c)
		{
			string name = c.Name;
            if (name!=null)
            {
                // Each integer case returns boxed bounds of a matching CLR type, with unsigned
                // types starting at 0, so an unsigned SMALLINT yields ushort 0 and 65535. Names
                // not listed, including lower-case ones, fall through to the exception.
                switch(name)
                {
                    case "DECIMAL":
                    case "NUMERIC":
                        {
                            // When precision equals scale, every digit is fractional, so the
                            // bounds are fixed at -1 and 1; otherwise MathHelper derives them from
                            // precision and scale. Precision and Scale must both have values, or
                            // reading Value throws InvalidOperationException.
                            decimal min = ((c.Precision.Value == c.Scale.Value) ? (-1m) : MathHelper.GetMinDecimal(isSigned: false, c.Precision.Value, c.Scale.Value));
                            decimal max = ((c.Precision.Value == c.Scale.Value) ? 1m : MathHelper.GetMaxDecimal(c.Precision.Value, c.Scale.Value));
                            return new Tuple<object, object>(min, max);
                        }
                    case "INT":
                        if (IsUnsigned(c))
                        {
                            return new Tuple<object, object>(0u, uint.MaxValue);
                        }
                        return new Tuple<object, object>(int.MinValue, int.MaxValue);
                    case "MEDIUMINT":
                        if (IsUnsigned(c))
                        {
                            return new Tuple<object, object>(0, 16777215);
                        }
                        return new Tuple<object, object>(-8388608, 8388607);
                    case "BIGINT":
                        if (IsUnsigned(c))
                        {
                            return new Tuple<object, object>(0ul, ulong.MaxValue);
                        }
                        return new Tuple<object, object>(long.MinValue, long.MaxValue);
                    case "SMALLINT":
                        if (IsUnsigned(c))
                        {
                            return new Tuple<object, object>((ushort)0, (ushort)65535);
                        }
                        return new Tuple<object, object>((short)(-32768), (short)32767);
                    case "TINYINT":
                        if (IsUnsigned(c))
                        {
                            return new Tuple<object, object>((byte)0, (byte)255);
                        }
                        return new Tuple<object, object>((sbyte)(-128), (sbyte)127);
                    case "DOUBLE":
                        {
                            // DOUBLE and FLOAT bounds are computed as decimals for fixed
                            // precision/scale pairs (12,2 and 7,0) and then converted to the
                            // floating type.
                            double min = Convert.ToDouble(MathHelper.GetMinDecimal(isSigned: false, 12, 2));
                            double max = Convert.ToDouble(MathHelper.GetMaxDecimal(12, 2));
                            return new Tuple<object, object>(min, max);
                        }
                    case "FLOAT":
                        {
                            float min = Convert.ToSingle(MathHelper.GetMinDecimal(isSigned: false, 7, 0));
                            float max = Convert.ToSingle(MathHelper.GetMaxDecimal(7, 0));
                            return new Tuple<object, object>(min, max);
                        }
                }
            }
			throw new Exception($"not implemented min/max values for type {c.Name}");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object GetIncrement(DgColumnType c)
		{
			string name = c.Name;
            if (name!=null)
            {
                switch(name)
                {
                    case "SMALLINT":
                    case "MEDIUMINT":
                    case "BIGINT":
                    case "TINYINT":
                    case "INT":
                        // Integer types step by a boxed int 1, DOUBLE by a boxed double and FLOAT
                        // by a boxed float, so callers receive a value of the matching type.
                        return 1;
                    case "DOUBLE":
                        return 1.0E-05;
                    case "FLOAT":
                        return 0.01f;
                    case "DECIMAL":
                    case "NUMERIC":
                        // The step is one unit of the last scale digit: scale 2 gives 1/10^2 =
                        // 0.01, and scale 0 gives 1.
                        return (c.Scale != 0) ? (decimal.One / (decimal)Math.Pow(10.0, c.Scale.Value)) : decimal.One;
                }
            }
			throw new Exception($"not implemented increment for type {c.Name}");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int GetPrecision(DgColumnType c)
		{
			// Precision, logical-type and data-algebra queries throw on every call.
			throw new NotImplementedException();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsLogical(DgColumnType c)
		{
			throw new NotImplementedException();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDgDataAlgebra GetDataAlgebra(DgColumnType c)
		{
			throw new NotImplementedException();
		}
	}
}
