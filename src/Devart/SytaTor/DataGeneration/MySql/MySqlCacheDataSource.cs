/*
 * Specializes the cache data source for MySQL: IsProviderSpecificType answers true for exactly
 * MySqlDateTime and MySqlDecimal and false for every other type.
 */
using System;
using System.Runtime.CompilerServices;
using Devart.Data.MySql;

namespace Devart.SytaTor.DataGeneration.MySql
{
	public class MySqlCacheDataSource : CacheDataSource
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlCacheDataSource()
			: base()
		{ 
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override bool IsProviderSpecificType(Type type)
		{
			return typeof(MySqlDateTime) == type || typeof(MySqlDecimal) == type;
		}
	}
}
