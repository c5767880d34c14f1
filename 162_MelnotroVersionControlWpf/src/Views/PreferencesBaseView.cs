/*
 * Base for preferences pages: the view-model constructor hands itself to the view model and sets
 * the DataContext, and GetOptionsForm returns the view model only when it is an OptionsForm.
 */
using Melnotro.VersionControl.Contracts.Interfaces;
using System.Windows.Controls;
using DXP;

namespace Melnotro.VersionControl.Wpf.Views;

public class PreferencesBaseView : UserControl, IPreferencesView
{
	public PreferencesBaseView()
	{
	}

	public PreferencesBaseView(IPreferencesViewModel viewModel)
	{
		this.viewModel = viewModel;
		viewModel.SetView(this);
		this.DataContext = viewModel;
	}

	public OptionsForm GetOptionsForm()
	{
		return viewModel as OptionsForm;
	}

	private readonly IPreferencesViewModel viewModel;
}
