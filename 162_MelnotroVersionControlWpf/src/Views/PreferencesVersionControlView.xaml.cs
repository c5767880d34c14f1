/*
 * Preferences page that hosts the view model's Windows Forms settings form inside a WPF expander.
 * Loaded builds a holder around a padded, fill-docked Panel, installs the form and applies the
 * theme; a ProviderSettingsViewer change swaps in the new form and reapplies the theme.
 */
using System.ComponentModel;
using System.Windows;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.VersionControl.Contracts.Interfaces;
using RT_ClientServerInterface;
using RT_UIThemes;
using System.Windows.Forms;
using DockStyle = System.Windows.Forms.DockStyle;
using Padding = System.Windows.Forms.Padding;

namespace Melnotro.VersionControl.Wpf.Views;

/// <summary>
/// Interaction logic for PreferencesVersionControlView
/// </summary>
public partial class PreferencesVersionControlView : PreferencesBaseView, IPreferencesVersionControlView
{
	public PreferencesVersionControlView(IPreferencesVersionControlViewModel viewModel, IUIThemeManager themeManager) : base(viewModel)
	{
		InitializeComponent();

		Loaded += (s, e) =>
		{
			// A new holder is built on every Loaded event and replaces the previous one.
			holder = new WpfExternalFormHolder(new Panel { Margin = new Padding(5), Dock = DockStyle.Fill });
			VcsSettingPanel.Content = holder.Element;

			holder.SetExternalForm(viewModel.ProviderSettingsViewer as IExternalForm);
			holder.ApplyUITheme(themeManager);
		
			VcsSettingsExpander.InvalidateVisual();
		};

		(viewModel as INotifyPropertyChanged).PropertyChanged += (s, e) =>
		{
			// Changes raised before the first Loaded are skipped because holder is still null;
			// Loaded then installs the current form.
			if (e.PropertyName == nameof(IPreferencesVersionControlViewModel.ProviderSettingsViewer))
			{
				holder?.SetExternalForm(viewModel.ProviderSettingsViewer as IExternalForm);
				holder?.ApplyUITheme(themeManager);

				VcsSettingsExpander.InvalidateVisual();
			}
		};
	}

	private WpfExternalFormHolder holder;
}
