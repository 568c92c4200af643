/*
 * Sets the value range for generating data into a MySQL BIT column: from 0 up to the largest
 * number the column's bit width can hold. Assign works out that maximum from the column precision
 * before it calls the base Assign. Until Assign runs, both maximum properties return 0.
 */
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Options;
using Devart.Shell;
using System;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
	[Serializable]
	public class MySqlBitGeneratorOptions : NumericGeneratorOptions<long>
	{
		private long max;

		public override NumericalType NumericalType
		{
			get
			{
				return NumericalType.BigInt;
			}
		}

		public override long DefaultMaxValue
		{
			get
			{
				return this.max;
			}
		}

		public override long DefaultMinValue
		{
			get
			{
				return 0;
			}
		}

		public override long MinAllowedValue
		{
			get
			{
				return 0;
			}
		}

		public override long MaxAllowedValue
		{
			get
			{
				return this.max;
			}
		}

		public MySqlBitGeneratorOptions() : base(null, null)
		{
		}

		public MySqlBitGeneratorOptions(IIocContainer container, DgColumn column) : base(container, column)
		{
		}

		public override void Assign(DgColumn column, DgSettings settings)
		{
			this.max = MySqlBitGeneratorOptions.GetMaxValue(column.DataType.Precision);
			base.Assign(column, settings);
		}

		/// <summary>
		/// Builds a run of one-bits as wide as the precision. For a width of 3, the loop turns 1
		/// into 3 and then 7. A null, 0 or 1 precision returns 1. A width of 64 is cut to 63, so
		/// the result is 2^63−1 and stays a positive long.
		/// </summary>
		private static long GetMaxValue(int? precision)
		{
			long mask = 1;
			if (!precision.HasValue)
			{
				return mask;
			}
			int bitCount = precision.Value;
			if (bitCount == 64)
			{
				bitCount--;
			}
			// The loop starts at 1 because mask already holds the first bit.
			for (int i = 1; i < bitCount; i++)
			{
				mask = mask << 1 | 1;
			}
			return mask;
		}
	}
}
