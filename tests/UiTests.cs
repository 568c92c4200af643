/*
 * Tests build option objects for MySQL columns through a shared Host, always in the order column,
 * generator info, options. Some tests then open the option view on a Windows Forms form and check
 * that edits to its controls reach those options. The others check that the geometry view model
 * forwards its children's changes, and that services resolved from the container return the
 * expected values.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Devart.Data.MySql;
using Devart.SytaTor;
using Devart.SytaTor.DataGeneration;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Views;
using GeometryGenerator;
using Xunit;

namespace Tests
{
	public class UiTests
	{
		private readonly Host host = new Host();

		/// <summary>
		/// Flattens the control tree depth first, putting each control before its own children; a
		/// control with no children yields an empty sequence.
		/// </summary>
		private static IEnumerable<Control> All(Control control)
		{
			return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
		}

		/// <summary>
		/// Each row pairs a spatial type with the option property that the type's view binds to a
		/// numeric box.
		/// </summary>
		[Theory]
		[InlineData("POINT", "MinX")]
		[InlineData("LINESTRING", "MinPointCount")]
		[InlineData("POLYGON", "MinVertexCount")]
		[InlineData("MULTIPOINT", "MinPointCount")]
		[InlineData("MULTILINESTRING", "MinLineCount")]
		[InlineData("MULTIPOLYGON", "MinPolygonCount")]
		[InlineData("GEOMETRYCOLLECTION", "MinSpatialObjectsCount")]
		public void SpatialScreensOpenAndWriteANumberBoxIntoTheOptions(string type, string property)
		{
			DgColumn column = host.DgColumn(Host.Column("g", type));
			GeneratorInfo info = host.Info(column);
			IGeneratorOptions options = host.Options(column, info);
			using (var form = new Form())
			{
				Control view = DgOptionViewFactory.CreateView(info, options);
				form.Controls.Add(view);
				form.Show();
				// The box is found by its binding field, so First throws if no box in the view is
				// bound to that property.
				NumericUpDown box = All(view).OfType<NumericUpDown>().First(b => b.DataBindings[0].BindingMemberInfo.BindingField == property);
				// Validation pushes the new value through the binding; for example, a minimum of 0
				// should leave (short)1 in the property, and the cast means the property must hold
				// a short for Equal to pass.
				box.Value = box.Minimum + 1;
				box.ValidateChildren();
				Assert.Equal((short)(box.Minimum + 1), options.GetType().GetProperty(property).GetValue(options));
			}
		}

		[Fact]
		public void EnumScreenShowsTheItemsAndAGridEditReachesTheOptions()
		{
			DgColumn column = host.DgColumn(Host.Column("c", "SET", values: new[] { "a", "b" }));
			GeneratorInfo info = host.Info(column);
			var options = (MySqlEnumGeneratorOptions)host.Options(column, info);
			using (var form = new Form())
			{
				Control view = DgOptionViewFactory.CreateView(info, options);
				form.Controls.Add(view);
				form.Show();
				DataGridView grid = All(view).OfType<DataGridView>().Single();
				// Two SET values give three grid rows, and row index 2 must match
				// options.Values[2], so an edit to the Weight cell should reach the options with
				// no further step.
				Assert.Equal(3, grid.Rows.Count);
				grid.Rows[2].Cells["Weight"].Value = 55;
				Assert.Equal(55, options.Values[2].Weight);
			}
		}

		[Fact]
		public void GeometryViewModelRaisesItsChildrensChanges()
		{
			DgColumn column = host.DgColumn(Host.Column("g", "GEOMETRY"));
			var options = (MySqlGeometryGeneratorOptions)host.Options(column, host.Info(column));
			var viewModel = new GeometryViewModel(options);
			var changed = new List<string>();
			viewModel.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
			viewModel.GetPolygonViewModel().MaxVertexCount = 5;
			viewModel.GetMultiLineStringViewModel().MinLineCount = 3;
			// Both the order and the count matter: exactly one notification per child edit, named
			// after the child's property.
			Assert.Equal(new[] { "MaxVertexCount", "MinLineCount" }, changed);
			Assert.Equal(5, options.PolygonGeneratorOptions.MaxVertexCount);
			Assert.Equal(3, options.MultiLineStringGeneratorOptions.MinLineCount);
		}

		private class Connection : IDataConnection
		{
			public string Name { get { return "srv:3306"; } }
		}

		[Fact]
		public void UiHelperAnswersFromTheConnectionAndTheModulesResources()
		{
			var helper = host.Container.Resolve<IDgUiHelper>();
			// Resolving twice must return the same instance.
			Assert.Same(helper, host.Container.Resolve<IDgUiHelper>());
			Assert.Equal("srv:3306", helper.GetDestinationServerName(new Connection()));
			// A null database name is shown as "N/A", not as an empty string.
			Assert.Equal("N/A", helper.DatabaseNameToString(null));
			Assert.Equal("sakila", helper.DatabaseNameToString(new DgDatabaseName("sakila")));
			foreach (Bitmap image in new[] { helper.DataGeneratorImage, helper.DataGeneratorWizard, helper.DataPopulationWizard })
				Assert.True(image.Width > 0);
			Assert.Equal(Devart.SytaTor.MySql.MySqlDataGeneratorSR.SqlQueryWelcomeMessage, helper.SqlQueryWelcomeMessage);
			Assert.Equal(DataGeneratorSR.ArrowButtonHint, helper.ArrowButtonHint);
			Assert.True(helper.IsEmptyStringSupported);
		}

		[Fact]
		public void ConvertersAndCacheSourceResolveToTheModulesClasses()
		{
			Assert.Equal("NULL", host.Container.Resolve<IDgPreviewValueConverter>().Convert(null));
			Assert.Equal(System.DBNull.Value, host.Container.Resolve<IDgDatabaseValueConverter>().ToDatabaseValue(null, null));
			var cache = host.Container.Resolve<CacheDataSource>();
			// MySQL date and decimal values are cached as strings, while a plain int is cached
			// unchanged.
			Assert.IsType<string>(cache.ToCacheValue(new MySqlDateTime()));
			Assert.IsType<string>(cache.ToCacheValue(new MySqlDecimal()));
			Assert.Equal(5, cache.ToCacheValue(5));
			DgColumn column = host.DgColumn(Host.Column("n", "INT"));
			// The generator is chosen by name, and the view model resolved for its options is
			// expected to start with three items.
			IGeneratorOptions options = host.Options(column, host.Info(column, "MySqlWeightedListGeneratorSingleValues"));
			Assert.Equal(3, Assert.IsType<OptionsEditors.WeightedListViewModel>(host.Container.Resolve<WeightedListOptionsViewModel>(options)).Items.Count);
		}
	}
}
