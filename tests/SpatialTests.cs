/*
 * Tests the MySQL spatial generators and the WKT and WKB conversions they use. Generated WKB
 * values are formatted to WKT by the generator's preview formatter, parsed back, re-encoded and
 * checked against coordinate bounds and element counts. Those bounds and counts are set by
 * reflection through Set, and Kinds flattens a geometry column's six per-kind options so bounds
 * reach each of them. Other tests cover collisions in unique mode, the first failing validation
 * rule, how geometry options pass unique mode to their kinds, and WKT/WKB round trips and
 * rejection of malformed input. Those tests go through WkbReaders and ParseBack.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Enums;
using Devart.SytaTor.DataGeneration.Exceptions;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Preview;
using Devart.SytaTor.DataGeneration.Validate;
using Geometry.Collections;
using Geometry.LineStrings;
using Geometry.Wrappers;
using GeometryConversion;
using MultiLineStrings;
using MultiPoints;
using MultiPolygons;
using Points;
using Polygons;
using Xunit;

namespace Tests
{
	public class SpatialTests
	{
		/// <summary>The typed WKB reader of each kind.</summary>
		static readonly Dictionary<string, Func<byte[], IGeometryObject>> WkbReaders = new Dictionary<string, Func<byte[], IGeometryObject>>
		{
			{ "POINT", PointGeometry.FromWkb },
			{ "LINESTRING", LineStringGeometry.FromWkb },
			{ "POLYGON", PolygonGeometry.FromWkb },
			{ "MULTIPOINT", MultiPointGeometry.FromWkb },
			{ "MULTILINESTRING", MultiLineStringGeometry.FromWkb },
			{ "MULTIPOLYGON", MultiPolygonGeometry.FromWkb },
			{ "GEOMETRYCOLLECTION", GeometryCollection.FromBinary },
		};

		/// <summary>The options of each spatial kind a column's options hold (one, or the six of a geometry column).</summary>
		static MySqlPointGeneratorOptions[] Kinds(IGeneratorOptions options)
		{
			// A geometry column's options hold one options object per kind, collected here in the
			// order point, line string, polygon, multipoint, multiline string and multipolygon.
			// Any other options must themselves be MySqlPointGeneratorOptions, or the cast throws.
			var g = options as MySqlGeometryGeneratorOptions;
			return g == null ? new[] { (MySqlPointGeneratorOptions)options } : new MySqlPointGeneratorOptions[] { g.PointGeneratorOptions, g.LineStringGeneratorOptions, g.PolygonGeneratorOptions, g.MultiPointGeneratorOptions, g.MultiLineStringGeneratorOptions, g.MultiPolygonGeneratorOptions };
		}

		/// <summary>Sets "Prop=value" pairs; "Kind.Prop" reaches a geometry column's kind options.</summary>
		static void Set(object options, string assignments)
		{
			// Pairs are split on ',' and then on '=', and empty entries are dropped, so an empty
			// string sets nothing. Every value is parsed as short. For example,
			// "LineString.MaxY=91" reads LineStringGeneratorOptions and sets its MaxY to 91.
			foreach (string[] pair in assignments.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(a => a.Split('=')))
			{
				object target = options;
				string[] path = pair[0].Split('.');
				if (path.Length > 1)
					target = options.GetType().GetProperty(path[0] + "GeneratorOptions").GetValue(options);
				target.GetType().GetProperty(path.Last()).SetValue(target, short.Parse(pair[1]));
			}
		}

		static IGeometryObject ParseBack(string wkt)
		{
			// end receives where parsing stopped. Requiring wkt.Length - 1 means the parser must
			// consume the whole text and stop on its last character, so leftover text fails the
			// check.
			int end = 0;
			IGeometryObject parsed = wkt.StartsWith("GEOMETRYCOLLECTION") ? GeometryCollection.FromText(wkt, ref end) : GeometryWrapper.FromText(wkt, ref end);
			Assert.Equal(wkt.Length - 1, end);
			return parsed;
		}

		[Theory]
		[InlineData("POINT", null, 0, 0)]
		[InlineData("LINESTRING", "PointCount", 5, 0)]
		[InlineData("POLYGON", "VertexCount", 9, 1)]
		[InlineData("MULTIPOINT", "PointCount", 5, 0)]
		[InlineData("MULTILINESTRING", "LineCount", 5, 0)]
		[InlineData("MULTIPOLYGON", "PolygonCount", 5, 0)]
		[InlineData("GEOMETRY", null, 0, 0)]
		[InlineData("GEOMETRYCOLLECTION", "SpatialObjectsCount", 5, 0)]
		public void GeneratesWithinBoundsAndCountsAndPreviewsWktThatParsesBack(string type, string count, int countAt, int closingPoint)
		{
			// Every kind gets X from 10 to 12 and Y from -5 to -3. Where the type has a count
			// property, its Min is set to 3 and its Max to 4.
			var host = new Host();
			DgColumn column = host.DgColumn(Host.Column("g", type));
			GeneratorInfo info = host.Info(column);
			IGeneratorOptions options = host.Options(column, info);
			foreach (MySqlPointGeneratorOptions kind in Kinds(options))
				Set(kind, "MinX=10,MaxX=12,MinY=-5,MaxY=-3");
			if (count != null)
				Set(options, "Min" + count + "=3,Max" + count + "=4");
			// Created with nonPublic true, so the formatter's parameterless constructor need not
			// be public.
			var formatter = (IDgPreviewFormatter)Activator.CreateInstance(info.PreviewFormatterType, true);

			// Thirty values from a generator built by the container's IDgFactory. Each byte array
			// must format to WKT that parses back to the same text.
			foreach (byte[] value in Host.Generate(host.Container.Resolve<IDgFactory>().CreateGenerator(info, options), 30))
			{
				string wkt = formatter.Format(value);
				Assert.Equal(wkt, ParseBack(wkt).ToString());
				// Reading the bytes and writing them again must give the original array, so the
				// generator's WKB matches what the library writes.
				Assert.Equal(value, (type == "GEOMETRYCOLLECTION" ? GeometryCollection.FromBinary(value) : (IGeometryObject)GeometryWrapper.FromBinary(value)).ToBinary());
				if (type != "GEOMETRY")
					Assert.StartsWith(type + "(", wkt);
				// Every "x y" pair in the text is one coordinate, and each must fall inside the
				// bounds set above.
				foreach (Match point in Regex.Matches(wkt, @"(-?[\d.]+) (-?[\d.]+)"))
				{
					Assert.InRange(double.Parse(point.Groups[1].Value, CultureInfo.InvariantCulture), 10, 12);
					Assert.InRange(double.Parse(point.Groups[2].Value, CultureInfo.InvariantCulture), -5, -3);
				}
				// Reads the 32-bit count at byte offset countAt and subtracts closingPoint. For
				// POLYGON the stored count must therefore be 4 or 5 to pass the 3 to 4 range.
				if (count != null)
					Assert.InRange(BitConverter.ToInt32(value, countAt) - closingPoint, 3, 4);
				// Each innermost parenthesised ring of a polygon or multipolygon must start and
				// end on the same point.
				if (type.EndsWith("POLYGON"))
					foreach (Match ring in Regex.Matches(wkt, @"\(([^()]+)\)"))
					{
						string[] points = ring.Groups[1].Value.Split(',');
						Assert.Equal(points.First(), points.Last());
					}
			}
		}

		[Theory]
		[InlineData("POINT")]
		[InlineData("LINESTRING")]
		[InlineData("POLYGON")]
		[InlineData("MULTIPOINT")]
		[InlineData("MULTILINESTRING")]
		[InlineData("MULTIPOLYGON")]
		[InlineData("GEOMETRY")]
		[InlineData("GEOMETRYCOLLECTION")]
		[InlineData("GEOMETRY", false)]
		public void UniqueModeEndsInCollisionWhenTheOptionsLeaveFewValues(string type, bool kindsUnique = true)
		{
			var host = new Host();
			// The column is marked unique. Each kind keeps its own Unique only when kindsUnique is
			// true, since &= can only clear the flag.
			DgColumn column = host.DgColumn(Host.Column("g", type), unique: true);
			GeneratorInfo info = host.Info(column);
			IGeneratorOptions options = host.Options(column, info);
			foreach (MySqlPointGeneratorOptions kind in Kinds(options))
			{
				// Every kind is pinned to the single point (5, 7), and each Max...Count is set
				// equal to its Min...Count, so few distinct values remain. A geometry collection
				// is further capped at two objects.
				Set(kind, "MinX=5,MaxX=5,MinY=7,MaxY=7");
				kind.Unique &= kindsUnique;
				foreach (var max in kind.GetType().GetProperties().Where(p => p.CanWrite && p.Name.StartsWith("Max") && p.Name.EndsWith("Count")))
					max.SetValue(kind, kind.GetType().GetProperty("Min" + max.Name.Substring(3)).GetValue(kind));
			}
			if (options is MySqlGeometryCollectionGeneratorOptions)
				Set(options, "MaxSpatialObjectsCount=2");
			IGenerator generator = host.Container.Resolve<IDgFactory>().CreateGenerator(info, options);

			// The first value must still come out. The collision must follow within 100 values,
			// and the 20-second Wait turns a generator that never gives up into a failed assertion
			// instead of a hang.
			Assert.NotNull(generator.Generate(new DgContext()));
			Assert.True(Task.Run(() => Assert.Throws<DgCollisionException>(() => Host.Generate(generator, 100))).Wait(20000));
		}

		/// <summary>
		/// Each row breaks several rules at once and expects only the message of the rule checked
		/// first. The check order is: X bounds, Y bounds, X order, Y order, vertex counts, then
		/// polygon or line counts. In a geometry collection, kind errors come before the
		/// collection's own count, and the line string's error comes before the polygon's. An empty
		/// assignment must validate.
		/// </summary>
		[Theory]
		[InlineData("MULTIPOLYGON", "", null)]
		[InlineData("MULTIPOLYGON", "MinX=-91,MaxX=91", "Min X cannot be less than -90.")]
		[InlineData("MULTIPOLYGON", "MaxX=91,MinY=-91", "Max X cannot be more than 90.")]
		[InlineData("MULTIPOLYGON", "MinY=-91,MaxY=91", "Min Y cannot be less than -90.")]
		[InlineData("MULTIPOLYGON", "MaxY=91,MinX=5,MaxX=1", "Max Y cannot be more than 90.")]
		[InlineData("MULTIPOLYGON", "MinX=5,MaxX=1,MinY=5,MaxY=1", "Min X must be less than or equal to Max X.")]
		[InlineData("MULTIPOLYGON", "MinY=5,MaxY=1,MinVertexCount=2", "Min Y must be less than or equal to Max Y.")]
		[InlineData("MULTIPOLYGON", "MinVertexCount=2,MaxVertexCount=11", "The minimum vertex count cannot be less than 3.")]
		[InlineData("MULTIPOLYGON", "MaxVertexCount=11,MinPolygonCount=1", "The maximum vertex count cannot be more than 10.")]
		[InlineData("MULTIPOLYGON", "MinVertexCount=5,MaxVertexCount=4,MinPolygonCount=1", "The minimum vertex count must be less than or equal to the maximum vertex count.")]
		[InlineData("MULTIPOLYGON", "MinPolygonCount=1,MaxPolygonCount=11", "The minimum polygon count cannot be less than 2.")]
		[InlineData("MULTIPOLYGON", "MaxPolygonCount=11", "The maximum polygon count cannot be more than 10.")]
		[InlineData("MULTIPOLYGON", "MinPolygonCount=5,MaxPolygonCount=4", "The minimum polygon count must be less than or equal to the maximum polygon count.")]
		[InlineData("MULTILINESTRING", "MinPointCount=1,MinLineCount=1", "The minimum count cannot be less than 2.")]
		[InlineData("MULTILINESTRING", "MinLineCount=5,MaxLineCount=4", "The minimum line count must be less than or equal to the maximum line count.")]
		[InlineData("MULTIPOINT", "MaxPointCount=11", "The maximum count cannot be more than 10.")]
		[InlineData("GEOMETRYCOLLECTION", "LineString.MaxY=91,Polygon.MinX=-91,MinSpatialObjectsCount=1", "Max Y cannot be more than 90.")]
		[InlineData("GEOMETRYCOLLECTION", "MultiPolygon.MaxPolygonCount=11,MinSpatialObjectsCount=1", "The maximum polygon count cannot be more than 10.")]
		[InlineData("GEOMETRYCOLLECTION", "MinSpatialObjectsCount=3,MaxSpatialObjectsCount=2", "The minimum count must be less than or equal to the maximum count.")]
		public void OptionsReportTheFirstBrokenRuleOnly(string type, string assignments, string message)
		{
			var options = new Host().Options<IGeneratorOptions>(Host.Column("g", type));
			Set(options, assignments);

			ValidationSummary summary;
			// Validate returns true only when no message is expected. On success the summary is
			// read through ?., so a null summary matches the null message.
			Assert.Equal(message == null, options.Validate(out summary));
			Assert.Equal(message, summary?.Message);
		}

		[Theory]
		[InlineData("GEOMETRY", true)]
		[InlineData("GEOMETRYCOLLECTION", false)]
		public void GeometryOptionsPassUniqueModeToTheKindsOnceAssigned(string type, bool passesUnique)
		{
			var host = new Host();
			DgColumn column = host.DgColumn(Host.Column("g", type));
			var options = type == "GEOMETRY" ? new MySqlGeometryGeneratorOptions(host.Container, column) : new MySqlGeometryCollectionGeneratorOptions(host.Container, column);
			options.Unique = true;
			options.ValueDistributionMode = ValueDistributionMode.GenerateIncremental;
			options.SeedValue = 42;
			// Before Assign, the parent's distribution mode and seed reach every kind, but Unique
			// stays false on them.
			Assert.All(Kinds(options), k => Assert.Equal(Tuple.Create(false, ValueDistributionMode.GenerateIncremental, 42), Tuple.Create(k.Unique, k.ValueDistributionMode, k.SeedValue)));

			// After Assign, setting Unique reaches the kinds of a geometry column but not those of
			// a geometry collection.
			options.Assign(column, new DgSettings());
			options.Unique = true;
			Assert.All(Kinds(options), k => Assert.Equal(passesUnique, k.Unique));
		}

		[Theory]
		[InlineData("POINT(1.5 -2)")]
		[InlineData("LINESTRING(1 2,3 4,1E-05 -6.25)")]
		[InlineData("POLYGON((0 0,4 0,4 4,0 0),(1 1,2 1,2 2,1 1))")]
		[InlineData("MULTIPOINT(1 2,3 4)")]
		[InlineData("MULTILINESTRING((1 2,3 4),(5 6,7 8,9 10))")]
		[InlineData("MULTIPOLYGON(((0 0,4 0,4 4,0 0),(1 1,2 1,2 2,1 1)),((5 5,6 5,6 6,5 5)))")]
		[InlineData("GEOMETRYCOLLECTION(POINT(1 2),POLYGON((0 0,4 0,4 4,0 0)),MULTIPOINT(1 2,3 4),MULTIPOLYGON(((0 0,4 0,4 4,0 0))),LINESTRING(1 2,3 4))")]
		public void WktAndWkbRoundTrip(string wkt)
		{
			// The text must survive parse and print unchanged, including number forms such as
			// 1E-05 and -6.25.
			IGeometryObject parsed = ParseBack(wkt);
			Assert.Equal(wkt, parsed.ToString());

			byte[] wkb = parsed.ToBinary();
			// The WKB is read back by the reader picked from the tag before the first '(', and,
			// except for collections, also by GeometryWrapper.
			Assert.Equal(wkt, WkbReaders[wkt.Substring(0, wkt.IndexOf('('))](wkb).ToString());
			if (!wkt.StartsWith("GEOMETRYCOLLECTION"))
				Assert.Equal(wkt, GeometryWrapper.FromBinary(wkb).ToString());
		}

		[Theory]
		[InlineData("POINT(1)")]
		[InlineData("POINT(1 2")]
		[InlineData("POINT 1 2")]
		[InlineData("point(1 2)")]
		[InlineData("LINESTRING(1 2)")]
		[InlineData("POLYGON(1 2,3 4)")]
		[InlineData("POLYGON((1 2,3 4)")]
		[InlineData("MULTIPOINT(1 2)")]
		[InlineData("MULTIPOLYGON(((1 2,3 4,1 2))")]
		[InlineData("GEOMETRYCOLLECTION(POINT(1 2),CIRCLE(1 2))")]
		[InlineData("GEOMETRYCOLLECTION")]
		public void MalformedWktIsRejected(string wkt)
		{
			int end = 0;
			// Any ArgumentException subtype passes. Missing coordinates, unbalanced parentheses, a
			// lowercase tag, too few points, an unknown member or a bare tag must all be refused.
			Assert.ThrowsAny<ArgumentException>(() => wkt.StartsWith("GEOMETRYCOLLECTION") ? GeometryCollection.FromText(wkt, ref end) : (object)GeometryWrapper.FromText(wkt, ref end));
		}

		[Theory]
		[InlineData("POINT", "")]
		[InlineData("POINT", "01090000000000000000000000")]
		[InlineData("POINT", "0101000000000000000000F03F")]
		[InlineData("LINESTRING", "010200000002000000000000000000F03F")]
		[InlineData("POLYGON", "0103000000FFFFFFFF")]
		[InlineData("POLYGON", "010300000001000000")]
		[InlineData("MULTIPOINT", "01040000000200000001010000000000000000000000000000000000F03F")]
		[InlineData("MULTILINESTRING", "01050000000100000001010000000000000000000000000000000000F03F")]
		[InlineData("MULTIPOLYGON", "010600000001000000")]
		[InlineData("GEOMETRYCOLLECTION", "0107000000010000000108000000000000000000")]
		public void MalformedWkbIsRejected(string type, string hex)
		{
			// Turns the hex text into bytes two digits at a time; an empty string gives an empty
			// array.
			byte[] wkb = Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();

			// Both the typed reader for the row's kind and GeometryWrapper must refuse each input.
			Assert.ThrowsAny<ArgumentException>(() => WkbReaders[type](wkb));
			Assert.ThrowsAny<ArgumentException>(() => GeometryWrapper.FromBinary(wkb));
		}
	}
}
