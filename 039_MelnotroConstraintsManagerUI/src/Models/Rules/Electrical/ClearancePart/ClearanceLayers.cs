/*
 * Presents one layer scope as a selectable row in a clearance rule's layer list. The name,
 * identity and colour come from the wrapped IScopeData. The constructor registers a listener on
 * that data, which re-raises a property change for each property the document reports as changed.
 * Toggling selection adds or removes the document's layer scope with the same name in the rule's
 * current scope parts. CheckIsSelected does the reverse and reads the flag back from the rule.
 */
using System.Linq;
using System.Windows.Input;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Infrastructure.Models;
using Melnotro.ConstraintsManager.UI.Models.Rules.CommonPart;
using Melnotro.Controls.Wpf;
using Melnotro.Infrastructure.Commands.Messages;

namespace Melnotro.ConstraintsManager.UI.Models.Rules.Electrical.ClearancePart;

public class ClearanceLayers : EntityModel, ILayers
{
	private readonly BaseRule baseRule;

	private readonly IEditingService editingService;

	private readonly IScopeData source;

	private ICommand selectLayerCommand;

	private bool isSelected;

	public string LayerId => source.Identity;

	public string LayerName => source.Name;

	/// <summary>
	/// The colour comes from casting the scope's Data object to uint, so Data must hold a boxed
	/// uint.
	/// </summary>
	public uint LayerColor => (uint)source.Data;

	public bool IsSelected
	{
		get => isSelected;
		set => Set(ref isSelected, value);
	}

	public ICommand SelectLayerCommand => selectLayerCommand ?? (selectLayerCommand = new RelayCommand<object>(OnSelectLayerCommandExecute));

	public int Order { get; set; }

	/// <summary>
	/// Through the ILayers interface the numeric id is always 0; the public string LayerId carries
	/// the scope identity.
	/// </summary>
	uint ILayers.LayerId => 0u;

	public ClearanceLayers(IScopeData data, BaseRule baseRule, IEditingService editingService)
	{
		source = data;
		this.baseRule = baseRule;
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
	/// The command treats IsSelected as the state already wanted, so the bound control must update
	/// IsSelected before the command runs.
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

	public IScopeData GetCurrentScope()
	{
		// The scope is found again by name among the document's layer scopes, not taken from the
		// wrapped data. It is null when no layer has this name, and the first match when several
		// do.
		return editingService.Document.AvailableScopes[ScopeType.Layer].FirstOrDefault((IScopeData p) => p.Name == LayerName);
	}

	public void DeselectLayer()
	{
		// Only a selected row has a scope in the rule to remove, so an unselected row is left
		// alone.
		if (IsSelected)
		{
			RemoveScope();
			IsSelected = false;
		}
	}

	public void CheckIsSelected()
	{
		IsSelected = baseRule.CurrentDataScopeParts.IsContainsScopeData(ScopeType.Layer, LayerName);
	}

	private void AddScope()
	{
		IScopeData currentScope = GetCurrentScope();
		baseRule.AddCurrentDataScopePart(currentScope);
	}

	private void RemoveScope()
	{
		IScopeData currentScope = GetCurrentScope();
		baseRule.RemoveCurrentDataScopePart(currentScope);
	}
}
