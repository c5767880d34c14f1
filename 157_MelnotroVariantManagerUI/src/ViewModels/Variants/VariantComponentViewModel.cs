using System.Collections;
using Infrastructure.Messaging.Interfaces;
using Melnotro.Controls.Wpf;
using Melnotro.VariantManager.Contracts.DataModel;
using Melnotro.VariantManager.Contracts.DataModel.Enums;
using Melnotro.VariantManager.Contracts.DataModel.Objects;
using Melnotro.VariantManager.Contracts.Repositories;
using Melnotro.VariantManager.Contracts.Services;
using Melnotro.VariantManager.UI.Controls.Grids;
using Melnotro.VariantManager.UI.Infrastructure.ViewModels;
using Melnotro.VariantManager.UI.ViewModels.Common;
using Melnotro.VariantManager.UI.Messages;
using Melnotro.VariantManager.UI.Models.Enums;
using Melnotro.VariantManager.UI.Properties;

namespace Melnotro.VariantManager.UI.ViewModels.Variants;

/// <summary>
/// A component's row of the variants grid: each variant column's cell holds the part the component
/// takes in that variant (none: fitted as placed), chosen from the predefined parts (fitted, not
/// fitted, alternate). A cell set by hand is written to the document through the repository; a
/// cell of a grouped component set by hand makes its group's cell custom.
/// </summary>
public sealed class VariantComponentViewModel : BaseVariantComponentViewModel
{
    public VariantComponentViewModel(IVariantManagerDocument document,
        IRowToColumnMapSource rowToColumnMapSource,
        IVariantManagerRepository repository,
        IVariantComponent component,
        IUIService uiService,
        IMessenger messenger) : base(document, rowToColumnMapSource, repository, uiService, messenger)
    {
        DataModel = component;
        Messenger?.Register<ComponentVariationChangedMessage>(this, OnComponentVariationChanged);
    }

    public IVariantComponent DataModel { get; }

    public VariantComponentGroupViewModel Group { get; private set; }

    public override string Designator => DataModel.Designator;

    public override string Name => DataModel.Name;

    public override VariantComponentKind Kind => VariantComponentKind.Component;

    public void SetGroup(VariantComponentGroupViewModel group) => Group = group;

    /// <summary>The cell shows the variant's part of the component as the document holds it.</summary>
    public override void AddVariant(VariantViewModel variantVm)
    {
        Items.Add(variantVm);
        var cell = RowToColumnMapSource.RowToColumnMap.ReturnIfExistAddIfNot(variantVm, this);
        cell.Value = ToViewModel(GetPart(variantVm.DataModel));
        base.AddVariant(variantVm);
    }

    public override void DeleteVariant(VariantViewModel variantVm)
    {
        Items.Remove(variantVm);
        base.DeleteVariant(variantVm);
    }

    public override bool ContainsSearchValue(string text)
    {
        return (Name ?? string.Empty).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0
               || (Designator ?? string.Empty).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
    }

    /// <summary>
    /// Puts a part in the cell; with notifyValueChanged or updateData the part (and the group option
    /// it comes from) is written for the variant. A part set by hand on a grouped component makes
    /// the group's cell custom.
    /// </summary>
    public void ApplyValue(MappedValue cellData, IVariant variant, IVariantValue value, IOption contextOption, bool notifyValueChanged = true, bool updateData = false)
    {
        cellData.Value = ToViewModel(value);
        if (variant != null && (notifyValueChanged || updateData))
        {
            Repository.SetVariantForComponent(DataModel, variant, value ?? Repository.FittedVariantValue);
            Repository.SetOptionForVariantComponent(DataModel, variant, contextOption);
        }

        if (cellData.ColumnBinding is VariantViewModel variantVm)
        {
            UpdateSlot(variantVm);
        }
    }

    public override void SetValue(MappedValue mappedValue, object value, bool notifyValueChanged = true, bool updateData = true)
    {
        if (value is not VariantValueViewModel part || mappedValue.ColumnBinding is not VariantViewModel variantVm)
        {
            return;
        }

        ApplyValue(mappedValue, variantVm.DataModel, part.DataModel, null, notifyValueChanged, updateData);
        if (notifyValueChanged && Group != null)
        {
            mappedValue.IsGroupValue = false;
            Group.SetCustomState(true, variantVm);
        }
    }

    public override void SetValue(MappedValue mappedValue, IDataModel dataModel, IValueObject valueObject)
    {
        if (valueObject is IVariantValue part)
        {
            SetValue(mappedValue, ToViewModel(part));
        }
    }

    /// <summary>Clearing a cell makes the component fitted as placed in the variant.</summary>
    public override void ClearValue(MappedValue mappedValue)
    {
        if (mappedValue.ColumnBinding is VariantViewModel variantVm)
        {
            ApplyValue(mappedValue, variantVm.DataModel, null, null);
        }
    }

    public override MappedValue GetValue(object rowData, object colData)
    {
        return RowToColumnMapSource.RowToColumnMap.ReturnIfExistAddIfNot(colData, rowData);
    }

    /// <summary>The predefined parts, then the variant's own alternate part when it has one.</summary>
    public override IList GetAvailableValues(MappedValue mappedValue)
    {
        var values = new ObservableCollectionEx<VariantValueViewModel>(Repository.GetPartsOptions().Select(ToViewModel));
        if (mappedValue?.Value is VariantValueViewModel current && !values.Contains(current))
        {
            values.Add(current);
        }

        return values;
    }

    public override string GetDisplayValue(MappedValue mappedValue)
    {
        if (mappedValue?.Value is not VariantValueViewModel part)
        {
            return Resources.ComponentsView_Predefined_Fitted;
        }

        return part.VariationKind switch
        {
            VariationKind.NotFitted => Resources.ComponentsView_Predefined_NotFitted,
            VariationKind.Fitted => Resources.ComponentsView_Predefined_Fitted,
            _ => part.Name,
        };
    }

    public override void UnloadData()
    {
        Messenger?.Unregister<ComponentVariationChangedMessage>(this);
        base.UnloadData();
    }

    private IVariantValue GetPart(IVariant variant)
    {
        return variant != null && DataModel.VariantToPartMapping.TryGetValue(variant, out var part) ? part : null;
    }

    private VariantValueViewModel ToViewModel(IVariantValue value)
    {
        return value == null ? null : new VariantValueViewModel(value, Messenger);
    }

    /// <summary>A part changed elsewhere (the properties panel, a library update) is shown again.</summary>
    private void OnComponentVariationChanged(ComponentVariationChangedMessage message)
    {
        if (!ReferenceEquals(message.Component, DataModel))
        {
            return;
        }

        foreach (var variantVm in Items.Where(item => message.Variant == null || ReferenceEquals(item.DataModel, message.Variant)).ToList())
        {
            RowToColumnMapSource.RowToColumnMap.ReturnIfExistAddIfNot(variantVm, this).Value = ToViewModel(GetPart(variantVm.DataModel));
            UpdateSlot(variantVm);
        }
    }
}
