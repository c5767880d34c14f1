/*
 * Describes one grid column for binding. Its Id, band and property names are fixed in the
 * constructor, while sort, pinning, size and read-only state are settable through the base class
 * Set helper. The edit template and editor settings are looked up by naming convention in the
 * application resources.
 */
using System.Windows;
using System.Windows.Controls;
using Melnotro.Controls.Wpf;
using DevExpress.Data;
using DevExpress.Xpf.Grid;
// ReSharper disable MemberCanBePrivate.Global

namespace Melnotro.ConstraintsManager.UI.ViewModels.GridColumns;

public class ColumnViewModel : ColumnDisplayViewModel
{
    private ColumnSortOrder sortOrder;
    private int sortIndex;
    private FixedStyle fixedStyle;
    private bool isFixedSize;
    private double size = 100.0d;
    private bool isReadOnly;
    private bool isSystem;
    public ColumnViewModel(string bandName,
        string propertyName,
        string displayName,
        bool isVisible,
        int sortIndex,
        FixedStyle fixedStyle = FixedStyle.None)
    {
        BandName = bandName;
        PropertyName = propertyName;
        // Without a band the Id is the bare property name; with band "RuleA" and property "Width"
        // it becomes "RuleA|Width".
        Id = string.IsNullOrEmpty(BandName)
            ? propertyName
            : BandName + ColumnSetManager.ModelSeparator + propertyName;
        DisplayName = displayName;
        IsVisible = isVisible;
        Fixed = fixedStyle;
        this.sortIndex = sortIndex;
    }

    /// <summary>
    /// Builds a binding path such as "Presenter.RuleA.WidthDisplayValue" for a band column.
    /// </summary>
    public static string GetFieldPropertyName(string bandName, string propertyName)
    {
        return string.Concat("Presenter", '.', bandName, '.', propertyName, "DisplayValue");
    }

    public string Id { get; }

    public string BandName { get; }

    public string PropertyName { get; }

    /// <summary>
    /// Unbanded columns bind straight to the property name.
    /// </summary>
    public string FieldPropertyName
    {
        get
        {
            if (!string.IsNullOrEmpty(BandName))
            {
                return GetFieldPropertyName(BandName, PropertyName);
            }

            return PropertyName;
        }

    }

    public ColumnSortOrder SortOrder
    {
        get => sortOrder;
        set => Set(ref sortOrder, value);
    }

    public FixedStyle Fixed
    {
        get => fixedStyle;
        set => Set(ref fixedStyle, value);
    }

    public bool IsFixedSize
    {
        get => isFixedSize;
        set => Set(ref isFixedSize, value);
    }

    public int SortIndex
    {
        get => sortIndex;
        set => Set(ref sortIndex, value);
    }

    public double Size
    {
        get => size;
        set => Set(ref size, value);
    }

    public bool IsReadOnly
    {
        get => isReadOnly;
        set => Set(ref isReadOnly, value);
    }

    #region  Computed Properties
    public ControlTemplate? DisplayTemplate
    {
        get => null;
    }

    /// <summary>
    /// Resolved on every read from Application.Current by Id plus "ColumnEditTemplate", giving null
    /// when no such resource exists.
    /// </summary>
    public ControlTemplate? EditTemplate
    {
        get
        {
            return GetResourceByKey<ControlTemplate>(Id + "ColumnEditTemplate");
        }
    }

    /// <summary>
    /// Looked up the same way with the suffix "ColumnEditSettings", so a column gets a custom
    /// editor only when a resource with that key is defined.
    /// </summary>
    public DevExpress.Xpf.Editors.Settings.BaseEditSettings EditSettings
    {
        get
        {
            return GetResourceByKey<DevExpress.Xpf.Editors.Settings.BaseEditSettings>(Id + "ColumnEditSettings");
        }
    }

    public bool IsSystem
    {
        get => isSystem;
        set => Set(ref isSystem, value);
    }

    private T? GetResourceByKey<T>(string key)
    {
        return (T?)Application.Current.TryFindResource(key);
    }
    #endregion Computed Properties

    public override string ToString()
    {
        return DisplayName;
    }
}
