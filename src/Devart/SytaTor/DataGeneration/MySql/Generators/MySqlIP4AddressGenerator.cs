namespace Devart.SytaTor.DataGeneration.MySql.Generators {
	using Devart.SytaTor.DataGeneration.Generators;
	using Devart.SytaTor.DataGeneration.Interfaces;
	using Devart.SytaTor.DataGeneration.MySql.Options;
	using Devart.SytaTor.DataGeneration.MySql.Views;
	using Devart.SytaTor.MySql;
	using System.Runtime.CompilerServices;

	#region IP4
	/// <summary>
	/// The Internet Protocol (IP) v4 address generator for the <b>IP4 Address</b> MySQL type.
	/// Inherits from the <see cref="IP4AddressGenerator" />.
	/// </summary>
	public class MySqlIP4AddressGenerator : IP4AddressGenerator {

		/// <summary>
		/// Initializes a new instance of the <see cref="MySqlIP4AddressGenerator" /> class.
		/// </summary>
		/// <param name="options">The options.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlIP4AddressGenerator(IGeneratorOptions options)
			: base(options) {
		}
	}
	#endregion
}
