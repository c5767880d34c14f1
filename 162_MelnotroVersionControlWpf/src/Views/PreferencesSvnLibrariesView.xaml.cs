/*
 * Preferences page that only loads its XAML layout; the base constructor has already bound the
 * view model and made it the DataContext.
 */
using Melnotro.VersionControl.Contracts.Interfaces;

namespace Melnotro.VersionControl.Wpf.Views;

/// <summary>
/// Interaction logic for PreferencesSvnLibrariesView.xaml
/// </summary>
public partial class PreferencesSvnLibrariesView : PreferencesBaseView, IPreferencesSvnLibrariesView
{
	public PreferencesSvnLibrariesView(IPreferencesSvnLibrariesViewModel viewModel) : base(viewModel)
	{
		InitializeComponent();
	}
}
