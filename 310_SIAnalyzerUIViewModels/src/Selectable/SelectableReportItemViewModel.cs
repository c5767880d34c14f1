/*
 * Selectable net entry that also records a losses-violation flag. The creator supplies the flag,
 * and it is fixed at construction.
 */
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.UI.ViewModels.Selectable;

public class SelectableReportItemViewModel : SelectableNetItemViewModel
{
	public bool HasLossesViolation { get; }

	public SelectableReportItemViewModel(INetCommonDataModel model, bool hasLossesViolation)
		: base(model)
	{
		HasLossesViolation = hasLossesViolation;
	}
}
