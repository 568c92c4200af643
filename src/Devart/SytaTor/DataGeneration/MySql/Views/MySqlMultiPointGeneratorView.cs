using MultiPointGenerator;

namespace Devart.SytaTor.DataGeneration.MySql.Views
{
    /// <summary>
    /// Option screen for the multi-point generator:
    /// the X and Y bounds of the base screen plus the point count bounds.
    /// </summary>
    internal class MySqlMultiPointGeneratorView : MySqlPointGeneratorView
    {
        private MultiPointViewModel viewModel;

        internal MySqlMultiPointGeneratorView(MultiPointViewModel viewModel)
            : base(viewModel)
        {
            this.viewModel = viewModel;

            ViewLayout.AddNumber(this.table, "Min point count:", viewModel, "MinPointCount", viewModel.GetMinAllowedPointCount(), viewModel.GetMaxAllowedPointCount());
            ViewLayout.AddNumber(this.table, "Max point count:", viewModel, "MaxPointCount", viewModel.GetMinAllowedPointCount(), viewModel.GetMaxAllowedPointCount());
        }
    }
}
