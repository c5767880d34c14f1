namespace ConstraintsManager.Contracts.DataModels;

/// <summary>
/// One side of an import or export item: the scope or set by name and type.
/// </summary>
public interface IImportExportItemInfo
{
    string Name { get; set; }
    string Type { get; set; }
    bool IsClass { get; set; }
    bool IsPredefined { get; set; }
}
