/*
 * Passes its options straight to ISBN13Generator and adds no attributes or behavior of its own.
 */
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	public class MySqlISBN13Generator : ISBN13Generator
	{
		public MySqlISBN13Generator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
