/*
 * Registers data generators for MySQL columns, passing generator lookups straight to the base
 * registrator and changing only how a column type's name is formed. The constructor resolves the
 * type helper from the container and casts it, so the container must hand back a
 * MySqlColumnTypeHelper or construction throws InvalidCastException.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.Shell;
using MySqlColumnHelpers;
namespace Devart.SytaTor.DataGeneration.MySql
{
	public class MySqlDataGeneratorRegistrator : DgRegistrator
	{
		private MySqlColumnTypeHelper mColumnTypeHelper;
        [MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlDataGeneratorRegistrator(IIocContainer container)
		{
            mColumnTypeHelper = (MySqlColumnTypeHelper)container.Resolve<IDgColumnTypeHelper>();
    }

            [MethodImpl(MethodImplOptions.NoInlining)]
		public override IEnumerable<GeneratorInfo> GetRegisteredGenerators(DgColumnType dataType)
		{
			return base.GetRegisteredGenerators(dataType);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override GeneratorInfo GetGeneratorInfo(DgColumn column)
		{
			return base.GetGeneratorInfo(column);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override string GetDataTypeName(DgColumnType columnType)
		{
			// Unsigned types get a U prefix, so an unsigned INT is named UINT while a signed INT
			// stays INT.
			return mColumnTypeHelper.IsUnsigned(columnType) ? ("U" + columnType.Name) : columnType.Name;
		}
	}
}
