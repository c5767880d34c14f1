/*
 * Selectable entry over a collection of report items. Its name is rebuilt on every read from a
 * resource label, the word Nets and the current item count.
 */
using Melnotro.Controls.Wpf;
using SIAnalyzer.UI.Properties;

namespace SIAnalyzer.UI.ViewModels.Selectable;

public class SelectableFailedReportItemsViewModel : SelectableViewModel
{
	public ObservableCollectionEx<SelectableReportItemViewModel> Items { get; }

	public SelectableFailedReportItemsViewModel(ObservableCollectionEx<SelectableReportItemViewModel> items)
	{
		Items = items;
	}

	/// <summary>
	/// With three items the name reads as the label followed by " Nets (3)".
	/// </summary>
	public override string Name => string.Format($"{Resource.SIAnalyzer_Failed} Nets ({Items.Count()})");
}
