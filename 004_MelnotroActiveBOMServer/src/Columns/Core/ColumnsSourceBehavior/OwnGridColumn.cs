using DevExpress.Xpf.Grid;

namespace Melnotro.ActiveBOM.Server.Columns.Core.ColumnsSourceBehavior;

/// <summary>
/// A grid column made for one of the BOM's columns (its origin): field, header and band from it.
/// </summary>
public class OwnGridColumn : GridColumn
{
    public OwnGridColumn(IColumn origin)
    {
        Origin = origin;
        FieldName = origin.FiledName;
        Header = origin.Header;
    }

    public IColumn Origin { get; }
}
