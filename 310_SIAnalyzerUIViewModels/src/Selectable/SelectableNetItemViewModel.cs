/*
 * Base for selectable net entries that hold a net model. For a differential pair, the name joins
 * both net names with a slash: net P paired with net N gives "P/N".
 */
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.UI.ViewModels.Selectable;

public abstract class SelectableNetItemViewModel : SelectableViewModel
{
	public INetCommonDataModel Model { get; }

	public override string Name => Model.IsDifferentialPair ? $"{Model.Name}/{Model.DiffPairNet.Name}" : Model.Name;

	protected SelectableNetItemViewModel(INetCommonDataModel model)
	{
		this.Model = model;
	}
}
