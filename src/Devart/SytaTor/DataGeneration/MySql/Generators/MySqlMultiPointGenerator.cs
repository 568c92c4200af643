namespace Devart.SytaTor.DataGeneration.MySql.Generators {
	using Devart.SytaTor.DataGeneration.GeneralGenerator;
	using Devart.SytaTor.DataGeneration.Generators;
	using Devart.SytaTor.DataGeneration.Interfaces;
	using Devart.SytaTor.MySql;
	using Devart.SytaTor.DataGeneration.MySql.Methods;
	using Devart.SytaTor.DataGeneration.MySql.Options;
	using Devart.SytaTor.DataGeneration.MySql.Views;
	using Devart.SytaTor.DataGeneration.Options;
	using Devart.SytaTor.DataGeneration.Randomizers;
	using global::MultiPointGenerator;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Text;

	/// <summary>
	/// The base binary generator for the <b>MultiPoint</b> type.
	/// Inherits from the <see cref="DataGenerator{T}"/> class.
	/// </summary>
	/// <remarks>
	/// This generator is for internal use, and must not be used
	/// directly in any application code. It is used by the
	/// <see cref="DataGeneratorFactory"/> to initialize the
	/// actual data generator (inherited from the generator that represents the <b>MultiPoint</b> data type).
	/// </remarks>
	[DgInfo(Name = "GeneratorNameMultiPoint", Description = "GeneratorDescriptionMultiPoint", ResourceSource = typeof(MySqlDataGeneratorSR), IsBaseGenerator = true)]
	[DgOptionView(typeof(MySqlMultiPointGeneratorView), ViewModelType = typeof(MultiPointViewModel))]
	[DgOptionsType(typeof(MySqlMultiPointGeneratorOptions))]
	[DgGeneratedType("multipoint")]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgPreviewFormatter(typeof(MultiPointPreviewFormatter))]
	public class MySqlMultiPointGenerator : DataGenerator<byte[]> {
		private MySqlMultiPointGeneratorOptions options;
		private MySqlPointGenerator pointGenerator;

		#region HashSet
		private HashSet<string> _values;
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="MySqlMultiPointGenerator" /> class.
		/// </summary>
		/// <param name="options">The options.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlMultiPointGenerator(IGeneratorOptions options)
			: base(options) {
			this.options = (MySqlMultiPointGeneratorOptions)options;

			// The point generator inherits these bounds, distribution and seed. Its row budget is
			// scaled by MaxPointCount because up to that many points are drawn per row.
			var pointOptions = new MySqlPointGeneratorOptions {
				MinX = this.options.MinX,
				MaxX = this.options.MaxX,
				MinY = this.options.MinY,
				MaxY = this.options.MaxY,

				ValueDistributionMode = this.options.ValueDistributionMode,

				SeedValue = this.options.SeedValue,
				RowsCountToGenerate = this.options.RowsCountToGenerate * this.options.MaxPointCount
			};

			pointGenerator = new MySqlPointGenerator(pointOptions);

			if (IsUniqueMode) {
				_values = new HashSet<string>();
			}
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
			var multiPoint = new List<byte>();
			// The byte-order flag 1 means little-endian.
			multiPoint.Add(1);														   //Start byte
			// Type 4 means MultiPoint. Each member that follows is a full 21-byte binary point
			// with its own header.
			multiPoint.AddRange(BitConverter.GetBytes((int)GeometryType.MultiPoint)); //Type

			if (IsUniqueMode) {
				// After about a dozen duplicate bodies in a row, the collision exception is
				// raised.
				var counter = 0;
				List<byte> list;
				while (true) {
					// The body (count and points) forms the uniqueness key. The constant header is
					// excluded.
					list = new List<byte>();
					int count = Random.Next<short>(options.MinPointCount, options.MaxPointCount);
					list.AddRange(BitConverter.GetBytes(count));				  //Points count in MultiPoint

					for (var i = 0; i < count; ++i) {
						list.AddRange((byte[])pointGenerator.Generate(context));
					}

					// The byte sequence is turned into a string purely as a hash-set key for
					// duplicate detection.
					if (_values.Add(Convert.ToBase64String(list.ToArray()))) {
						break;
					}
					if (counter++ > 10) {
						ThrowCollisionException();
					}
				}
				multiPoint.AddRange(list.ToArray());
			} else {
				int count = Random.Next<short>(options.MinPointCount, options.MaxPointCount);
				multiPoint.AddRange(BitConverter.GetBytes(count));				  //Points count in MultiPoint

				for (var i = 0; i < count; ++i) {
					multiPoint.AddRange((byte[])pointGenerator.Generate(context));
				}
			}

			return multiPoint.ToArray();
		}
	}
}
