using System.Windows;
using System.Windows.Controls;

namespace ComponentSync.Server.Views;

/// <summary>
/// View for MainView.
/// </summary>
public partial class MainView: UserControl
{
	/// <inheritdoc cref="MainView"/>
	public MainView()
	{
		this.InitializeComponent();
	}

	/// <summary>
	/// The plus button shows the add data source menu under it.
	/// </summary>
	private void ButtonPlusOnClick(object sender, RoutedEventArgs e)
	{
		this.AddDataSourceContextMenu.PlacementTarget = this.PlusButton;
		this.AddDataSourceContextMenu.Visibility = Visibility.Visible;
		this.AddDataSourceContextMenu.IsOpen = true;
	}

	/// <summary>
	/// The add data source context menu closed event handler.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void AddDataSourceContextMenuClosed(object sender, RoutedEventArgs e)
	{
		// Collapsing the menu after it closes hides it until the plus button handler shows it
		// again.
		this.AddDataSourceContextMenu.Visibility = Visibility.Collapsed;
	}
}
