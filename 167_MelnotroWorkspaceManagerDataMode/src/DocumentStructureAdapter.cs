/*
 * Exposes a DocumentStructure through both RT_Workspace.IDocumentStructure (the DM_ members) and
 * WS_Interfaces.IWSM_DocumentStructure. Every member applies the null-conditional operator to the
 * adapted object, so a missing structure yields an empty string, zero, false or a no-op rather
 * than an exception. Members that return another structure, document, component or sheet pass the
 * raw result through BasicUtils.ObjectSupports to get the requested interface and discard its
 * success flag. Both interfaces ask for logical sub-structures, so that pair is implemented twice
 * with different return types over the same underlying calls.
 */
namespace Melnotro.WorkspaceManager.DataModel
{
    using DXP;
    using rt_basic;
    using RT_CommonInterfaces;
    using RT_ExternalHarnessBinding;
    using RT_Interfaces;
    using RT_Workspace;
    using System;

    internal class DocumentStructureAdapter : BaseAdapter, RT_Workspace.IDocumentStructure, WS_Interfaces.IWSM_DocumentStructure
    {
        public DocumentStructureAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        {
        }

        /// <summary>
        /// Direct cast: null stays null and drives the fallbacks below, while an object of another
        /// type throws InvalidCastException.
        /// </summary>
        private DocumentStructure AdaptedObject => (DocumentStructure)fAdaptedObject;

        public System.String DM_GetDesignItemId()
        {
            // An empty string stands in for both a missing structure and a null id returned by it.
            return AdaptedObject?.GetDesignItemId() ?? string.Empty;
        }

        public RT_Workspace.IDocumentStructure DM_GetDocStructureForPath(System.String argPath)
        {
            RT_Workspace.IDocumentStructure Result;
            // A null AdaptedObject hands null to ObjectSupports instead of throwing.
            _ = BasicUtils.ObjectSupports(AdaptedObject?.GetDocStructureForPath(argPath), out Result);
            return Result;
        }

        public RT_Workspace.IDocument DM_GetDocument()
        {
            _ = BasicUtils.ObjectSupports<IDocument>(AdaptedObject?.GetDocument(), out IDocument Result);
            return Result;
        }

        /// <summary>
        /// RT_Workspace counterpart of GetLogicalSubStructure below; both call
        /// GetLogicalSubStructure on the same object and differ only in the interface requested.
        /// </summary>
        public RT_Workspace.IDocumentStructure DM_GetLogicalSubStructure(System.Int32 argIndex)
        {
            _ = BasicUtils.ObjectSupports<IDocumentStructure>(AdaptedObject?.GetLogicalSubStructure(argIndex), out IDocumentStructure Result);
            return Result;
        }


        /// <summary>
        /// Reads the same source as GetLogicalSubStructureCount and likewise gives 0 when no
        /// structure is adapted.
        /// </summary>
        public System.Int32 DM_GetLogicalSubStructureCount()
        {
            return AdaptedObject?.GetLogicalSubStructureCount() ?? 0;
        }

        public RT_Workspace.IDocument DM_GetSourceDocument(System.Int32 argIndex)
        {
            // No bounds check is done here; the index goes to GetSourceDocument as given.
            _ = BasicUtils.ObjectSupports<IDocument>(AdaptedObject?.GetSourceDocument(argIndex), out IDocument Result);
            return Result;
        }

        public System.Int32 DM_GetSourceDocumentCount()
        {
            return AdaptedObject?.GetSourceDocumentCount() ?? 0;
        }

        public System.String DM_GetSourceLibraryName()
        {
            return AdaptedObject?.GetSourceLibraryName() ?? string.Empty;
        }

        /// <summary>
        /// Pairs with GetComponentStructure for indexed access; gives 0 when no structure is
        /// adapted, so a loop over it runs zero times.
        /// </summary>
        public System.Int32 GetComponentCount()
        {
            return AdaptedObject?.GetComponentCount() ?? 0;
        }

        public WS_Interfaces.IWSM_ComponentStructure GetComponentStructure(System.Int32 argIndex)
        {
            _ = BasicUtils.ObjectSupports(AdaptedObject?.GetComponentStructure(argIndex), out WS_Interfaces.IWSM_ComponentStructure Result);
            return Result;
        }

        public System.String GetDocumentFullPath()
        {
            return AdaptedObject?.GetDocumentFullPath() ?? string.Empty;
        }

        public System.String GetDocumentName()
        {
            return AdaptedObject?.GetDocumentName() ?? string.Empty;
        }

        public WS_Interfaces.IWSM_DocumentStructure GetLogicalSubStructure(System.Int32 argIndex)
        {
            _ = BasicUtils.ObjectSupports(AdaptedObject?.GetLogicalSubStructure(argIndex), out WS_Interfaces.IWSM_DocumentStructure Result);
            return Result;
        }

        public WS_Interfaces.IWSM_DocumentStructure GetLogicalSubStructureByName(System.String argName)
        {
            _ = BasicUtils.ObjectSupports<WS_Interfaces.IWSM_DocumentStructure>(AdaptedObject?.GetLogicalSubStructureByName(argName), out WS_Interfaces.IWSM_DocumentStructure Result);
            return Result;
        }

        public System.Int32 GetLogicalSubStructureCount()
        {
            return AdaptedObject?.GetLogicalSubStructureCount() ?? 0;
        }

        public WS_Interfaces.IWSM_DocumentStructure GetNoMainPathDocStructureForPath(System.String argPath)
        {
            _ = BasicUtils.ObjectSupports(AdaptedObject?.GetNoMainPathDocStructureForPath(argPath), out WS_Interfaces.IWSM_DocumentStructure Result);
            return Result;
        }

        /// <summary>
        /// The list and the recursion flag are handed to the adapted object; when no structure is
        /// adapted the call does nothing and the list stays as the caller passed it.
        /// </summary>
        public void GetOwnedProjects(RT_CommonInterfaces.IStrings argProjectList, System.Boolean argRecursive)
        {
            AdaptedObject?.GetOwnedProjects(argProjectList, argRecursive);
        }

        public WS_Interfaces.IWSM_SheetStructure GetSheet(System.Int32 argIndex)
        {
            _ = BasicUtils.ObjectSupports(AdaptedObject?.GetSheet(argIndex), out WS_Interfaces.IWSM_SheetStructure Result);
            return Result;
        }

        public System.Int32 GetSheetCount()
        {

            // Zero when no structure is adapted, matching the other count members.
            return AdaptedObject?.GetSheetCount() ?? 0;
        }

        public System.String GetSheetNumber()
        {
            return AdaptedObject?.GetSheetNumber() ?? string.Empty;
        }

        public System.Boolean OwnsProject(System.String argProjectPath)
        {
            // Returns false when no structure is adapted, which a caller cannot tell apart from a
            // structure that does not own the project.
            return AdaptedObject?.OwnsProject(argProjectPath) ?? false;
        }
    }
}
