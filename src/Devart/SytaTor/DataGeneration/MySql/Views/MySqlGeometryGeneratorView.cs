/*
 * Assembles the geometry option screen: the constructor asks GeometryViewModel for each shape's
 * child view model, builds the matching view and hands it to AddTab, so the tabs appear in the
 * order they are added, with Point first.
 */
using System.Windows.Forms;
using GeometryGenerator;

namespace Devart.SytaTor.DataGeneration.MySql.Views
{
    /// <summary>
    /// Option screen for the geometry generator: one tab per shape kind, each holding that kind's
    /// option screen bound to the matching child view model.
    /// </summary>
    internal class MySqlGeometryGeneratorView : UserControl
    {
        private GeometryViewModel viewModel;

        internal MySqlGeometryGeneratorView(GeometryViewModel viewModel)
        {
            this.viewModel = viewModel;

            // Fills the control; a subclass that adds its own docked control afterwards gets that
            // control laid out first, and the tabs take the remaining space.
            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            AddTab(tabs, "Point", new MySqlPointGeneratorView(viewModel.GetPointViewModel()));
            AddTab(tabs, "LineString", new MySqlLineStringGeneratorView(viewModel.GetLineStringViewModel()));
            AddTab(tabs, "Polygon", new MySqlPolygonGeneratorView(viewModel.GetPolygonViewModel()));
            AddTab(tabs, "MultiPoint", new MySqlMultiPointGeneratorView(viewModel.GetMultiPointViewModel()));
            AddTab(tabs, "MultiLineString", new MySqlMultiLineStringGeneratorView(viewModel.GetMultiLineStringViewModel()));
            AddTab(tabs, "MultiPolygon", new MySqlMultiPolygonGeneratorView(viewModel.GetMultiPolygonViewModel()));
            this.Controls.Add(tabs);
        }

        private static void AddTab(TabControl tabs, string text, Control view)
        {
            TabPage page = new TabPage(text);
            // Each child view fills its whole tab page.
            view.Dock = DockStyle.Fill;
            page.Controls.Add(view);
            tabs.TabPages.Add(page);
        }
    }
}
