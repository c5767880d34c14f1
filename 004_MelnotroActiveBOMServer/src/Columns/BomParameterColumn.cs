namespace Melnotro.ActiveBOM.Server.Columns;

/// <summary>
/// A BOM parameter's column; a custom column (the user's own parameter) shows the name given to it
/// and may be renamed and edited.
/// </summary>
public class BomParameterColumn : BomParameterBasedColumn
{
    private string displayName;

    public BomParameterColumn(BomColumnsSetup columnSetup, string parameterName, bool isCustomColumn)
        : base(columnSetup, parameterName, isCustomColumn)
    {
    }

    /// <summary>
    /// The parameter's shown name (a part extra data parameter's alias); the parameter's name when
    /// none is given.
    /// </summary>
    public string DisplayName
    {
        get => displayName;
        set
        {
            if (!Set(ref displayName, value))
                return;
            OnPropertyChanged(nameof(DefaultHeader));
            OnPropertyChanged(nameof(Header));
        }
    }

    public override string DefaultHeader => string.IsNullOrEmpty(DisplayName) ? ParameterName : DisplayName;

    public override bool IsDataAvailable => IsCustomColumn || base.IsDataAvailable;

    protected override bool IsEditableFor(ViewModels.BomItem item) => IsCustomColumn;

    /// <summary>
    /// Renames a custom column's parameter in the BOM.
    /// </summary>
    public override void Rename(string newName)
    {
        if (!IsCustomColumn)
        {
            base.Rename(newName);
            return;
        }
        Bom.RenameParameter(ParameterName, newName);
        ParameterName = newName;
    }
}
