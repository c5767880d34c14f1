using System;

namespace Melnotro.ActiveBOM.Server.Columns.Core;

/// <summary>
/// A column the BOM grid can show: its header and band, the parameter (field) it shows, where the
/// data comes from and whether it may be shown at all.
/// </summary>
public interface IColumn
{
    string Header { get; }
    string ParentHeader { get; }
    string FiledName { get; }
    string ProviderName { get; }
    Uri ColumnIconSource { get; }
    bool CanBeVisible { get; }
    bool PreventSplittingParent { get; }
    double? Width { get; set; }
}
