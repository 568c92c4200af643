using System.Windows.Forms;
using GeometryCollectionGenerator;

namespace Devart.SytaTor.DataGeneration.MySql.Views
{
    /// <summary>
    /// Option screen for the geometry collection generator: the spatial objects count bounds above
    /// the per-kind tabs of the geometry screen.
    /// </summary>
    internal class MySqlGeometryCollectionGeneratorView : MySqlGeometryGeneratorView
    {
        private GeometryCollectionViewModel viewModel;

        internal MySqlGeometryCollectionGeneratorView(GeometryCollectionViewModel viewModel)
            : base(viewModel)
        {
            this.viewModel = viewModel;

            // Added after the base screen's tabs, so it is docked first and the tabs fill the rest.
            TableLayoutPanel table = ViewLayout.CreateTable();
            ViewLayout.AddNumber(table, "Min spatial objects count:", viewModel, "MinSpatialObjectsCount", viewModel.GetMinAllowedSpatialObjectsCount(), viewModel.GetMaxAllowedSpatialObjectsCount());
            ViewLayout.AddNumber(table, "Max spatial objects count:", viewModel, "MaxSpatialObjectsCount", viewModel.GetMinAllowedSpatialObjectsCount(), viewModel.GetMaxAllowedSpatialObjectsCount());
            this.Controls.Add(table);
        }
    }
}
