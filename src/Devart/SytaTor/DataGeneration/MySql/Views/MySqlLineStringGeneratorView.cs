using LineStringGenerator;

namespace Devart.SytaTor.DataGeneration.MySql.Views
{
    /// <summary>
    /// Option screen for the line string generator:
    /// the X and Y bounds of the base screen plus the point count bounds.
    /// </summary>
    internal class MySqlLineStringGeneratorView : MySqlPointGeneratorView
    {
        private LineStringViewModel viewModel;

        internal MySqlLineStringGeneratorView(LineStringViewModel viewModel)
            : base(viewModel)
        {
            this.viewModel = viewModel;

            ViewLayout.AddNumber(this.table, "Min point count:", viewModel, "MinPointCount", viewModel.GetMinAllowedPointCount(), viewModel.GetMaxAllowedPointCount());
            ViewLayout.AddNumber(this.table, "Max point count:", viewModel, "MaxPointCount", viewModel.GetMinAllowedPointCount(), viewModel.GetMaxAllowedPointCount());
        }
    }
}
