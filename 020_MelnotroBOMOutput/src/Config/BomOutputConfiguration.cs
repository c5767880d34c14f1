/*
 * Holds the BOM output settings and moves them between a flat IParameterList and another
 * configuration object. ImportFrom reads each key with a fallback from a shared default instance,
 * ExportTo writes the same keys back, and Assign copies every setting into this object's own
 * option instances. The general settings travel as one nested string under a single key. Column
 * sets and filters are stored under one key per view mode. Defaults and BomCompare hand out fresh
 * copies of two static templates, so changing a returned object never alters the fallbacks that
 * ImportFrom relies on.
 */
namespace Melnotro.BOM.Output.Config;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using ActiveBOM;
using ActiveBOM.Options;
using BOM.Options;

internal sealed class BomOutputConfiguration : IBomOutputConfiguration, IExportableImportable<IParameterList>, IExportable<IParameterList>, IImportable<IParameterList>, ICopyable<IBomOutputConfiguration>
{
    // ParamName

    private static class ParamName
    {
        public const string ColumnNameFormat = "ColumnNameFormat";
        public const string Filter           = "Filter";
        public const string FilterString     = "FilterString";
        public const string PcbDocumentFileName = "PcbDocumentFileName";
        public const string General          = "General";
        public const string GroupOrder       = "GroupOrder";
        public const string SortOrder        = "SortOrder";
        public const string VisibleOrder     = "VisibleOrder";
        public const string CompareRevision  = "CompareRevision";

        /// <summary>
        /// Maps each view mode to its own column-order key. ExportTo indexes this map directly, so
        /// it can only export view modes listed here.
        /// </summary>
        public static Dictionary<ActiveBomViewMode, string> VisibleOrderForViewMode { get; }
            = new()
              {
                  { ActiveBomViewMode.Base,         "VisibleOrder_Base" },
                  { ActiveBomViewMode.Flat,         "VisibleOrder_Flat" },
                  { ActiveBomViewMode.Consolidated, "VisibleOrder_Consolidated" }
              };

        public static Dictionary<ActiveBomViewMode, string> FilterForViewMode { get; }
            = new()
              {
                  { ActiveBomViewMode.Base, "FilterString_Base" },
                  { ActiveBomViewMode.Flat, "FilterString_Flat" },
                  { ActiveBomViewMode.Consolidated, "FilterString_Consolidated" }
              };
    }
    
    /// <summary>
    /// The setter is private because only CreateDefaultConfig replaces the instance; everywhere
    /// else the existing object is updated in place through FromString or Assign.
    /// </summary>
    public IGeneralConfiguration General { get; private set; } = new GeneralConfiguration();
    public IBomGroupOrderOption GroupOrder { get; } = new GroupOrderOption();
    public IBomSortOrderOption SortOrder { get; } = new SortOrderOption();
    public IBomVisibleOrderOption VisibleOrder { get; } = new VisibleOrderOption();

    /// <summary>
    /// Given a factory that makes a new GroupedColumnSet. ImportFrom writes a view-mode entry only
    /// when that mode's key exists, and ExportTo writes entries only when HasValue is true.
    /// </summary>
    public IOptional<IViewModeColumnSet> VisibleColumns { get; } =
        new Optional<IViewModeColumnSet>(() => new GroupedColumnSet());
    public IOptional<IViewModeFilterSet> Filters { get; } =
        new Optional<IViewModeFilterSet>(() => new GroupedFilterSet());
    public string?                       ColumnNameFormat { get; set; }
    public string?                       FilterV1 { get; set; }
    public string?                       Filter { get; set; }
    public string?                       PcbDocumentFileName { get; set; }

    public string? CompareRevisionGuid { get; set; }
    
    public BomOutputConfiguration()
    {
    }

    public BomOutputConfiguration(IParameterList parameters)
    {
        ImportFrom(parameters);
    }

    public BomOutputConfiguration(IBomOutputConfiguration other)
    {
        Assign(other);
    }

    /// <summary>
    /// Each read builds a new copy of the template, so callers may change the result freely.
    /// </summary>
    public static IBomOutputConfiguration Defaults      => new BomOutputConfiguration(DefaultConfig);
    public static IBomOutputConfiguration BomCompare    => new BomOutputConfiguration(BomCompareConfig);

    /// <summary>
    /// Built through the parameterless constructor. Building it from a parameter list would make
    /// ImportFrom read DefaultConfig while its initializer is still running and the property is
    /// still null.
    /// </summary>
    private static IBomOutputConfiguration DefaultConfig { get; } = CreateDefaultConfig();

    private static IBomOutputConfiguration BomCompareConfig { get; } = CreateBomCompareConfig();

