/*
 * Base generator for MySQL unsigned int columns. It builds on the integral generator with UInt32
 * values and is edited through the min/max option view.
 */
using Devart.SytaTor.DataGeneration.Generators;
using System;
using System.Runtime.CompilerServices;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.MySql;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Views;

namespace Devart.SytaTor.DataGeneration.MySql.Generators.Base
{
	/// <summary>
	/// Name and description are resource keys tied to MySqlDataGeneratorSR. The ".*" pattern
	/// accepts any table or column, at priority 1 rather than 0.
	/// </summary>
	[DgInfo(Name = "GeneratorNameUnsignedInt", Description = "GeneratorDescriptionUnsignedInt", ResourceSource = typeof(MySqlDataGeneratorSR), IsBaseGenerator = true)]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgOptionView(typeof(MinMaxGeneratorView))]
	[DgOptionsType(typeof(MySqlUnsignedIntegerGeneratorOptions))]
	[DgGeneratedType("uint")]
	public class MySqlUnsignedIntegerGenerator : IntegralGeneratorBase<UInt32>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlUnsignedIntegerGenerator(IGeneratorOptions options) : base(options)
		{
		}
	}
}
