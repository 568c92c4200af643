using System.ComponentModel;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.MySql.Views
{
    /// <summary>	
    ///  Provides properties that represent object which is using as item.	
    /// </summary>	
    internal class MySqlEnumItemViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Checked and Value read from the MySqlEnumItem that the item's Value holds; Weight reads
        /// from the WeightedListItem itself.
        /// </summary>
        private MySqlEnumItem enumItem;
        private WeightedListItem item;
        private double percent;
        private string warning;

        public MySqlEnumItemViewModel(WeightedListItem item)
        {
            this.item = item;
            // The cast throws InvalidCastException if the item's Value is not a MySqlEnumItem, and
            // no view model is built.
            this.enumItem = (MySqlEnumItem)item.Value;
        }

        /// <summary>	
        /// Gets or sets true of false which is displaying first column.	
        /// </summary>	
        public bool Checked
        {
            get { return this.enumItem.Checked; }
            set
            {
                // The new value goes straight into the shared enum item, so the option's values
                // change as soon as the grid edits it.
                this.enumItem.Checked = value;
                OnPropertyChanged("Checked");
            }
        }

        /// <summary>	
        /// Gets value of enum from database.	
        /// </summary>	
        public string Value
        {
            get { return this.enumItem.Name; }
        }

        /// <summary>	
        /// Gets or sets weight.	
        /// </summary>	
        public int Weight
        {
            get { return this.item.Weight; }
            set
            {
                this.item.Weight = value;
                OnPropertyChanged("Weight");
            }
        }

        /// <summary>	
        /// Gets or sets percent.	
        /// </summary>	
        public double Percent
        {
            // Percent and Warning belong to the view model only and raise no PropertyChanged, so a
            // bound view does not refresh when they are set.
            get { return this.percent; }
            set { this.percent = value; }
        }

        public string Warning
        {
            get { return this.warning; }
            set { this.warning = value; }
        }

        /// <summary>	
        /// The operator explicit.	
        /// </summary>	
        /// <param name="model">The model.</param>	
        /// <returns>The <see cref="WeightedListItem" />.</returns>	
        public static explicit operator WeightedListItem(MySqlEnumItemViewModel model)
        {
            // This returns the wrapped item itself, so changes made through the view model are
            // visible on it.
            return model.item;
        }

        /// <summary>	
        /// Handles property change.	
        /// </summary>	
        /// <param name="name">The name of property.</param>	
        private void OnPropertyChanged(string name)
        {
            // With no subscribers the event is null, and raising it would throw.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
