// Stand-in for the host's option screens and their view models (Devart.SytaTor.DataGeneration.Views):
// plain WinForms controls and a view-model base that raises property changes.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Devart.SytaTor.DataGeneration.Generators;
using Devart.SytaTor.DataGeneration.Interfaces;
using Devart.SytaTor.DataGeneration.Options;

namespace Devart.SytaTor.DataGeneration.Views
{
	public class GeneratorOptionsViewModel : INotifyPropertyChanged
	{
		public GeneratorOptionsViewModel(IGeneratorOptions options)
		{
			Options = options;
		}

		public IGeneratorOptions Options { get; }

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
		}
	}

	public class StringOptionsViewModel : GeneratorOptionsViewModel { public StringOptionsViewModel(IGeneratorOptions options) : base(options) { } }
	public class DateTimeOptionsViewModel : GeneratorOptionsViewModel { public DateTimeOptionsViewModel(IGeneratorOptions options) : base(options) { } }
	public class BitGeneratorOptionsViewModel : GeneratorOptionsViewModel { public BitGeneratorOptionsViewModel(IGeneratorOptions options) : base(options) { } }
	public class ConstantGeneratorViewModel : GeneratorOptionsViewModel { public ConstantGeneratorViewModel(IGeneratorOptions options) : base(options) { } }

	/// <summary>The weighted list's rows, as the list view edits them.</summary>
	public class WeightedListOptionsViewModel : GeneratorOptionsViewModel
	{
		public WeightedListOptionsViewModel(IGeneratorOptions options) : base(options)
		{
			Items = new BindingList<WeightedListItem>(((IWeightedListOptions)options).Values);
		}

		public BindingList<WeightedListItem> Items { get; }
	}

	/// <summary>A host option screen: shows its view model's options in a property grid.</summary>
	public class HostOptionView : UserControl
	{
		public HostOptionView(GeneratorOptionsViewModel viewModel)
		{
			Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = viewModel.Options });
		}
	}

	public class MinMaxGeneratorView : HostOptionView { public MinMaxGeneratorView(GeneratorOptionsViewModel viewModel) : base(viewModel) { } }
	public class StringGeneratorSettingsView : HostOptionView { public StringGeneratorSettingsView(GeneratorOptionsViewModel viewModel) : base(viewModel) { } }
	public class DateTimeGeneratorSettingsView : HostOptionView { public DateTimeGeneratorSettingsView(GeneratorOptionsViewModel viewModel) : base(viewModel) { } }
	public class BitGeneratorSettingsView : HostOptionView { public BitGeneratorSettingsView(GeneratorOptionsViewModel viewModel) : base(viewModel) { } }
	public class ConstantGeneratorView : HostOptionView { public ConstantGeneratorView(GeneratorOptionsViewModel viewModel) : base(viewModel) { } }
	public class WeightedListView : HostOptionView { public WeightedListView(GeneratorOptionsViewModel viewModel) : base(viewModel) { } }

	/// <summary>Creates a generator's option screen from its attribute's view and view-model types.</summary>
	public static class DgOptionViewFactory
	{
		public static Control CreateView(GeneratorInfo info, IGeneratorOptions options)
		{
			object viewModel = Activator.CreateInstance(info.ViewModelType ?? typeof(GeneratorOptionsViewModel), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new object[] { options }, null);
			return (Control)Activator.CreateInstance(info.ViewType, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic, null, new[] { viewModel }, null);
		}
	}
}
