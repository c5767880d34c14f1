/*
 * Finds the parent sheet symbols in a project that place a managed sheet at a given revision, and
 * later moves all of them to another vault revision. The two public lookups start from either an
 * editor sheet symbol or a data-model one. Each checks that the symbol is a design item with a
 * revision GUID, then reaches the data-model symbol and its owner document. Both hand off to one
 * internal routine, which walks the symbol's child sheets and their parent symbols. The resulting
 * ManagedSheetParentSymbolsInfo supplies the project path and handles that
 * UpdateManagedSheetParentSymbolsToGivenRevision uses to reopen each parent document and update
 * each symbol.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Melnotro.Edp.Classes.Vault;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using RT_ClientServerInterface;
using Rt_Schematic;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Sch.Editor.ExternalDataAccess.ManagedContentUtils
{
    public static class ManagedSheetSymbolsProcessor
    {
        public static IManagedSheetParentSymbolsInfo GetManagedSheetParentSymbolsInfo(
            ISchSheetSymbol sheetSymbol, IWorkspace dmWorkspace)
        {
            // Only design-item symbols with a non-empty revision GUID count as managed sheet
            // placements. Null input and every other kind of symbol yield null.
            if (sheetSymbol is null ||
                dmWorkspace is null ||
                sheetSymbol.GetState_SymbolType() != TSheetSymbolType.eSheetSymbolType_DesignItem ||
                sheetSymbol.GetState_RevisionGUID().Length == 0)
            {
                return null;
            }

            ISchDocument schDocument = sheetSymbol.GetOwnerDocumentExt();
            if (schDocument is not null)
            {
                // The data-model document is found by the editor document's name. The using
                // declaration disposes its wrapper when the method returns.
                using var dmSchDocument =
                    new ComWrapperExt<IDocument>(dmWorkspace.DM_GetDocumentFromPath(schDocument.GetState_DocumentName()), dmWorkspace, true);
                IDocument dmDocument = dmSchDocument.Value;
                if (dmDocument is not null)
                {
                    string sheetSymbolHandle = sheetSymbol.GetState_Handle();
                    int dmSheetSymbolsCount = dmDocument.DM_SheetSymbolCount();
                    // Linear scan that compares the editor handle with each data-model symbol's
                    // handle, ignoring case. The first match is used, and the method returns from
                    // inside the loop.
                    for (int i = 0; i < dmSheetSymbolsCount; i++)
                    {
                        using var dmSheetSymbol = new ComWrapperExt<ISheetSymbol>(dmDocument.DM_SheetSymbols(i), dmDocument, true);
                        ISheetSymbol dmManagedSheetSymbol = dmSheetSymbol.Value;
                        if (dmManagedSheetSymbol is not null &&
                            sheetSymbolHandle.Equals(dmManagedSheetSymbol.DM_SchHandle(), StringComparison.OrdinalIgnoreCase))
                        {
                            return GetManagedSheetParentSymbolsInfoInternal(dmManagedSheetSymbol, dmDocument);
                        }
                    }
                }
            }

            return null;
        }

        public static IManagedSheetParentSymbolsInfo GetManagedSheetParentSymbolsInfo(ISheetSymbol dmSheetSymbol)
        {
            if (dmSheetSymbol is null ||
                dmSheetSymbol.DM_SymbolType() != (int)TSheetSymbolType.eSheetSymbolType_DesignItem ||
                string.IsNullOrEmpty(dmSheetSymbol.DM_RevisionGUID()))
            {
                return null;
            }

            using var dmOwnerDoc = new ComWrapperExt<IDocument>(dmSheetSymbol.DM_OwnerDocument(), dmSheetSymbol, true);
            IDocument dmOwnerDocument = dmOwnerDoc.Value;
            return dmOwnerDocument is not null ?
                GetManagedSheetParentSymbolsInfoInternal(dmSheetSymbol, dmOwnerDocument) :
                null;
        }

        /// <summary>
        /// Returns null when the symbol has no child sheets. Otherwise it always returns an info
        /// object, whose name is null if every child sheet came back null.
        /// </summary>
        private static IManagedSheetParentSymbolsInfo GetManagedSheetParentSymbolsInfoInternal(
            ISheetSymbol dmSheetSymbol, IDocument dmDocument)
        {
            int manSheetsCount = dmSheetSymbol.DM_ChildSheetCount();
            if (manSheetsCount == 0)
            {
                return null;
            }

            string currentManSheetName = null;
            List<string> manSheetNames = null;
            // A null GUID is turned into an empty string so the case-insensitive Equals below is
            // never called on null.
            string managedSheetRevisionGuid = dmSheetSymbol.DM_RevisionGUID() ?? string.Empty;
            var parentSymbolsHandlesFiltered = new List<string>();
            string projectFilePath;
            // The project is needed only to read its path, so its wrapper is disposed at once.
            // With no project, the path is empty.
            using (var owningProject = new ComWrapperExt<IProject>(dmDocument.DM_Project(), dmDocument, true))
            {
                projectFilePath = owningProject.Value?.DM_ProjectFullPath() ?? string.Empty;
            }

            for (int manSheetIndex = 0; manSheetIndex < manSheetsCount; manSheetIndex++)
            {
                using var manSheet = new ComWrapperExt<IDocument>(dmSheetSymbol.DM_ChildSheet(manSheetIndex), dmSheetSymbol, true);
                IDocument dmManSheet = manSheet.Value;
                if (dmManSheet is not null)
                {
                    // Names are gathered without a list in the single-sheet case. The first name
                    // sits in currentManSheetName. The second creates a list holding both names
                    // and clears that variable. Later names are appended to the list.
                    if (manSheetNames is not null)
                    {
                        manSheetNames.Add(dmManSheet.DM_FileName() ?? string.Empty);
                    }
                    else if (currentManSheetName is not null)
                    {
                        manSheetNames = new List<string> { currentManSheetName, dmManSheet.DM_FileName() ?? string.Empty };
                        currentManSheetName = null;
                    }
                    else
                    {
                        currentManSheetName = dmManSheet.DM_FileName() ?? string.Empty;
                    }

                    // A child sheet can be placed by several parent symbols, not all at this
                    // revision. Only parents whose revision GUID equals the managed symbol's,
                    // ignoring case, are kept.
                    int parentSheetSymbolsCount = dmManSheet.DM_ParentSheetSymbolCount();
                    for (int parentSheetSymbolIndex = 0;
                         parentSheetSymbolIndex < parentSheetSymbolsCount;
                         parentSheetSymbolIndex++)
                    {
                        using var parentSheetSymbol = new ComWrapperExt<ISheetSymbol>(
                            dmManSheet.DM_ParentSheetSymbols(parentSheetSymbolIndex), dmManSheet, true);
                        ISheetSymbol dmParentSheetSymbol = parentSheetSymbol.Value;
                        if (dmParentSheetSymbol is not null &&
                            managedSheetRevisionGuid.Equals(
                                dmParentSheetSymbol.DM_RevisionGUID(), StringComparison.OrdinalIgnoreCase))
                        {
                            string parentSheetSymbolHandle = dmParentSheetSymbol.DM_SchHandle();
                            // Handles are de-duplicated ignoring case, so a parent reached through
                            // more than one child sheet is listed once. Empty handles are dropped.
                            if (!string.IsNullOrEmpty(parentSheetSymbolHandle) &&
                                !parentSymbolsHandlesFiltered.Contains(
                                    parentSheetSymbolHandle, StringComparer.OrdinalIgnoreCase))
                            {
                                parentSymbolsHandlesFiltered.Add(parentSheetSymbolHandle);
                            }
                        }
                    }
                }
            }

            // With two or more sheets, the name becomes a sorted list joined by commas. For
            // example, children B.SchDoc and A.SchDoc give "A.SchDoc, B.SchDoc", ordered by
            // AlphaNumericComparatorFast.
            if (manSheetNames is not null)
            {
                currentManSheetName =
                    string.Join(", ", manSheetNames.OrderBy(static manSheetName => manSheetName, AlphaNumericComparatorFast.Instance));
            }

            return new ManagedSheetParentSymbolsInfo(
                currentManSheetName, managedSheetRevisionGuid, parentSymbolsHandlesFiltered, projectFilePath);
        }

        /// <summary>
        /// Moves every recorded parent symbol to the given vault item revision. It does nothing
        /// when the info, client or workspace is null, or when no project is found at the stored
        /// project path. Each handle is processed on its own, so a lookup that fails skips only
        /// that symbol.
        /// </summary>
        public static void UpdateManagedSheetParentSymbolsToGivenRevision(
            IManagedSheetParentSymbolsInfo managedSheetParentSymbolsInfo, string vaultGuid, string itemGuid, string revisionGuid, IClient client, IWorkspace dmWorkspace)
        {
            if (managedSheetParentSymbolsInfo is null ||
                client is null ||
                dmWorkspace is null)
            {
                return;
            }

            using var dmProject = new ComWrapperExt<IProject>(
                dmWorkspace.DM_GetProjectFromPath(
                    managedSheetParentSymbolsInfo.GetState_ProjectFilePath()), dmWorkspace, true);
            IProject project = dmProject.Value;
            if (project is not null)
            {
                // The revision GUID captured at lookup time is passed along so each symbol can be
                // re-checked before it is changed.
                string managedSheetRevisionGuid = managedSheetParentSymbolsInfo.GetState_RevisionGUID();
                int parentSheetSymbolsCount = managedSheetParentSymbolsInfo.GetState_ParentSymbolsHandlesCount();
                for (int i = 0; i < parentSheetSymbolsCount; i++)
                {
                    UpdateManagedSheetParentSymbolToGivenRevision(
                        managedSheetParentSymbolsInfo.GetParentSymbolHandle(i),
                        managedSheetRevisionGuid,
                        vaultGuid,
                        itemGuid,
                        revisionGuid,
                        client,
                        project);
                }
            }
        }

        /// <summary>
        /// The handle encodes both a document id and an object id. Any step that cannot resolve its
        /// target ends the method without changing anything.
        /// </summary>
        private static void UpdateManagedSheetParentSymbolToGivenRevision(
            string managedSheetParentSymbolHandle, string managedSheetRevisionGuid, string vaultGuid, string itemGuid, string revisionGuid, IClient client, IProject dmProject)
        {
            if (!SchDataUtils.DecodeHandle(managedSheetParentSymbolHandle, out string docId, out string parentSymbolId))
            {
                return;
            }

            using var parentSheetDocument = new ComWrapperExt<IDocument>(dmProject.DM_GetDocumentByDocumentId(docId), dmProject, true);
            string parentSheetDocumentFullPath = parentSheetDocument.Value?.DM_FullPath();
            // A document without a full path can be neither found nor opened through the client,
            // so it is skipped.
            if (!string.IsNullOrEmpty(parentSheetDocumentFullPath))
            {
                var serverParentSymbolDocument =
                    new ComWrapperExt<IServerDocument>(client.GetDocumentByPath(parentSheetDocumentFullPath), client, false);
                // The document the client already has is used first. The document is opened by its
                // kind only when none is found.
                if (serverParentSymbolDocument.Value is null)
                {
                    serverParentSymbolDocument = new ComWrapperExt<IServerDocument>(
                        client.OpenDocument(parentSheetDocument.Value.DM_DocumentKind(), parentSheetDocumentFullPath),
                        client, false);
                }

                // The object id taken from the handle is looked up in that document's schematic
                // data and must resolve to a sheet symbol.
                ISchDocument parentSymbolIData = (serverParentSymbolDocument.Value as ISCH_DocumentInterface)?.GetIData();
                if (parentSymbolIData is not null &&
                    parentSymbolIData.SupportsObject(
                        parentSymbolId, typeof(ISch_SheetSymbol).GUID, out IBasicContainer parentSymbol))
                {
                    ISch_SheetSymbol parentSheetSymbol = parentSymbol as ISch_SheetSymbol;
                    // A symbol whose revision GUID no longer equals the recorded one is left
                    // untouched, so symbols that changed since the lookup are not updated.
                    if (parentSheetSymbol is not null &&
                        managedSheetRevisionGuid.Equals(
                            parentSheetSymbol.GetState_RevisionGUID(), StringComparison.OrdinalIgnoreCase))
                    {
                        IRobotManager robotManager = IoCProvider.ResolveOptional<IRobotManager>();
                        // Begin and end modify messages bracket all the changes. Drawing is turned
                        // off and the symbol invalidated around the vault update, and the vault
                        // update itself sits between the import pre-processing and post-processing
                        // calls.
                        robotManager?.SendMessage(parentSheetSymbol, Rt_Schematic.Consts.c_BroadCast, SchEventId.SCH_EV_BEGINMODIFY, Rt_Schematic.Consts.c_NoEventData);
                        parentSheetSymbol.SetState_EnableDraw(false);
                        parentSheetSymbol.GraphicallyInvalidate();
                        parentSheetSymbol.PreProcess_Import_FromUser();
                        VaultUtils.UpdateToVaultItemRevision(parentSheetSymbol, vaultGuid, itemGuid, revisionGuid);
                        parentSheetSymbol.PostProcess_Import_FromUser();
                        parentSheetSymbol.SetState_EnableDraw(true);
                        parentSheetSymbol.GraphicallyInvalidate();
                        robotManager?.SendMessage(parentSheetSymbol, Rt_Schematic.Consts.c_BroadCast, SchEventId.SCH_EV_ENDMODIFY, Rt_Schematic.Consts.c_NoEventData);
                    }
                }

                // Disposed explicitly instead of through using, because the variable may be
                // replaced by the OpenDocument result above.
                serverParentSymbolDocument.Dispose();
            }
        }
    }
}
