/*
 * Caps the length of generated shuffled text by MySQL text type, comparing names without regard to
 * case: TINYTEXT gets 255, TEXT 65535, and MEDIUMTEXT and LONGTEXT 16777215. A null column or any
 * other type uses the base class limit.
 */
using System;
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Extentions;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Validate;
using Devart.Shell;
using Devart.Shell.Controls;

namespace Devart.SytaTor.DataGeneration.MySql.Options
{
	[Serializable]
	public class MySqlShuffledTextGeneratorOptions : ShuffledTextGeneratorOptions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlShuffledTextGeneratorOptions()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlShuffledTextGeneratorOptions(IIocContainer container, DgColumn column)
			: base(container, column)
		{
			
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override int GetMaxStringAllowedLenght(DgColumn column)
		{
			// A null column goes straight to the base class before DataType is read, so the base
			// receives the null.
			if (column == null)
				return base.GetMaxStringAllowedLenght(column);
			if (column.DataType.Name.Equals("TINYTEXT", StringComparison.InvariantCultureIgnoreCase))
			{
				return 255;
			}
			if (column.DataType.Name.Equals("TEXT", StringComparison.InvariantCultureIgnoreCase))
			{
				return 65535;
			}
			if (column.DataType.Name.Equals("MEDIUMTEXT", StringComparison.InvariantCultureIgnoreCase)
			    || column.DataType.Name.Equals("LONGTEXT", StringComparison.InvariantCultureIgnoreCase))
			{
				// LONGTEXT gets the same cap as MEDIUMTEXT, 16777215, which is 2^24 − 1.
				return 16777215;
			}
			return base.GetMaxStringAllowedLenght(column);
		}
	}
}
