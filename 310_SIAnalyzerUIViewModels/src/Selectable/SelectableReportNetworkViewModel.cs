/*
 * Selectable entry wrapping a network or network class item, with an optional parent entry. Name
 * and negative-result status are read live from the wrapped item. Other item kinds give an empty
 * name and false. Besides plain selection it keeps a nullable class-selection flag, and setting
 * that flag goes through SetAndRun with a callback that raises ClassSelectionChanged.
 */
using SIAnalyzer.UI.Infrastructure.ViewModels;

namespace SIAnalyzer.UI.ViewModels.Selectable;

public class SelectableReportNetworkViewModel : SelectableViewModel
{
	public event EventHandler<bool?>? ClassSelectionChanged;

	private readonly IItemTree model;
	private readonly SelectableReportNetworkViewModel? parent;
	private readonly string id;
	/// <summary>
	/// The entry starts class-selected, and the constructor also sets IsSelected to true. The flag
	/// is nullable, so null is a third state.
	/// </summary>
	private bool? isClassSelected = true;

	public SelectableReportNetworkViewModel(IItemTree model, SelectableReportNetworkViewModel? parent, string id)
	{
		this.model = model;
		this.parent = parent;
		IsSelected = true;
		this.id = id;
	}

	public bool? IsClassSelected
	{
		get => isClassSelected;
		set => SetAndRun(ref isClassSelected, value, OnClassSelectionChanged);
	}

	private void OnClassSelectionChanged(bool? value) => ClassSelectionChanged?.Invoke(this, value);

	public override string Name
	{
		get
		{
			if (model is NetworkViewModel networkViewModel)
			{
				return networkViewModel.Name;
			}

			if (model is NetworkClassViewModel networkClassViewModel)
			{
				return networkClassViewModel.Name;
			}

			return "";
		}
	}

	/// <summary>
	/// Parent values are null for a top-level entry, which is the same case where HasParent is
	/// false.
	/// </summary>
	public string? ParentName => parent?.Name;

	public string Id => id;

	public string? ParentId => parent?.Id;

	public bool HasNegativeResult
	{
		get
		{
			if (model is NetworkViewModel networkViewModel)
			{
				return networkViewModel.Constraints.HasNegativeResult;
			}

			// This is true only for a network class item whose HasNegativeResult is true.
			return model is NetworkClassViewModel { HasNegativeResult: true };
		}
	}

	public bool HasParent => parent is not null;

	public IItemTree Model => model;
}
