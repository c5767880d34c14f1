/*
 * Code-behind for a XAML view that only loads its markup when constructed.
 */
namespace Plugins.RevisionAspects.Previews.Wpf;


public partial class SimModelParametersView
{
	public SimModelParametersView()
	{
		InitializeComponent();
	}
}
