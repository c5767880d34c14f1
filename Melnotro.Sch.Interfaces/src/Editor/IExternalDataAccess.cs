using System.Collections.Generic;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.Interfaces.Editor
{
    /// <summary>
    /// The schematic editor's access to data beyond the document (the vault, the project, other
    /// documents), as the data model asks it: a sheet symbol made from a document, the power objects
    /// of a reuse block, and a reuse block name not yet used; the schematic core (139) hands on more.
    /// The editor parts (137, 145) call further members, which come with them.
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

        // What the schematic core's data model utilities (139) hand on to the host: a part pushed
        // to a sheet, a document made from a sheet symbol, a symbol placed, the sub-parts and parent
        // symbols of managed components and sheets and their update to a revision, and the reuse
        // blocks' instances found, dissolved and described.
        void PushPartToSheet(ISchDocument document, ISchComponent component);

        void CreateDocumentFromSheetSymbolAndTryAddItToProject(ISchSheetSymbol sheetSymbol, ISchDocument document);

        bool PlaceSheetSymbolOnDocument(ISchSheetSymbol sheetSymbol, ISchDocument docToPlaceSheetSymbolOn, bool interactivePlace, int locationX, int locationY);

        IComponentSubPartsInfo GetComponentSubPartsInfo(ISchComponent component);

        IComponentSubPartsInfo GetComponentSubPartsInfo(RT_Workspace.IPart dmPart);

        void UpdateComponentSubPartsToGivenRevision(IComponentSubPartsInfo componentSubPartsInfo, string vaultGuid, string itemGuid, string revisionGuid, string designItemId, string sourceLibraryName);

        IManagedSheetParentSymbolsInfo GetManagedSheetParentSymbolsInfo(ISchSheetSymbol sheetSymbol);

        IManagedSheetParentSymbolsInfo GetManagedSheetParentSymbolsInfo(RT_Workspace.ISheetSymbol dmSheetSymbol);

        void UpdateManagedSheetParentSymbolsToGivenRevision(IManagedSheetParentSymbolsInfo managedSheetParentSymbolsInfo, string vaultGuid, string itemGuid, string revisionGuid);

        IEnumerable<ISchReuseBlockImplementation> ReuseBlocksFindAllInstances(IReadOnlyList<ISchReuseBlockImplementation> reuseBlocks, out string notSelectedInstanceNames);

        void ReuseBlocksDissolve(IReadOnlyList<RT_SchDataModel.ISchDataObject> reuseBlocks);

        IReuseBlockInstancesInfo GetReuseBlocksInstancesInfo(ISchReuseBlockImplementation reuseBlock, string latestRevisionGuid);
    }
}
