using PolygonGenerator;

namespace Devart.SytaTor.DataGeneration.MySql.Views
{
    /// <summary>
    /// Option screen for the polygon generator:
    /// the X and Y bounds of the base screen plus the vertex count bounds.
    /// </summary>
    internal class MySqlPolygonGeneratorView : MySqlPointGeneratorView
    {
        private PolygonViewModel viewModel;

        internal MySqlPolygonGeneratorView(PolygonViewModel viewModel)
            : base(viewModel)
        {
            this.viewModel = viewModel;

            ViewLayout.AddNumber(this.table, "Min vertex count:", viewModel, "MinVertexCount", viewModel.GetMinAllowedVertexCount(), viewModel.GetMaxAllowedVertexCount());
            ViewLayout.AddNumber(this.table, "Max vertex count:", viewModel, "MaxVertexCount", viewModel.GetMinAllowedVertexCount(), viewModel.GetMaxAllowedVertexCount());
        }
    }
}
