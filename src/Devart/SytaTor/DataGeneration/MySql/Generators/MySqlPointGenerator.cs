namespace Devart.SytaTor.DataGeneration.MySql.Generators {
	using Devart.SytaTor.DataGeneration.GeneralGenerator;
	using Devart.SytaTor.DataGeneration.Generators;
	using Devart.SytaTor.DataGeneration.Interfaces;
	using Devart.SytaTor.DataGeneration.MySql.Methods;
	using Devart.SytaTor.DataGeneration.MySql.Options;
	using Devart.SytaTor.DataGeneration.MySql.Views;
	using Devart.SytaTor.DataGeneration.Options;
	using Devart.SytaTor.DataGeneration.Randomizers;
	using Devart.SytaTor.MySql;
	using global::PointGenerator;
	using System;
	using System.Linq;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// The base binary generator for the <b>Point</b> type.
	/// Inherits from the <see cref="DataGenerator{T}"/> class.
	/// </summary>
	/// <remarks>
	/// This generator is for internal use, and must not be used
	/// directly in any application code. It is used by the
	/// <see cref="DataGeneratorFactory"/> to initialize the
	/// actual data generator (inherited from the generator that represents the <b>Point</b> data type).
	/// </remarks>
	[DgInfo(Name = "GeneratorNamePoint", Description = "GeneratorDescriptionPoint", ResourceSource = typeof(MySqlDataGeneratorSR), IsBaseGenerator = true)]
	[DgOptionView(typeof(MySqlPointGeneratorView), ViewModelType = typeof(PointViewModel))]
	[DgOptionsType(typeof(MySqlPointGeneratorOptions))]
	[DgGeneratedType("point")]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgPreviewFormatter(typeof(PointPreviewFormatter))]
	public class MySqlPointGenerator : DataGenerator<byte[]> {
		/// <summary>
		/// The 21-byte value is a 1-byte order flag, a 4-byte type, then X at offset 5 and Y at
		/// offset 13, each an 8-byte double.
		/// </summary>
		public const int XStartByteIndex = 5;
		public const int YStartByteIndex = 13;

		private MySqlPointGeneratorOptions options;

		/// <summary>
		/// These are created lazily so that non-unique generation never builds them. Each axis
		/// draws distinct values with 3 as the value passed to UniqueRandom.
		/// </summary>
		Lazy<UniqueRandom<double>> _xUniqueRandom;
		Lazy<UniqueRandom<double>> _yUniqueRandom;

		/// <summary>
		/// Initializes a new instance of the <see cref="MySqlPointGenerator" /> class.
		/// </summary>
		/// <param name="options">The options.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlPointGenerator(IGeneratorOptions options)
			: base(options) {
			this.options = (MySqlPointGeneratorOptions)options;
			_xUniqueRandom = new Lazy<UniqueRandom<double>>(() => {
				return new UniqueRandom<double>(Random, this.options.MinX, this.options.MaxX, 3);
			});
			_yUniqueRandom = new Lazy<UniqueRandom<double>>(() => {
				return new UniqueRandom<double>(Random, this.options.MinY, this.options.MaxY, 3);
			});
		}

		/// <summary>
		/// Generates the next random value.
		/// </summary>
		/// <param name="context">Object that represents information about generation environment.</param>
		/// <returns>
		/// The next value.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override byte[] GenerateNextRandom(IDgContext context) {
			var result = new byte[1 + 4 + 8 + 8];

			result[0] = 1;
			// Together with zeroed bytes 2 to 4, this sets the little-endian 4-byte type to 1,
			// which means Point.
			result[1] = (byte)GeometryType.Point;

			double x, y;
			if (options.Unique) {
				// Uniqueness is tracked per axis. Once either axis runs out of distinct values, no
				// further point can be produced.
				if (!_xUniqueRandom.Value.CanGenerateNext || !_yUniqueRandom.Value.CanGenerateNext) {
					ThrowCollisionException();
				}
				x = _xUniqueRandom.Value.Next();
				y = _yUniqueRandom.Value.Next();
			} else {
				// A whole part is drawn within the bounds, and then a fraction is added to it.
				var containsFirstAndLastBound = Random.Next<short>(this.options.MinX, this.options.MaxX);
				x = (double)GetNextFloatingNumber(containsFirstAndLastBound, this.options.MaxX, this.options.MinX);
				containsFirstAndLastBound = Random.Next<short>(this.options.MinY, this.options.MaxY);
				y = (double)GetNextFloatingNumber(containsFirstAndLastBound, this.options.MaxY, this.options.MinY);
			}

			var xBytes = BitConverter.GetBytes(x);
			Array.Copy(xBytes, 0, result, XStartByteIndex, xBytes.Length);
			var yBytes = BitConverter.GetBytes(y);
			Array.Copy(yBytes, 0, result, YStartByteIndex, yBytes.Length);

			return result;
		}

		private decimal GetNextFloatingNumber(short value, short maxValue, short minValue) {
			// When the bounds are equal, the value is returned with no fraction, so every point
			// lies exactly on that coordinate.
			if (minValue == maxValue) {
				return value;
			}

			// The whole part is clamped to max - 1 so that adding a fraction below 1 does not
			// exceed max. For example, with max 10 and a draw of 10, the value becomes 9, and
			// adding 0.5 gives 9.5.
			if (value >= maxValue) {
				value = (short)(maxValue - 1);
			}

			// The fraction is in thousandths, from 0 to 0.999. For example, 7 + 0.123 = 7.123.
			var fraction = Random.Next<double>(0, 999) / 1000d;
			var result = (decimal)value + (decimal)fraction;

			return result;
		}
	}
}
