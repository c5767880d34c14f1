using System.Collections.Generic;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Interfaces.Editor
{
    /// <summary>
    /// The schematic editor's access to data beyond the document (the vault, the project, other
    /// documents), as the data model asks it: a sheet symbol made from a document, the power objects
    /// of a reuse block, and a reuse block name not yet used. The editor parts (137, 139, 145) call
    /// further members, which come with them.
    /// </summary>
    public interface IExternalDataAccess
    {
        ISchSheetSymbol CreateSheetSymbolFromDocument(ISchDocument docToPlaceSheetSymbolOn, string docToCreateSheetSymbolFromFilePath,
            bool interactiveCreate, TSheetSymbolType symbolType, bool reversePortConnections, string designItemId, string sourceLibraryName,
            string vaultGuid, string itemGuid, string revisionGuid, string revisionName);

        /// <summary>
        /// The same from placement settings (part 137's drops of a managed sheet or device sheet):
        /// SymbolType, SourceSheetID (the document), DesignItemID, SourceLibraryName, VaultGUID,
        /// RevisionGUID, RevisionName.
        /// </summary>
        ISchSheetSymbol CreateSheetSymbolFromDocument(ISchDocument docToPlaceSheetSymbolOn, Dictionary<string, string> placementSettings);

        IReadOnlyList<ISch_PowerObject> GetPowerObjectsBelongingTo(ISchReuseBlockImplementation reuseBlock);

        string GetUsableReuseBlockName(string name, HashSet<string> usedNames);
    }
}
