/*
 * MySQL binding of the shared credit card generator. Construction only forwards the options to the
 * base class.
 */
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
namespace Devart.SytaTor.DataGeneration.MySql.Generators
{
	public class MySqlCreditCardGenerator : CreditCardGenerator
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlCreditCardGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
