/*
 * Hosts the datasheet aspect UI, binding the supplied view model as DataContext before
 * InitializeComponent loads the XAML.
 */
using System.Windows.Controls;
using VaultExplorer.Common.Wpf.ViewModels;

namespace Plugins.RevisionAspects.Datasheet.Wpf;

public partial class DatasheetAspectView : UserControl
{
	public DatasheetAspectView(RevisionAspectViewModelBase viewModel)
	{
		DataContext = viewModel;
		InitializeComponent();
	}
}