    /// <summary>
    /// Absent scalar keys take the template's value. For example, a list without FilterString
    /// leaves Filter as the empty string. GroupOrder, SortOrder and CompareRevisionGuid fall back
    /// to the empty string instead of to the template.
    /// </summary>
    public void ImportFrom(IParameterList parameters)
    {
        ColumnNameFormat    = parameters.Get(ParamName.ColumnNameFormat, DefaultConfig.ColumnNameFormat);
        FilterV1            = parameters.Get(ParamName.Filter,           DefaultConfig.Filter);
        Filter              = parameters.Get(ParamName.FilterString,     DefaultConfig.Filter);
        PcbDocumentFileName = parameters.Get(ParamName.PcbDocumentFileName, DefaultConfig.PcbDocumentFileName);

        General.FromString(parameters.Get(ParamName.General, DefaultConfig.General.AsString()));

        GroupOrder.Set(parameters.Get(ParamName.GroupOrder, string.Empty));
        SortOrder.Set(parameters.Get(ParamName.SortOrder, string.Empty));
        CompareRevisionGuid = parameters.Get(ParamName.CompareRevision, string.Empty);

        // A missing, empty or whitespace-only visible order is replaced by the default template's
        // visible order before it is applied.
        var gridColumnVisibleOrder = parameters.Get(ParamName.VisibleOrder, string.Empty);
        if (string.IsNullOrWhiteSpace(gridColumnVisibleOrder))
            gridColumnVisibleOrder = DefaultConfig.VisibleOrder.AsString(false);
        VisibleOrder.Set(gridColumnVisibleOrder);
        
        // Per-view entries are overwritten only when their key is present; view modes without a
        // key keep whatever they held before the import.
        foreach (var (viewMode, paramName) in ParamName.VisibleOrderForViewMode)
            if (parameters.Contains(paramName))
                VisibleColumns.Value[viewMode] = parameters.Get(paramName, string.Empty).ToColumns('|');

        foreach (var (viewMode, paramName) in ParamName.FilterForViewMode)
            if (parameters.Contains(paramName))
                Filters.Value[viewMode] = parameters.Get(paramName, string.Empty);
    }

    /// <summary>
    /// Writes every scalar key with whatever value the property holds. It then writes per-view keys
    /// only for view modes that hold an entry.
    /// </summary>
    public void ExportTo(IParameterList parameters)
    {
        parameters.Set(ParamName.ColumnNameFormat, ColumnNameFormat);
        parameters.Set(ParamName.Filter, FilterV1);
        parameters.Set(ParamName.FilterString, Filter);
        
        parameters.Set(ParamName.PcbDocumentFileName, PcbDocumentFileName);

        parameters.Set(ParamName.General, General.AsString());

        parameters.Set(ParamName.GroupOrder, GroupOrder.AsString(false));
        parameters.Set(ParamName.SortOrder, SortOrder.AsString(false));
        parameters.Set(ParamName.VisibleOrder, VisibleOrder.AsString(false));
        parameters.Set(ParamName.CompareRevision, CompareRevisionGuid);

        if (VisibleColumns.HasValue)
            foreach (var viewMode in VisibleColumns.Value.Keys)
                parameters.Set(ParamName.VisibleOrderForViewMode[viewMode], VisibleColumns.Value[viewMode].ToParameters().AsString());

        if (Filters.HasValue)
            foreach (var viewMode in Filters.Value.Keys)
                if (Filters.Value.TryGetValue(viewMode, out var filter))
                    parameters.Set(ParamName.FilterForViewMode[viewMode], filter);
    }
    
    // ICopyable<IBomOutputConfiguration>

    public void Assign(IBomOutputConfiguration other)
    {
        ColumnNameFormat = other.ColumnNameFormat;
        FilterV1         = other.FilterV1;
        Filter           = other.Filter;
        PcbDocumentFileName = other.PcbDocumentFileName;

        CopyableHelper.AsCopyable<IGeneralConfiguration>(General).Assign(other.General);
        CopyableHelper.AsCopyable<IBomGroupOrderOption>(GroupOrder).Assign(other.GroupOrder);
        CopyableHelper.AsCopyable<IBomSortOrderOption>(SortOrder).Assign(other.SortOrder);
        CopyableHelper.AsCopyable<IBomVisibleOrderOption>(VisibleOrder).Assign(other.VisibleOrder);
        CopyableHelper.AsCopyable<IOptional<IViewModeColumnSet>>(VisibleColumns).Assign(other.VisibleColumns);
        CopyableHelper.AsCopyable<IOptional<IViewModeFilterSet>>(Filters).Assign(other.Filters);
        CompareRevisionGuid = other.CompareRevisionGuid;
    }

    public void CopyFrom(IBomOutputConfiguration source)
    {
        Assign(source);
    }

    /// <summary>
    /// Runs the destination's Assign with this object as the source, which is the reverse of
    /// CopyFrom.
    /// </summary>
    public void CopyTo(IBomOutputConfiguration destination)
    {
        CopyableHelper.AsCopyable<IBomOutputConfiguration>(destination).Assign(this);
    }

    /// <summary>
    /// Default template: ColumnNameFormat is CaptionAsName, filters are empty and general settings
    /// come from GeneralConfiguration.Defaults. It groups by Comment and Footprint, sorts on
    /// Designator, Comment and Footprint, and shows six columns. Option strings are Name=value
    /// entries separated by '|'.
    /// </summary>
    private static IBomOutputConfiguration CreateDefaultConfig()
    {
        var config = new BomOutputConfiguration
                   {
                       ColumnNameFormat    = "CaptionAsName",
                       FilterV1            = string.Empty,
                       Filter              = string.Empty,
                       General             = GeneralConfiguration.Defaults,
                   };

        config.GroupOrder.Set($"Comment=True|Footprint=True");
        config.SortOrder.Set($"Designator=Up|Comment=Up|Footprint=Up");
        config.VisibleOrder.Set($"Comment=120|Description=120|Designator=120|Footprint=120|LibRef=120|Quantity=120");
        return config;
    }

    /// <summary>
    /// Starts from a fresh default template, clears grouping and swaps in a visible order that
    /// begins with "Line #" and adds the compare state and manufacturer part number. Sort order and
    /// general settings stay as in the defaults.
    /// </summary>
    private static IBomOutputConfiguration CreateBomCompareConfig()
    {
        var config = CreateDefaultConfig();
        config.GroupOrder.Set(string.Empty);
        config.VisibleOrder.Set($"Line #=80|{BOM.Schema.ParameterName.CompareState}=120|Comment=120|Description=120|Designator=120|{BOM.Schema.ParameterName.Manufacturer.PartNumber()}=120|Quantity=120");
        return config;
    }
}
