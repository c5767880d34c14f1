/*
 * Mutable record of one item's name, type string and two flags, all settable by callers.
 */
using ConstraintsManager.Contracts.DataModels;

namespace ConstraintsManager.UI.Models;

public class ImportExportItemInfo : IImportExportItemInfo
{
    public string Name { get; set; }

    public string Type { get; set; }
    
    public bool IsClass { get; set; }
    
    public bool IsPredefined { get; set; }
}
