/*
 * Describes one column entry: its name, editable alias and visibility, source, provider, icon, and
 * per-property edit permission.
 */
using System;

namespace Melnotro.BOM.Common.UI.Columns;

public interface IColumnViewModel
{
    string Name { get; }
    string Alias { get; set; }
    bool Visible { get; set; }
    BomColumnSource Source { get; }
    bool AllowEditingProperty(string propertyName);
    Uri? ColumnIconSource { get; }
    string ProviderName { get; }
    string ExtraDetails { get; }
}
