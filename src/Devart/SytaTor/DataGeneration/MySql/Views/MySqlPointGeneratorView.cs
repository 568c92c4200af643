using System;
using System.Windows.Forms;
using PointGenerator;

namespace Devart.SytaTor.DataGeneration.MySql.Views
{
    /// <summary>
    /// Option screen for the point generator: one number box for each of the X and Y bounds.
    /// The screens for the other shape kinds derive from it and add their rows to the same table.
    /// </summary>
    internal class MySqlPointGeneratorView : UserControl
    {
        private PointViewModel viewModel;

        protected TableLayoutPanel table;

        internal MySqlPointGeneratorView(PointViewModel viewModel)
        {
            this.viewModel = viewModel;
            this.table = ViewLayout.CreateTable();
            this.Controls.Add(this.table);

            ViewLayout.AddNumber(this.table, "Min X:", viewModel, "MinX", viewModel.GetMinAllowedX(), viewModel.GetMaxAllowedX());
            ViewLayout.AddNumber(this.table, "Max X:", viewModel, "MaxX", viewModel.GetMinAllowedX(), viewModel.GetMaxAllowedX());
            ViewLayout.AddNumber(this.table, "Min Y:", viewModel, "MinY", viewModel.GetMinAllowedY(), viewModel.GetMaxAllowedY());
            ViewLayout.AddNumber(this.table, "Max Y:", viewModel, "MaxY", viewModel.GetMinAllowedY(), viewModel.GetMaxAllowedY());
        }
    }

    /// <summary>
    /// Builds the label and number box rows shared by the option screens.
    /// </summary>
    internal static class ViewLayout
    {
        /// <summary>
        /// Creates a two-column table (labels, number boxes) that grows by one row per added box.
        /// </summary>
        public static TableLayoutPanel CreateTable()
        {
            TableLayoutPanel table = new TableLayoutPanel();
            table.ColumnCount = 2;
            table.AutoSize = true;
            table.Dock = DockStyle.Top;
            return table;
        }

        /// <summary>
        /// Adds a label and a number box limited to minimum..maximum, and binds the box's Value to
        /// the short property of the data source, writing it back on every change of the box.
        /// </summary>
        public static NumericUpDown AddNumber(TableLayoutPanel table, string text, object dataSource, string propertyName, short minimum, short maximum)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;

            NumericUpDown number = new NumericUpDown();
            number.Minimum = minimum;
            number.Maximum = maximum;

            Binding binding = new Binding("Value", dataSource, propertyName, true, DataSourceUpdateMode.OnPropertyChanged);
            binding.Format += FormatShort;
            binding.Parse += ParseShort;
            number.DataBindings.Add(binding);

            table.Controls.Add(label);
            table.Controls.Add(number);
            return number;
        }

        private static void FormatShort(object sender, ConvertEventArgs e)
        {
            e.Value = Convert.ToDecimal(e.Value);
        }

        private static void ParseShort(object sender, ConvertEventArgs e)
        {
            e.Value = Convert.ToInt16(e.Value);
        }
    }
}
