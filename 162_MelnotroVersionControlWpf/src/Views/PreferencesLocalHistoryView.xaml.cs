/*
 * Preferences page that only loads its XAML layout; the base constructor has already bound the
 * view model and made it the DataContext.
 */
using Melnotro.VersionControl.Contracts.Interfaces;

namespace Melnotro.VersionControl.Wpf.Views;

/// <summary>
/// Interaction logic for PreferencesLocalHistoryView.xaml
/// </summary>
public partial class PreferencesLocalHistoryView : PreferencesBaseView, IPreferencesLocalHistoryView
{
	public PreferencesLocalHistoryView(IPreferencesLocalHistoryViewModel viewModel) : base(viewModel)
	{
		InitializeComponent();
	}
}
