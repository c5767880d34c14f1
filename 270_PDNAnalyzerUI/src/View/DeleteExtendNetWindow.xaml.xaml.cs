/*
 * Modal dialog that asks the user to confirm deleting a named net. Its two buttons set
 * DialogResult to true or false, which ends a ShowDialog call and tells the caller the choice.
 */
using System.Windows;
using System.Windows.Media;
using Melnotro.Controls.Wpf.Resources;

namespace PDNAnalyzer.UI.View;

public partial class DeleteExtendNetWindow : Melnotro.Controls.Wpf.Window
{
	public DeleteExtendNetWindow(string netName)
	{
		InitializeComponent();
		NetworkNameRun.Text = netName;
		// If no Application exists or the resource is not found, this yields null and the icon
		// stays empty.
		IconContainer.Fill = (Brush)Application.Current?.TryFindResource(ResourceKeys.ImageMessageWarning);
		WindowStartupLocation = WindowStartupLocation.CenterScreen;
	}

	/// <summary>
	/// Chains to the first constructor, then replaces its screen-centred placement with centring on
	/// the owner.
	/// </summary>
	public DeleteExtendNetWindow(string netName, Window ownerWindow) : this(netName)
	{
		this.Owner = ownerWindow;
		WindowStartupLocation = WindowStartupLocation.CenterOwner;
	}

	private void DeleteButton_OnClick(object sender, RoutedEventArgs e)
	{
		DialogResult = true;
	}

	private void CancelButton_OnClick(object sender, RoutedEventArgs e)
	{
		DialogResult = false;
	}
}
