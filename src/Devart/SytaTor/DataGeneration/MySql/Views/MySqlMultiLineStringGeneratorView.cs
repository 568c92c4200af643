using MultiLineStringGenerator;

namespace Devart.SytaTor.DataGeneration.MySql.Views
{
    /// <summary>
    /// Option screen for the multi-line string generator:
    /// the X, Y and point count bounds of the base screen plus the line count bounds.
    /// </summary>
    internal class MySqlMultiLineStringGeneratorView : MySqlLineStringGeneratorView
    {
        private MultiLineStringViewModel viewModel;

        internal MySqlMultiLineStringGeneratorView(MultiLineStringViewModel viewModel)
            : base(viewModel)
        {
            this.viewModel = viewModel;

            ViewLayout.AddNumber(this.table, "Min line count:", viewModel, "MinLineCount", viewModel.GetMinAllowedLineCount(), viewModel.GetMaxAllowedLineCount());
            ViewLayout.AddNumber(this.table, "Max line count:", viewModel, "MaxLineCount", viewModel.GetMinAllowedLineCount(), viewModel.GetMaxAllowedLineCount());
        }
    }
}
