/*
 * Shows one selectable layer for the width rule. Selecting or clearing it adds or removes the
 * matching layer scope in the owning Width rule's current scope parts. CheckIsSelected sets the
 * flag from those scope parts. Change messages for the layer data are re-raised as property-change
 * notices.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Abstractions.DataModel;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Models;
using Melnotro.ConstraintsManager.UI.Models.Rules.CommonPart;
using Melnotro.Infrastructure.Commands.Messages;
using Melnotro.Controls.Wpf;
using System.Linq;
using System.Windows.Input;

namespace Melnotro.ConstraintsManager.UI.Models.Rules.Routing.WidthPart;

public class WidthLayers : EntityModel, ILayers
{
    private readonly IEditingService editingService;
    private readonly WidthByLayerData source;
    private readonly Width width;
    private ICommand selectLayerCommand;
    public WidthLayers(WidthByLayerData data, Width width, IEditingService editingService)
    {
        source = data;
        this.width = width;
        this.editingService = editingService;
        editingService.DocumentContext.AddListener<IObjectPropertiesChangeMessage>(this, data, NotifyPropertyChanged);
    }
    private void NotifyPropertyChanged(IObjectPropertiesChangeMessage message)
    {
        foreach (var propertyName in ObjectPropertiesChangeMessageHelper.GetChangedProperties(message))
        {
            RaisePropertyChanged(propertyName);
        }
    }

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
    public ICommand SelectLayerCommand
    {
        get
        {
            return selectLayerCommand ??= new RelayCommand<object>(OnSelectLayerCommandExecute);
        }
    }
    /// <summary>
    /// The command acts on the value IsSelected already holds: true adds the layer's scope and
    /// false removes it.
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
        // Setting IsSelected here raises a change notification, so the check box binding is
        // told.
        if (IsSelected)
        {
            RemoveScope();
            IsSelected = false;
        }
    }
    public IScopeData GetCurrentScope()
    {
        // Returns the first layer scope whose name equals LayerName, or null if none matches.
        return editingService.Document.AvailableScopes[ScopeType.Layer].FirstOrDefault(p => p.Name == LayerName);
    }

    public void CheckIsSelected()
    {
        // Syncs the flag with the rule's scope parts without adding or removing scopes.
        var isScopeContain = width.CurrentDataScopeParts.IsContainsScopeData(ScopeType.Layer, LayerName);
        IsSelected = isScopeContain;
    }
    public void AddScope()
    {
        var foundScope = GetCurrentScope();
        width.AddCurrentDataScopePart(foundScope);
    }

    private void RemoveScope()
    {
        var foundScope = GetCurrentScope();
        width.RemoveCurrentDataScopePart(foundScope);
    }
}
