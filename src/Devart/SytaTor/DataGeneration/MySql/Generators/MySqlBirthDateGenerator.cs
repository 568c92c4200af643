/*
 * MySQL binding of the shared birth date generator. The constructor just hands the options to the
 * base.
 */
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
	public class MySqlBirthDateGenerator : BirthDateGenerator
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlBirthDateGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
