using System.ComponentModel;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.MySql.Options;
using Devart.SytaTor.DataGeneration.MySql.Views;
using Devart.SytaTor.DataGeneration.Options;
using Devart.SytaTor.DataGeneration.Views;

namespace MySqlEnumOptionsViews
{
    /// <summary>	
    /// Provides properties that represent object which is using as item for enum.	
    /// </summary>	
    internal class MySqlEnumOptionsViewModel : GeneratorOptionsViewModel
    {
        /// <summary>
        /// The list is filled once, in the same order as the option's Values, with one view model
        /// for each weighted item.
        /// </summary>
        private BindingList<MySqlEnumItemViewModel> items;

        public MySqlEnumOptionsViewModel(IGeneratorOptions generatorOptions)
            : base(generatorOptions)
        {
            this.items = new BindingList<MySqlEnumItemViewModel>();
            // The cast throws unless the options are MySqlEnumGeneratorOptions.
            foreach (WeightedListItem weightedListItem in ((MySqlEnumGeneratorOptions)generatorOptions).Values)
            {
                this.items.Add(new MySqlEnumItemViewModel(weightedListItem));
            }

            // Rows can be edited but not added or removed, so the list always matches the set of
            // enum values.
            this.items.AllowNew = false;
            this.items.AllowRemove = false;
            this.items.AllowEdit = true;
            this.items.ListChanged += new ListChangedEventHandler(MySqlEnumOptionsViewModel_ListChanged);
        }

        /// <summary>	
        /// Gets the enum items.	
        /// </summary>	
        public BindingList<MySqlEnumItemViewModel> GetItems()
        {
            return items;
        }

        private void MySqlEnumOptionsViewModel_ListChanged(object sender, ListChangedEventArgs e)
        {
            // PropertyDescriptor is null for changes that do not concern a single property, such
            // as a reset or an add; those are raised with no name, meaning every property.
            OnPropertyChanged(e.PropertyDescriptor?.Name);
        }
    }
}
