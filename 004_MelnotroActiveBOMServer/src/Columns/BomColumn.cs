/*
 * Provides the shared behaviour of BOM grid columns. The header is derived from an alias kept in
 * the column setup together with the default header. Visibility and attention level come from an
 * optional settings source, while icon, provider and extra details are looked up in the BOM
 * manager's column options by FiledName. Row editability is decided in two stages: the sealed
 * object overload accepts only view-model rows that carry a BomItem, then defers to the BomItem
 * overload that subclasses override.
 */
using System;
using Melnotro.ActiveBOM.Server.Columns.Core;
using Melnotro.ActiveBOM.Server.ViewModels;
using Melnotro.BOM;
using Melnotro.BOM.Options;
using Melnotro.BOM.Schema;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Interfaces.Converters;
using Melnotro.SupplyChain.Views;

namespace Melnotro.ActiveBOM.Server.Columns;

public abstract class BomColumn : ColumnBase
{
    public abstract string DefaultHeader { get; }
    public abstract string IdName { get; }

    public abstract bool IsDataAvailable { get; }
    
    public BomColumnsSetup ColumnSetup { get; }
    public IColumnSettingsSource SettingSource { get; set; }

    protected BomColumn(BomColumnsSetup columnSetup, bool isCustomColumn)
    {
        ColumnSetup = columnSetup;
        IsCustomColumn = isCustomColumn;
    }

    public BillOfMaterials Bom => ColumnSetup.Bom;
    public string Alias
    {
        get => ColumnSetup.TryGetAlias(this, out var alias) ? alias : null;
        set
        {
            ColumnSetup.SetAlias(this, value);
            // Header is derived from Alias, so both notifications are raised. The alias itself is
            // stored in ColumnSetup, not in this object.
            OnPropertyChanged();
            OnPropertyChanged(nameof(Header));
        }
    }
    public bool IsCustomColumn { get; }
    public override string Header => Alias.OrIf(string.IsNullOrEmpty, DefaultHeader);

    /// <summary>
    /// Without a settings source, every column may be shown.
    /// </summary>
    public override bool CanBeVisible => SettingSource?.GetVisible(this) ?? true;

    public override Uri ColumnIconSource => ((IBomManagerOptions)Bom.Manager.Options).ColumnsOptions.GetColumnIconSource(FiledName);
    public override string ProviderName  => ((IBomManagerOptions)Bom.Manager.Options).ColumnsOptions.GetProviderName(FiledName);
    public string ExtraDetails => ((IBomManagerOptions)Bom.Manager.Options).ColumnsOptions.GetExtraDetails(FiledName);

    protected sealed override bool IsEditableFor(object row)
    {
        if (row is not BomItemViewModel { BomItem: {} bomItem }) 
            return false;

        // Even an editable item stays read-only while the view model is in virtual document mode.
        return IsEditableFor(bomItem) && !ColumnSetup.BomViewModel.VirtualDocumentMode;
    }

    protected virtual bool IsEditableFor(BomItem item) => true;

    public override bool PreventSplittingParent => ColumnSetup.SpecialColumns.Contains(this);

    public object GetAttention(BomItem bomItem)
    {
        return SettingSource?.GetAttentionLevel(bomItem) ?? AttentionLevel.Information;    
    }

    public BomColumnSource GetSource()
    {
        if (IsCustomColumn)
            return BomColumnSource.Custom;

        // Non-custom columns take their source from the BOM parameter whose name equals IdName.
        // When no such parameter exists, the source is Undefined.
        return ColumnSetup.Bom.ParameterByName.TryGetValue(IdName, out var parameter)
            ? BomSourceConverter.ConvertToColumnSource(parameter.Source)
            : BomColumnSource.Undefined;
    }

    public virtual void Rename(string newName)
    {
        throw new Exception("Renaming is not supported");
    }

    public override string ToString() => Header;
}
