using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Generators.MySql
{
	/// <summary>
	/// Adds nothing of its own; every value comes from VINGenerator.
	/// </summary>
	public class MySqlVINGenerator : VINGenerator
	{
		public MySqlVINGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
