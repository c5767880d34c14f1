/*
 * Sets the given view model as data context, then loads the XAML markup.
 */
using DevExpress.Xpf.Grid;

using System.Windows.Controls;


namespace Plugins.RevisionAspects.Previews.Wpf;


public partial class SimModelPreview
{
	public SimModelPreview(SimModelPreviewViewModel viewModel)
	{
		DataContext = viewModel;
		InitializeComponent();
	}
}
