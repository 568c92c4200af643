/*
 * Binds the shared credit card type generator to MySQL and adds no behavior beyond passing the
 * options to the base constructor.
 */
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using System.Runtime.CompilerServices;

namespace Devart.SytaTor.DataGeneration.MySql.Generators.Base
{
	public class MySqlCreditCardTypeGenerator : CreditCardTypeGenerator
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlCreditCardTypeGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
