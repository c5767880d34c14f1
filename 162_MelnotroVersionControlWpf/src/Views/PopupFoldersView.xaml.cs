/*
 * Code-behind for the popup folder view; it holds no logic beyond loading its XAML layout.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;

namespace Melnotro.VersionControl.Wpf.Views;

/// <summary>
/// Interaction logic for PopupFoldersView.xaml
/// </summary>
public partial class PopupFoldersView : UserControl
{
	public PopupFoldersView()
	{
		InitializeComponent();
	}
}
