/*
 * Binds an options grid to the enum view model: the constructor stores the model, builds three
 * columns matched to item properties through DataPropertyName, and sets the grid's DataSource to
 * viewModel.GetItems(), which supplies the rows.
 */
using System.Windows.Forms;
using MySqlEnumOptionsViews;

namespace Devart.SytaTor.DataGeneration.MySql.Views
{
    /// <summary>
    /// Option screen for the ENUM and SET generators: a grid over the view model's items with an
    /// editable Checked box, the read-only Value and an editable Weight.
    /// </summary>
    internal class MySqlEnumGeneratorView : UserControl
    {
        private MySqlEnumOptionsViewModel viewModel;

        internal MySqlEnumGeneratorView(MySqlEnumOptionsViewModel viewModel)
        {
            this.viewModel = viewModel;

            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            // With auto generation off, only these three columns show, whatever other properties
            // the items have.
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            // The rows stay exactly the view model's items; users can edit cells but cannot add or
            // remove rows.
            grid.AllowUserToDeleteRows = false;

            DataGridViewCheckBoxColumn checkedColumn = new DataGridViewCheckBoxColumn();
            checkedColumn.Name = "Checked";
            checkedColumn.HeaderText = "Checked";
            checkedColumn.DataPropertyName = "Checked";

            DataGridViewTextBoxColumn valueColumn = new DataGridViewTextBoxColumn();
            valueColumn.Name = "Value";
            valueColumn.HeaderText = "Value";
            valueColumn.DataPropertyName = "Value";
            valueColumn.ReadOnly = true;

            DataGridViewTextBoxColumn weightColumn = new DataGridViewTextBoxColumn();
            weightColumn.Name = "Weight";
            weightColumn.HeaderText = "Weight";
            weightColumn.DataPropertyName = "Weight";
            // Typed text is converted to int before it reaches the Weight property.
            weightColumn.ValueType = typeof(int);

            grid.Columns.AddRange(new DataGridViewColumn[] { checkedColumn, valueColumn, weightColumn });
            grid.DataSource = viewModel.GetItems();
            this.Controls.Add(grid);
        }
    }
}
