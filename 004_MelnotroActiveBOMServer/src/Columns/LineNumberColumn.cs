using System.Windows.Data;
using Melnotro.ActiveBOM.Server.ViewModels;

namespace Melnotro.ActiveBOM.Server.Columns;

/// <summary>
/// The "Line #" column: the row item's line number, which is no parameter of the items.
/// </summary>
public sealed class LineNumberColumn : BomColumn
{
    public const string Name = "Line #";

    public LineNumberColumn(BomColumnsSetup columnSetup) : base(columnSetup, false)
    {
    }

    public override string DefaultHeader => Name;
    public override string IdName => Name;
    public override string FiledName => Name;
    public override bool IsDataAvailable => true;

    protected override Binding CreateDataSource() =>
        new($"{nameof(BomItemViewModel.BomItem)}.{nameof(BomItem.LineNumber)}");

    protected override bool IsEditableFor(BomItem item) => false;
}
