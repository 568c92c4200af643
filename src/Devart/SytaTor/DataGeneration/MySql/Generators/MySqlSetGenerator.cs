namespace Devart.SytaTor.DataGeneration.MySql.Generators {
	using Devart.SytaTor.DataGeneration.Generators;
	using Devart.SytaTor.DataGeneration.Interfaces;
	using Devart.SytaTor.DataGeneration.MySql.Options;
	using Devart.SytaTor.DataGeneration.MySql.Views;
	using Devart.SytaTor.MySql;
	using global::MySqlEnumOptionsViews;
	using System.Runtime.CompilerServices;

	#region Set
	/// <summary>
	/// The enum generator for the <b>Set</b> type.
	/// Inherits from <see cref="MySqlEnumGenerator"/>.
	/// </summary>
	[DgInfo(Name = "GeneratorNameSet", Description = "GeneratorDescriptionSet", ResourceSource = typeof(MySqlDataGeneratorSR), IsBaseGenerator = true)]
	[DgOptionView(typeof(MySqlEnumGeneratorView), ViewModelType = typeof(MySqlEnumOptionsViewModel))]
	[DgGeneratedType("SET")]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgOptionsType(typeof(MySqlEnumGeneratorOptions))]
	#endregion
	public sealed class MySqlSetGenerator : MySqlEnumGenerator {
		/// <summary>
		/// Initializes a new instance of the <see cref="MySqlSetGenerator" /> class.
		/// </summary>
		/// <param name="options">The options.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlSetGenerator(IGeneratorOptions options)
			: base(options) {
		}
	}
}
