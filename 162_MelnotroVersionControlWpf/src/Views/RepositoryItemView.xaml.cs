using System.Windows.Controls;

namespace Melnotro.VersionControl.Wpf.Views;

/// <summary>
/// Interaction logic for RepositoryItemView.xaml
/// </summary>
public partial class RepositoryItemView : UserControl
{
	/// <summary>
	/// Only loads the XAML markup; the item is shown through bindings.
	/// </summary>
	public RepositoryItemView()
	{
		InitializeComponent();
	}
}
