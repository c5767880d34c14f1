/*
 * Selectable entry that wraps a shared collection of report items. Its display name is a fixed
 * resource string and does not depend on the items.
 */
using Melnotro.Controls.Wpf;
using SIAnalyzer.UI.Properties;

namespace SIAnalyzer.UI.ViewModels.Selectable;

public class SelectableAllReportItemsViewModel : SelectableViewModel
{
	public ObservableCollectionEx<SelectableReportItemViewModel> Items { get; }

	public SelectableAllReportItemsViewModel(ObservableCollectionEx<SelectableReportItemViewModel> items)
	{
		Items = items;
	}

	public override string Name => Resource.SIAnalyzer_AllNets;
}
