using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Views;

namespace OptionsEditors
{
    /// <summary>
    /// The module's screen model for its weighted-list generators; the rows come from the host's list model.
    /// </summary>
    internal class WeightedListViewModel : WeightedListOptionsViewModel
    {
        public WeightedListViewModel(IGeneratorOptions options)
            : base(options)
        {
        }
    }
}
