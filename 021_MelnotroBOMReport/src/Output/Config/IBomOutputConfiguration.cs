namespace Melnotro.BOM.Output.Config;

using ActiveBOM;
using ActiveBOM.Options;
using BOM.Options;

/// <summary>
/// The persisted settings of a BOM output: columns, order, filters and the general options.
/// </summary>
public interface IBomOutputConfiguration
{
    IGeneralConfiguration General { get; }
    IBomGroupOrderOption GroupOrder { get; }
    IBomSortOrderOption SortOrder { get; }
    IBomVisibleOrderOption VisibleOrder { get; }
    IOptional<IViewModeColumnSet> VisibleColumns { get; }
    IOptional<IViewModeFilterSet> Filters { get; }
    string? ColumnNameFormat { get; set; }
    string? FilterV1 { get; set; }
    string? Filter { get; set; }
    string? PcbDocumentFileName { get; set; }
    string? CompareRevisionGuid { get; set; }

    void Assign(IBomOutputConfiguration other);
}
