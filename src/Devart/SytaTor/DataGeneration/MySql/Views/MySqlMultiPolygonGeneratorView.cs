using MultiPolygonGenerator;

namespace Devart.SytaTor.DataGeneration.MySql.Views
{
    /// <summary>
    /// Option screen for the multi-polygon generator:
    /// the X, Y and vertex count bounds of the base screen plus the polygon count bounds.
    /// </summary>
    internal class MySqlMultiPolygonGeneratorView : MySqlPolygonGeneratorView
    {
        private MultiPolygonViewModel viewModel;

        internal MySqlMultiPolygonGeneratorView(MultiPolygonViewModel viewModel)
            : base(viewModel)
        {
            this.viewModel = viewModel;

            ViewLayout.AddNumber(this.table, "Min polygon count:", viewModel, "MinPolygonCount", viewModel.GetMinAllowedPolygonCount(), viewModel.GetMaxAllowedPolygonCount());
            ViewLayout.AddNumber(this.table, "Max polygon count:", viewModel, "MaxPolygonCount", viewModel.GetMinAllowedPolygonCount(), viewModel.GetMaxAllowedPolygonCount());
        }
    }
}
