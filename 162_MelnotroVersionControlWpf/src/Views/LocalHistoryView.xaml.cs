/*
 * Code-behind for a local history view that loads its XAML layout and inherits context-menu
 * command wiring from StorageExplorerFrameBase.
 */
using System.Windows.Controls;
using Melnotro.VersionControl.Contracts.Interfaces;

namespace Melnotro.VersionControl.Wpf.Views;

/// <summary>
/// Interaction logic for LocalHistoryView.xaml
/// </summary>
public partial class LocalHistoryView : StorageExplorerFrameBase, ILocalHistoryView
{
	public LocalHistoryView()
	{
		InitializeComponent();
	}
}
