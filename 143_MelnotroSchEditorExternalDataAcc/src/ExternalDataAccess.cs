/*
 * Forwards the schematic editor's requests for data outside the open document to static helpers
 * for hierarchy, managed sheet symbols, reuse blocks, part pushing and cross references. Each call
 * passes along the client and workspace, which are looked up in the IoC provider again on every
 * call. The only state held is a case-insensitive map from project file path to a cross-references
 * updater, so successive compiles of one project reuse the same updater.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Editor.ExternalDataAccess.CrossReferencesUtils;
using Melnotro.Sch.Editor.ExternalDataAccess.HierarchyUtils;
using Melnotro.Sch.Editor.ExternalDataAccess.ManagedContentUtils;
using Melnotro.Sch.Editor.ExternalDataAccess.PartUtils;
using RT_ClientServerInterface;
using Rt_Schematic;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Sch.Editor.ExternalDataAccess
{
    /// <summary>
    /// The schematic editor's access to data beyond the document, as the schematic core's
    /// ExternalDataAccessProvider (139) creates it by name from Melnotro.Sch.Editor.dll: each member
    /// hands on to this part's utilities (hierarchy, managed sheets, reuse blocks, a part pushed to
    /// a sheet, cross references after a compile) with the client and workspace the data model
    /// registered. A project's cross references are kept by one updater a project file.
    /// </summary>
    public class ExternalDataAccess : IExternalDataAccessExt
    {
        /// <summary>
        /// Keys ignore case, so "C:\P\A.PrjPcb" and "c:\p\a.prjpcb" share one updater. The
        /// dictionary is guarded by locking the dictionary itself. This class only ever adds
        /// entries to it.
        /// </summary>
        private readonly Dictionary<string, CrossReferencesUpdater> crossReferencesUpdaters =
            new Dictionary<string, CrossReferencesUpdater>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Resolved anew on every access rather than cached in a field, so each forwarded call uses
        /// the client registered at that moment.
        /// </summary>
        private static IClient Client => IoCProvider.ResolveOptional<IClient>();

        /// <summary>
        /// Looked up again on each access, like Client.
        /// </summary>
        private static IWorkspace Workspace => IoCProvider.ResolveOptional<IWorkspace>();

        /// <summary>
        /// Passes every placement detail through unchanged and adds the current client and
        /// workspace.
        /// </summary>
        public ISchSheetSymbol CreateSheetSymbolFromDocument(ISchDocument docToPlaceSheetSymbolOn, string docToCreateSheetSymbolFromFilePath,
            bool interactiveCreate, TSheetSymbolType symbolType, bool reversePortConnections, string designItemId, string sourceLibraryName,
            string vaultGuid, string itemGuid, string revisionGuid, string revisionName) =>
            HierarchyCreator.CreateSheetSymbolFromDocument(docToPlaceSheetSymbolOn, docToCreateSheetSymbolFromFilePath, interactiveCreate,
                symbolType, reversePortConnections, designItemId, sourceLibraryName, vaultGuid, itemGuid, revisionGuid, revisionName, Client, Workspace);

        /// <summary>
        /// Overload that takes the placement details as name-value settings instead of separate
        /// arguments.
        /// </summary>
        public ISchSheetSymbol CreateSheetSymbolFromDocument(ISchDocument docToPlaceSheetSymbolOn, Dictionary<string, string> placementSettings) =>
            HierarchyCreator.CreateSheetSymbolFromDocument(docToPlaceSheetSymbolOn, placementSettings, Client, Workspace);

        /// <summary>
        /// Reuse block queries need neither client nor workspace.
        /// </summary>
        public IReadOnlyList<ISch_PowerObject> GetPowerObjectsBelongingTo(ISchReuseBlockImplementation reuseBlock) =>
            ReuseBlocksProcessor.GetPowerObjectsBelongingTo(reuseBlock);

        /// <summary>
        /// The set of names already in use is handed on as is.
        /// </summary>
        public string GetUsableReuseBlockName(string name, HashSet<string> usedNames) =>
            ReuseBlocksProcessor.GetUsableReuseBlockName(name, usedNames);

        /// <summary>
        /// A new PushPartToSheet is built for each call, bound to the document, client and
        /// workspace, and then run on the component, so no instance lives on between calls.
        /// </summary>
        public void PushPartToSheet(ISchDocument document, ISchComponent component) =>
            new PushPartToSheet(document, Client, Workspace).Run(component);

        /// <summary>
        /// Forwards with the current client and workspace.
        /// </summary>
        public void CreateDocumentFromSheetSymbolAndTryAddItToProject(ISchSheetSymbol sheetSymbol, ISchDocument document) =>
            HierarchyCreator.CreateDocumentFromSheetSymbolAndTryAddItToProject(sheetSymbol, document, Client, Workspace);

        /// <summary>
        /// Needs neither client nor workspace; the boolean result is whatever HierarchyCreator
        /// reports.
        /// </summary>
        public bool PlaceSheetSymbolOnDocument(ISchSheetSymbol sheetSymbol, ISchDocument docToPlaceSheetSymbolOn, bool interactivePlace, int locationX, int locationY) =>
            HierarchyCreator.PlaceSheetSymbolOnDocument(sheetSymbol, docToPlaceSheetSymbolOn, interactivePlace, locationX, locationY);

        // No file of this part reads a component's sub-parts (the managed component's update to a
        // revision); they wait for that code.
        public IComponentSubPartsInfo GetComponentSubPartsInfo(ISchComponent component) =>
            throw new NotSupportedException("Component sub-parts are not part of this build.");

        public IComponentSubPartsInfo GetComponentSubPartsInfo(IPart dmPart) =>
            throw new NotSupportedException("Component sub-parts are not part of this build.");

        public void UpdateComponentSubPartsToGivenRevision(IComponentSubPartsInfo componentSubPartsInfo, string vaultGuid, string itemGuid, string revisionGuid,
            string designItemId, string sourceLibraryName) =>
            throw new NotSupportedException("Component sub-parts are not part of this build.");

        /// <summary>
        /// The overload for an editor sheet symbol also passes the workspace; the data-model
        /// overload below does not.
        /// </summary>
        public IManagedSheetParentSymbolsInfo GetManagedSheetParentSymbolsInfo(ISchSheetSymbol sheetSymbol) =>
            ManagedSheetSymbolsProcessor.GetManagedSheetParentSymbolsInfo(sheetSymbol, Workspace);

        public IManagedSheetParentSymbolsInfo GetManagedSheetParentSymbolsInfo(ISheetSymbol dmSheetSymbol) =>
            ManagedSheetSymbolsProcessor.GetManagedSheetParentSymbolsInfo(dmSheetSymbol);

        /// <summary>
        /// Updating to a revision needs the client as well as the workspace.
        /// </summary>
        public void UpdateManagedSheetParentSymbolsToGivenRevision(IManagedSheetParentSymbolsInfo managedSheetParentSymbolsInfo, string vaultGuid, string itemGuid, string revisionGuid) =>
            ManagedSheetSymbolsProcessor.UpdateManagedSheetParentSymbolsToGivenRevision(managedSheetParentSymbolsInfo, vaultGuid, itemGuid, revisionGuid, Client, Workspace);

        /// <summary>
        /// The list is copied to a List, with null staying null through "?.". The data objects
        /// found are mapped to their owners, and owners that are not reuse block implementations
        /// are dropped, so fewer items can come back than were found. FindAllInstances runs at call
        /// time, so the out value is set at once. The Select and Where steps run only when the
        /// result is enumerated.
        /// </summary>
        public IEnumerable<ISchReuseBlockImplementation> ReuseBlocksFindAllInstances(IReadOnlyList<ISchReuseBlockImplementation> reuseBlocks, out string notSelectedInstanceNames) =>
            ReuseBlocksProcessor.FindAllInstances(reuseBlocks?.ToList(), out notSelectedInstanceNames)
                .Select(dataObject => dataObject.GetOwner() as ISchReuseBlockImplementation)
                .Where(reuseBlock => reuseBlock != null);

        /// <summary>
        /// Copied to a List for the dissolver; a null list is passed on as null.
        /// </summary>
        public void ReuseBlocksDissolve(IReadOnlyList<RT_SchDataModel.ISchDataObject> reuseBlocks) =>
            ReuseBlockDissolver.Dissolve(reuseBlocks?.ToList());

        public IReuseBlockInstancesInfo GetReuseBlocksInstancesInfo(ISchReuseBlockImplementation reuseBlock, string latestRevisionGuid) =>
            ReuseBlocksProcessor.GetReuseBlocksInstancesInfo(reuseBlock, latestRevisionGuid);

        /// <summary>
        /// Runs after a compile. It picks or creates the updater for the compiled project and runs
        /// it.
        /// </summary>
        public void UpdateCrossReferencesIfRequired(CompiledData compiledData)
        {
            // Null compiled data, or data with no project, is ignored without any update.
            if (compiledData?.Project == null)
            {
                return;
            }

            CrossReferencesUpdater updater;
            // The lock covers only the lookup and insert, so two threads compiling the same
            // project get the same updater. Execute runs after the lock is released.
            lock (crossReferencesUpdaters)
            {
                // A project with no file path maps to the empty-string key, so all such projects
                // share one updater.
                string projectFilePath = compiledData.Project.ProjectFilePath ?? string.Empty;
                if (!crossReferencesUpdaters.TryGetValue(projectFilePath, out updater))
                {
                    updater = new CrossReferencesUpdater();
                    crossReferencesUpdaters.Add(projectFilePath, updater);
                }
            }

            // The workspace goes in as a function, so the updater resolves it only when it asks
            // for it, not at this call.
            updater.Execute(compiledData, () => Workspace);
        }
    }
}
