namespace Devart.SytaTor.DataGeneration.MySql.Generators {
	using Devart.SytaTor.DataGeneration.GeneralGenerator;
	using Devart.SytaTor.DataGeneration.Generators;
	using Devart.SytaTor.DataGeneration.Interfaces;
	using Devart.SytaTor.DataGeneration.MySql.Methods;
	using Devart.SytaTor.DataGeneration.MySql.Views;
	using Devart.SytaTor.DataGeneration.MySql.Options;
	using Devart.SytaTor.MySql;
	using global::MultiPolygonGenerator;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Text;

	/// <summary>
	/// The base binary generator for the <b>MultiPolygon</b> type.
	/// Inherits from the <see cref="DataGenerator{T}"/> class.
	/// </summary>
	/// <remarks>
	/// This generator is for internal use, and must not be used
	/// directly in any application code. It is used by the
	/// <see cref="DataGeneratorFactory"/> to initialize the
	/// actual data generator (inherited from the generator that represents the <b>MultiPolygon</b> data type).
	/// </remarks>
	[DgInfo(Name = "GeneratorNameMultiPolygon", Description = "GeneratorDescriptionMultiPolygon", ResourceSource = typeof(MySqlDataGeneratorSR), IsBaseGenerator = true)]
	[DgOptionView(typeof(MySqlMultiPolygonGeneratorView), ViewModelType = typeof(MultiPolygonViewModel))]
	[DgOptionsType(typeof(MySqlMultiPolygonGeneratorOptions))]
	[DgGeneratedType("multipolygon")]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgPreviewFormatter(typeof(MultiPolygonPreviewFormatter))]
	public class MySqlMultiPolygonGenerator : DataGenerator<byte[]> {
		private MySqlMultiPolygonGeneratorOptions options;
		private MySqlPolygonGenerator polygonGenerator;

		#region HashSet
		private HashSet<string> _values;
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="MySqlMultiPolygonGenerator" /> class.
		/// </summary>
		/// <param name="options">The options.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlMultiPolygonGenerator(IGeneratorOptions options)
			: base(options) {
			this.options = (MySqlMultiPolygonGeneratorOptions)options;

			// Each member polygon comes from a child generator that shares this generator's
			// bounds, distribution and seed. Its row budget is scaled by MaxPolygonCount because
			// that many child values may be drawn per parent row.
			var polygonOptions = new MySqlPolygonGeneratorOptions {
				MinX = this.options.MinX,
				MaxX = this.options.MaxX,
				MinY = this.options.MinY,
				MaxY = this.options.MaxY,
				MinVertexCount = this.options.MinVertexCount,
				MaxVertexCount = this.options.MaxVertexCount,

				ValueDistributionMode = this.options.ValueDistributionMode,

				SeedValue = this.options.SeedValue,
				RowsCountToGenerate = this.options.RowsCountToGenerate * this.options.MaxPolygonCount
			};

			polygonGenerator = new MySqlPolygonGenerator(polygonOptions);

			// The set of seen values exists only in unique mode. GenerateNextRandom reads it only
			// on that branch.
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
			var multiPolygon = new List<byte>();

			// The first byte is the byte-order flag; 1 marks little-endian, which matches
			// BitConverter output on the usual little-endian hosts.
			multiPolygon.Add(1);
			// The 4-byte geometry type code 6 identifies a MultiPolygon in the well-known binary
			// layout.
			multiPolygon.AddRange(BitConverter.GetBytes((int)GeometryType.MultiPolygon));

			if (IsUniqueMode) {
				// Each try after a duplicate increments the counter. After about a dozen duplicate
				// bodies in a row, the collision exception is raised.
				var counter = 0;
				List<byte> list;
				while (true) {
					// Only the body (count and polygons) is built here. The shared 5-byte header
					// is the same for every value, so it is left out of the uniqueness key.
					list = new List<byte>();

					int count = Random.Next<short>(options.MinPolygonCount, options.MaxPolygonCount);
					list.AddRange(BitConverter.GetBytes(count));

					for (var i = 0; i < count; ++i) {
						list.AddRange((byte[])polygonGenerator.Generate(context));
					}

					// The bytes are turned into a string only to serve as a hash-set key. Equal
					// byte sequences give equal keys.
					if (_values.Add(Convert.ToBase64String(list.ToArray()))) {
						break;
					}
					if (counter++ > 10) {
						ThrowCollisionException();
					}
				}
				multiPolygon.AddRange(list.ToArray());
			} else {
				// The polygon count is written as a 4-byte int. Each member polygon follows as its
				// own complete binary polygon with its own header.
				int count = Random.Next<short>(options.MinPolygonCount, options.MaxPolygonCount);
				multiPolygon.AddRange(BitConverter.GetBytes(count));

				for (var i = 0; i < count; ++i) {
					multiPolygon.AddRange((byte[])polygonGenerator.Generate(context));
				}
			}

			return multiPolygon.ToArray();
		}
	}
}
