using Melnotro.VersionControl.Contracts.Interfaces;

namespace Melnotro.VersionControl.Wpf.Views;

/// <summary>
/// Interaction logic for RevisionsHistoryView.xaml
/// </summary>
public partial class RevisionsHistoryView : StorageExplorerFrameBase
{
	/// <summary>
	/// Gets context-menu command wiring from StorageExplorerFrameBase.
	/// </summary>
	public RevisionsHistoryView()
	{
		InitializeComponent();
	}
}
