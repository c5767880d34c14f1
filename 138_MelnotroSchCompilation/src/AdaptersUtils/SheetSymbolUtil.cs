/*
 * Filters a physical document's sheet symbols by unique id and physical designator, and lists the
 * physical child sheets of a sheet symbol.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.Adapters;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.AdaptersUtils;

public class SheetSymbolUtil
{
    /// <summary>
    /// Both the unique id and the designator must match with ordinal, case-sensitive equality, so
    /// several adapters can be returned only if they share both values.
    /// </summary>
    public static IEnumerable<SheetSymbolAdapter> GetSheetSymbolAdapters(DocumentPhysicalAdapter documentPhysicalAdapter, string sheetSymbolUniqueId, string physicalDesignator)
    {
        return UDMUtils.GetObjectAdapters<SheetSymbolAdapter>(documentPhysicalAdapter.DM_SheetSymbolCount(), documentPhysicalAdapter.DM_SheetSymbols).Where(
            sheetSymbolAdapter => string.Equals(sheetSymbolUniqueId, sheetSymbolAdapter.DM_UniqueId()) && string.Equals(physicalDesignator, sheetSymbolAdapter.DM_PhysicalDesignator()));
    }
        
    public static IEnumerable<DocumentPhysicalAdapter> GetChildSheetPhysicalDocumentAdapters(SheetSymbolAdapter sheetSymbolAdapter)
    {
        return UDMUtils.GetObjectAdapters<DocumentPhysicalAdapter>(sheetSymbolAdapter.DM_ChildSheetCount(), sheetSymbolAdapter.DM_ChildSheet);
    }
}
