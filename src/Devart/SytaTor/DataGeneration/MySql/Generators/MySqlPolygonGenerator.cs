/*
 * Builds a MySQL polygon value as a byte array: a byte-order flag, the geometry type, a ring count
 * of one, and then a single vertex ring. Vertices are drawn inside the option bounds, sorted by
 * angle around the vertex with the smallest X, and closed by repeating that vertex. In unique
 * mode, the ring bytes are Base64-encoded and kept in a set, and a repeated ring triggers a retry.
 * GenerateNextRandom writes the header, GeneratePolygon serializes the ring, GeneratePolygonPoints
 * picks and orders the vertices, and GetNextFloatingNumber supplies each coordinate.
 */
namespace Devart.SytaTor.DataGeneration.MySql.Generators {
	using Devart.SytaTor.DataGeneration.GeneralGenerator;
	using Devart.SytaTor.DataGeneration.Generators;
	using Devart.SytaTor.DataGeneration.Interfaces;
	using Devart.SytaTor.DataGeneration.MySql.Methods;
	using Devart.SytaTor.DataGeneration.MySql.Views;
	using Devart.SytaTor.DataGeneration.MySql.Options;
	using Devart.SytaTor.MySql;
	using global::PolygonGenerator;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using System.Text;

	/// <summary>
	/// The base binary generator for the <b>Polygon</b> type.
	/// Inherits from the <see cref="DataGenerator{T}"/> class.
	/// </summary>
	/// <remarks>
	/// This generator is for internal use, and must not be used
	/// directly in any application code. It is used by the
	/// <see cref="DataGeneratorFactory"/> to initialize the
	/// actual data generator (inherited from the generator that represents the <b>Polygon</b> data type).
	/// </remarks>
	[DgInfo(Name = "GeneratorNamePolygon", Description = "GeneratorDescriptionPolygon", ResourceSource = typeof(MySqlDataGeneratorSR), IsBaseGenerator = true)]
	[DgOptionView(typeof(MySqlPolygonGeneratorView), ViewModelType = typeof(PolygonViewModel))]
	[DgOptionsType(typeof(MySqlPolygonGeneratorOptions))]
	[DgGeneratedType("polygon")]
	[DgMatchPattern(Table = ".*", Column = ".*", Priority = 1)]
	[DgPreviewFormatter(typeof(PolygonPreviewFormatter))]
	public class MySqlPolygonGenerator : DataGenerator<byte[]> {
		private MySqlPolygonGeneratorOptions options;

		#region HashSet
		/// <summary>
		/// Created only in unique mode. It holds the Base64 form of the ring bytes alone, which is
		/// enough because the header before the ring never changes.
		/// </summary>
		private HashSet<string> _values;
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="MySqlPolygonGenerator" /> class.
		/// </summary>
		/// <param name="options">The options.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MySqlPolygonGenerator(IGeneratorOptions options)
			: base(options) {
			this.options = (MySqlPolygonGeneratorOptions)options;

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
			var result = new List<byte>();

			var byteOrder = (byte)1;
			result.Add(byteOrder);

			var wkbType = (int)GeometryType.Polygon;
			result.AddRange(BitConverter.GetBytes(wkbType));

			#region Number of rings (4 bytes)
			// Exactly one ring is written, so a generated polygon never has holes.
			var numberOfRings = (uint)1;
			result.AddRange(BitConverter.GetBytes(numberOfRings));
			#endregion

			if (IsUniqueMode) {
				var counter = 0;
				byte[] polygon;
				while (true) {
					polygon = GeneratePolygon().ToArray();
					if (_values.Add(Convert.ToBase64String(polygon))) {
						break;
					}
					// The check runs before the increment, so the first eleven collisions retry
					// and the twelfth throws.
					if (counter++ > 10) {
						ThrowCollisionException();
					}
				}
				result.AddRange(polygon);
			} else {
				result.AddRange(GeneratePolygon());
			}

			return result.ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private byte[] GeneratePolygon() {
			var result = new List<byte>();
			var count = Random.Next<short>(options.MinVertexCount, options.MaxVertexCount);

			var points = GeneratePolygonPoints(count);

			// The count written is points.Length, which includes the closing vertex. For example,
			// 4 drawn vertices give 5 points, so the ring takes 4 + 5 * 16 = 84 bytes.
			result.AddRange(BitConverter.GetBytes((uint)points.Length));
			foreach (var point in points) {
				result.AddRange(BitConverter.GetBytes(point.Item1));
				result.AddRange(BitConverter.GetBytes(point.Item2));
			}

			return result.ToArray();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Tuple<double, double>[] GeneratePolygonPoints(int count) {
			var points = new List<Tuple<double, double>>(count);

			for (var i = 0; i < count; i++) {
				var x_containsFirstAndLastBound = Random.Next<short>(options.MinX, options.MaxX);
				var x = (double)GetNextFloatingNumber(x_containsFirstAndLastBound, options.MaxX, options.MinX);
				var y_containsFirstAndLastBound = Random.Next<short>(options.MinY, options.MaxY);
				var y = (double)GetNextFloatingNumber(y_containsFirstAndLastBound, options.MaxY, options.MinY);

				points.Add(new Tuple<double, double>(x, y));
			}

			// If several points share the smallest X, First keeps the earliest one as the anchor.
			var min = points.Where(p => p.Item1 == points.Min(point => point.Item1)).First();

			var firstPointIndex = points.IndexOf(min);
			// Every other point has an X no smaller than the anchor's, so its Atan2 angle lies
			// between -π/2 and π/2. Sorting by that angle sweeps around the anchor without
			// wrapping, so the ring does not cross itself unless points coincide or share an
			// angle.
			var polygonPoints = new List<Tuple<double, double>>(
				Enumerable.Range(0, points.Count)
				.Where(index => index != firstPointIndex)
				.Select(index => new KeyValuePair<double, Tuple<double, double>>(Math.Atan2(points[index].Item2 - points[firstPointIndex].Item2, points[index].Item1 - points[firstPointIndex].Item1), points[index]))
				.OrderBy(pair => pair.Key)
				.Select(pair => pair.Value)
			);

            // The anchor opens the ring and is added again at the end so the ring is closed.
            polygonPoints.Insert(0, min);
			polygonPoints.Add(min);

			return polygonPoints.ToArray();
		}

		/// <summary>
		/// The cross product is rounded to an int before its sign is taken. For p1 (0,0), p2 (1,0)
		/// and p (0,1), it is 1, so the result is -1; products that round to 0 count as collinear.
		/// </summary>
		private int side(Tuple<double,double> p1, Tuple<double,double> p2, Tuple<double,double> p) {
			var val = Convert.ToInt32((p2.Item1 - p1.Item1) * (p.Item2 - p1.Item2) - (p.Item1 - p1.Item1) * (p2.Item2 - p1.Item2));

			if (val > 0) {
				return -1;
			}

			if (val < 0) {
				return 1;
			}

			return 0;
		}

		/// <summary>
		/// Equal bounds return the whole number unchanged. Otherwise a value at the maximum is
		/// lowered by one so the added fraction stays below the maximum: with bounds 0 and 10, a
		/// value of 10 becomes 9 plus a fraction from 0 to 0.999.
		/// </summary>
		private decimal GetNextFloatingNumber(short value, short maxValue, short minValue) {
			if (minValue == maxValue) {
				return value;
			}

			if (value >= maxValue) {
				value = (short)(maxValue - 1);
			}

			var fraction = Random.Next<double>(0, 999) / 1000d;
			var result = (decimal)value + (decimal)fraction;

			return result;
		}
	}
}
