/*
 * Passes its options straight to UPCGenerator and adds no attributes or behavior of its own.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	public class MySqlUPCGenerator : UPCGenerator
	{
		public MySqlUPCGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
