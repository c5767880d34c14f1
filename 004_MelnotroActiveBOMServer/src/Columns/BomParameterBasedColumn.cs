using System.Windows.Data;
using Melnotro.ActiveBOM.Server.ViewModels;

namespace Melnotro.ActiveBOM.Server.Columns;

/// <summary>
/// A column showing one BOM parameter of the rows: its id, field and default header are the
/// parameter's name, and its cells read the row item's parameter of that name.
/// </summary>
public abstract class BomParameterBasedColumn : BomColumn
{
    private string parameterName;

    protected BomParameterBasedColumn(BomColumnsSetup columnSetup, string parameterName, bool isCustomColumn)
        : base(columnSetup, isCustomColumn)
    {
        this.parameterName = parameterName;
    }

    public string ParameterName
    {
        get => parameterName;
        protected set
        {
            if (!Set(ref parameterName, value))
                return;
            OnPropertyChanged(nameof(DefaultHeader));
            OnPropertyChanged(nameof(Header));
        }
    }

    public override string DefaultHeader => ParameterName;
    public override string IdName => ParameterName;
    public override string FiledName => ParameterName;

    public override bool IsDataAvailable => Bom.ParameterByName.ContainsKey(ParameterName);

    protected override Binding CreateDataSource() =>
        new($"{nameof(BomItemViewModel.BomItem)}.{nameof(BomItem.Parameters)}[{ParameterName}]");
}
