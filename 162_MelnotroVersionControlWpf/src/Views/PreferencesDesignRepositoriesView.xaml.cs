/*
 * Preferences page that defers viewModel.Initialize to the Loaded event, which WPF can raise again
 * when the control is reattached, so Initialize may run more than once.
 */
using System.Windows;
using Melnotro.VersionControl.Contracts.Interfaces;

namespace Melnotro.VersionControl.Wpf.Views;

/// <summary>
/// Interaction logic for PreferencesDesignRepositoriesView.xaml
/// </summary>
public partial class PreferencesDesignRepositoriesView : PreferencesBaseView, IPreferencesDesignRepositoriesView
{
	public PreferencesDesignRepositoriesView(IPreferencesDesignRepositoriesViewModel viewModel) : base(viewModel)
	{
		InitializeComponent();

		Loaded += (s, e) =>
		{
			viewModel.Initialize();
		};
	}
}
