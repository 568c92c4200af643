/*
 * MySQL binding of the shared post tracking number generator. Construction only forwards the
 * options to the base.
 */
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
namespace Devart.SytaTor.DataGeneration.MySql.Generators.Base
{
	public class MySqlPostTrackingNumberGenerator : PostTrackingNumberGenerator
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlPostTrackingNumberGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
