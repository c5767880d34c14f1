/*
 * Presents one layer's differential pair routing data as a selectable row. Order, id, name and
 * colour come from the wrapped layer data. The constructor registers a listener that re-raises
 * each property the document reports as changed on that data. Toggling selection adds or removes
 * the document's layer scope with the same name in the DiffPairsRouting rule's current scope
 * parts. CheckIsSelected reads the flag back from the rule.
 */
using System.Linq;
using System.Windows.Input;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Models;
using Melnotro.ConstraintsManager.UI.Models.ComponentSources;
using Melnotro.ConstraintsManager.UI.Models.Rules.CommonPart;
using Melnotro.Controls.Wpf;
using Melnotro.Infrastructure.Commands.Messages;

namespace Melnotro.ConstraintsManager.UI.Models.Rules.Routing.DiffPairsRoutingPart;

public class DiffPairsRoutingLayers : EntityModel, ILayers
{
	private readonly DiffPairsRouting diffPairsRouting;

	private readonly IEditingService editingService;

	private readonly DiffPairsRoutingByLayerData source;

	private ICommand selectLayerCommand;

	public int Order => source.Order;

	public uint LayerId => source.LayerId;

	public string LayerName => source.LayerName;

	public uint LayerColor => source.LayerColor;

	private bool isSelected;

	public bool IsSelected
	{
		get => isSelected;
		set => Set(ref isSelected, value);
	}

	public ICommand SelectLayerCommand => selectLayerCommand ?? (selectLayerCommand = new RelayCommand<object>(OnSelectLayerCommandExecute));

	public DiffPairsRoutingLayers(DiffPairsRoutingByLayerData data, DiffPairsRouting diffPairsRouting, IEditingService editingService)
	{
		source = data;
		this.diffPairsRouting = diffPairsRouting;
		this.editingService = editingService;
		editingService.DocumentContext.AddListener<IObjectPropertiesChangeMessage>(this, data, NotifyPropertyChanged);
	}

	private void NotifyPropertyChanged(IObjectPropertiesChangeMessage message)
	{
		foreach (string changedProperty in ObjectPropertiesChangeMessageHelper.GetChangedProperties(message))
		{
			RaisePropertyChanged(changedProperty);
		}
	}

	/// <summary>
	/// IsSelected is read as the wanted state, so the binding must update it before this runs.
	/// </summary>
	private void OnSelectLayerCommandExecute(object obj)
	{
		if (IsSelected)
		{
			AddScope();
		}
		else
		{
			RemoveScope();
		}
	}

	public void DeselectLayer()
	{
		if (IsSelected)
		{
			RemoveScope();
			IsSelected = false;
		}
	}

	public IScopeData GetCurrentScope()
	{
		// The lookup is by layer name among the document's layer scopes. It returns null when none
		// matches, and the first scope when names repeat.
		return editingService.Document.AvailableScopes[ScopeType.Layer].FirstOrDefault((IScopeData p) => p.Name == LayerName);
	}

	public void CheckIsSelected()
	{
		IsSelected = diffPairsRouting.CurrentDataScopeParts.IsContainsScopeData(ScopeType.Layer, LayerName);
	}

	/// <summary>
	/// Unlike RemoveScope this is public, so callers can add the layer's scope without changing
	/// IsSelected.
	/// </summary>
	public void AddScope()
	{
		IScopeData currentScope = GetCurrentScope();
		diffPairsRouting.AddCurrentDataScopePart(currentScope);
	}

	private void RemoveScope()
	{
		IScopeData currentScope = GetCurrentScope();
		diffPairsRouting.RemoveCurrentDataScopePart(currentScope);
	}
}
