namespace Devart.SytaTor.DataGeneration.MySql.Generators {
	using Devart.SytaTor.DataGeneration.Generators;
	using Devart.SytaTor.DataGeneration.Interfaces;
	using Devart.SytaTor.MySql;
	using System.Runtime.CompilerServices;

	#region TEXT
	/// <summary>
	/// The <see cref="TwaddleGenerator" /> for the <b>Text</b> MySQL type.
	/// </summary>
	#endregion
	[DgGeneratedType("text")]
	[DgGeneratedType("char")]
	[DgGeneratedType("tinytext")]
	[DgGeneratedType("mediumtext")]
	[DgGeneratedType("varchar")]
	[DgGeneratedType("longtext")]
	public class MySqlTwaddleGenerator : TwaddleGenerator {
		/// <summary>
		/// Initializes a new instance of the <see cref="MySqlTwaddleGenerator"/> class.
		/// </summary>
		/// <param name="options">The options.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlTwaddleGenerator(IGeneratorOptions options)
			: base(options) {
		}
	}
	#region ABA
	/// <summary>
	/// The ABA routing number generator
	/// for the <b>Abartn</b> MySQL type.
	/// </summary>
	#endregion
	public class MySqlAbaRtnGenerator : AbaRtnGenerator {

		/// <summary>
		/// Initializes a new instance of the <see cref="MySqlAbaRtnGenerator"/> class.
		/// </summary>
		/// <param name="options">The options.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlAbaRtnGenerator(IGeneratorOptions options)
			: base(options) {
		}
	}

}
