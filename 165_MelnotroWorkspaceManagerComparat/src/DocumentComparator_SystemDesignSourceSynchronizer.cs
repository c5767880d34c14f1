/*
 * Builds the list pairs that compare system design modules with the projects they come from, plus
 * harness definitions, connectors and connections when the harness source feature is enabled. The
 * constructor fills whichever difference-manager connective is missing from the other one. It also
 * records whether the first connective was missing, and that later limits the harness part to
 * definition differences. CreateModuleListPairs reads an optional semicolon-separated "Sources"
 * filter and, when only one document exists, pairs each module with the project found from its
 * SourceProjectFileName. It adds one sources pair, then one component pair per source key for each
 * complete module/project pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Melnotro.WorkspaceManager.Core;
using Melnotro.WorkspaceManager.Core.Helpers;

using Differences.Interfaces;

using WS_Interfaces;


namespace Melnotro.WorkspaceManager.Comparators
{
    internal class DocumentComparator_SystemDesignSourceSynchronizer : DocumentComparator_HarnessSourceDocumentSynchronizerBase
    {
        #region Сlass's fields ------------------------------------------------------------------------------------------

        /// <summary>
        /// True when the difference manager had no first connective at construction time. In that
        /// case CreateListPairs adds only the definition pair and no per-harness connector or
        /// connection pairs.
        /// </summary>
        private bool isImportFromChildren;

        #endregion -------------------------------- Сlass's fields -------------------------------

        public DocumentComparator_SystemDesignSourceSynchronizer(IDifferenceManager aDifferenceManager, string aParameters) :
            base(aDifferenceManager, null, aParameters)
        {
            // The flag must be read before the next lines copy the second connective into the
            // first; after that copy the first connective is no longer null.
            isImportFromChildren = aDifferenceManager.GetConnective1() == null;
            if (aDifferenceManager.GetConnective1() == null)
            {
                aDifferenceManager.SetConnective1(aDifferenceManager.GetConnective2());
            }
            // When only one connective was set, both end up holding the same object. When neither
            // was set, both stay null.
            if (aDifferenceManager.GetConnective2() == null)
            {
                aDifferenceManager.SetConnective2(aDifferenceManager.GetConnective1());
            }

            CreateListPairs();
        }

        #region Class methods -------------------------------------------------------------------------------------------

        protected override void CreateListPairs()
        {            
            // Module and source pairs are added before the feature check, so they are built even
            // when harness source comparison is disabled.
            CreateModuleListPairs();

            if (!FeaturesHelper.IsHarnessSourceEnabled())
            {
                return;
            }

            if (isImportFromChildren)
            {
                ListPairs.Add(CreateDefinitionListPairs());
                return;
            }

            // Harness documents and the definition lookup come from whichever document exists,
            // preferring the target. Its DocumentIntf must implement
            // IWSM_DocumentSystemDesign_Base, or the cast throws.
            Document document = targetDocument ?? referenceDocument;
            IWSM_DocumentSystemDesign_Base systemDesignDocumentIntf = (IWSM_DocumentSystemDesign_Base)document.DocumentIntf;

            List<Document> harnessDocumentList = GetHarnessDocuments(document).ToList();
            // ToDictionary keys each matched component by the first tuple item and throws if two
            // matches share a key. This first definition pair is used only to read its matches and
            // is not added to ListPairs.
            Dictionary<string, ComponentMapping> matchedComponents = CreateDefinitionListPairs().GetMatchedComponents().ToDictionary(kvp => kvp.Item1, kvp => kvp.Item2);
            // A pair of its own is added for the definition differences: the one above has already
            // run its matching, and running it again would add each matched pair a second time.
            ListPairs.Add(CreateDefinitionListPairs());
            // Each harness document gets its own connector pairs and one connections pair, all
            // compared against the same system design document.
            foreach (Document harnessDocument in harnessDocumentList)
            {
                RT_Workspace.IProject harnessDocumentProject = harnessDocument.Project.ProjectIntf;
                // Looks up, through the system design document, the definition that belongs to
                // this harness's project.
                string desiredSourceHarnessDefinition = systemDesignDocumentIntf.FindDefinitionForHarness(harnessDocumentProject);

                // FindDesignator is called with that definition before this harness's connector
                // and connection pairs are built.
                FindDesignator(desiredSourceHarnessDefinition);
                // In case there are several harnesses
                ListPairs.AddRange(CreateConnectorsListPairs(matchedComponents, harnessDocument, document));

                ListPairs.Add(CreateConnectionsListPairs(harnessDocument, document));
            }
        }

        #region Modules -------------------------------------------------------------------------------------------------

        /// <summary>
        /// Builds the sources list pair and then the component list pairs. The local functions
        /// share the optional "Sources" filter: an empty filter accepts every module, and a
        /// non-empty one keeps only modules whose UniqueIdName is in it.
        /// </summary>
        private void CreateModuleListPairs()
        {
            // A module must pass ListPair_SystemDesignSources.IsValidToAdd and also appear in the
            // filter (or the filter must be empty).
            bool IsValidModuleToAdd(SystemDesignModule aModule, string[] aSourcesToCompare)
            {
                var result = ListPair_SystemDesignSources.IsValidToAdd(aModule);
                if (result)
                {
                    // The comparison is an exact, case-sensitive match. For example, with the
                    // filter {"A","B"}, a module named "a" or "C" is rejected.
                    result = aSourcesToCompare.Length == 0 || aSourcesToCompare.Contains(aModule.UniqueIdName);
                }
                return result;
            }

            // Pairs are produced only when exactly one of the two documents exists. Each valid
            // module on the existing side is paired with the project wrapper resolved from its
            // SourceProjectFileName, placed on the missing side. When both documents exist, or
            // neither does, the list is empty.
            List<ConnectivePair<DMObject, DMObject>> CreateSourcePairs(string[] aSourcesToCompare)
            {
                List<ConnectivePair<DMObject, DMObject>> sourcePairs = [];
                if (targetDocument != null && referenceDocument == null)
                {
                    foreach (SystemDesignModule targetModule in targetDocument.SystemDesignModules)
                    {
                        if (IsValidModuleToAdd(targetModule, aSourcesToCompare))
                        {
                            var referenceSource = EDP.GlobalVars.EDPWorkspace.DM_GetProjectFromPath(targetModule.SourceProjectFileName);

                            // The module stays on the target side and the project from its source
                            // file goes on the reference side.
                            sourcePairs.Add(new ConnectivePair<DMObject, DMObject>(targetModule, WrapperFactory.Instance.ConnectiveToProject(referenceSource)));
                        }
                    }
                }
                else if (targetDocument == null && referenceDocument != null)
                {
                    foreach (SystemDesignModule referenceModule in referenceDocument.SystemDesignModules)
                    {
                        if (IsValidModuleToAdd(referenceModule, aSourcesToCompare))
                        {
                            var targetSource = EDP.GlobalVars.EDPWorkspace.DM_GetProjectFromPath(referenceModule.SourceProjectFileName);

                            // Mirror of the branch above: the project goes on the target side and
                            // the module on the reference side.
                            sourcePairs.Add(new ConnectivePair<DMObject, DMObject>(WrapperFactory.Instance.ConnectiveToProject(targetSource), referenceModule));
                        }
                    }
                }

                return sourcePairs;
            }

            // With a target document, the list holds its modules that pass the name filter only;
            // IsValidToAdd is not applied here. Without one, the list is owned by the reference
            // document and holds the project wrappers from the source pairs.
            DMObjectList CreateTargetSourceList(string[] aSourcesToCompare, List<ConnectivePair<DMObject, DMObject>> aSourcePairs)
            {
                DMObjectList targetSourcesList;
                if (targetDocument != null)
                {
                    targetSourcesList = new DMObjectList(targetDocument);
                    foreach (SystemDesignModule targetModule in targetDocument.SystemDesignModules)
                    {
                        if (aSourcesToCompare.Length == 0 || aSourcesToCompare.Contains(targetModule.UniqueIdName))
                        {
                            targetSourcesList.Add(targetModule);
                        }
                    }
                }
                else
                {
                    targetSourcesList = new DMObjectList(referenceDocument);
                    foreach (ConnectivePair<DMObject, DMObject> pair in aSourcePairs)
                    {
                        targetSourcesList.Add(pair.Target);
                    }
                }
                return targetSourcesList;
            }

            // Mirror of CreateTargetSourceList: the reference document's filtered modules, or the
            // reference side of each source pair when only the target exists.
            DMObjectList CreateReferenceSourceList(string[] aSourcesToCompare, List<ConnectivePair<DMObject, DMObject>> aSourcePairs)
            {
                DMObjectList referenceSourcesList;
                if (referenceDocument != null)
                {
                    referenceSourcesList = new DMObjectList(referenceDocument);
                    foreach (SystemDesignModule referenceModule in referenceDocument.SystemDesignModules)
                    {
                        if (aSourcesToCompare.Length == 0 || aSourcesToCompare.Contains(referenceModule.UniqueIdName))
                        {
                            referenceSourcesList.Add(referenceModule);
                        }
                    }
                }
                else
                {
                    referenceSourcesList = new DMObjectList(targetDocument);
                    foreach (ConnectivePair<DMObject, DMObject> pair in aSourcePairs)
                    {
                        referenceSourcesList.Add(pair.Reference);
                    }
                }
                return referenceSourcesList;
            }

            string sourcesToCompare = null;
            string[] sourcesToCompareList = Array.Empty<string>();
            DXP.ParameterList parameterList = new DXP.ParameterList(parameters);
            // A missing or empty "Sources" parameter leaves the filter empty, which accepts all
            // modules.
            if (parameterList.GetParameterAsString("Sources", ref sourcesToCompare)
                && !string.IsNullOrEmpty(sourcesToCompare))
            {
                // The split keeps empty and untrimmed entries. For example, "A;;B " gives {"A",
                // "", "B "}, so "B" would not match.
                sourcesToCompareList = sourcesToCompare.Split(';');
            }

            List<ConnectivePair<DMObject, DMObject>> sourcePairs = CreateSourcePairs(sourcesToCompareList);
            DMObjectList targetSourcesList = CreateTargetSourceList(sourcesToCompareList, sourcePairs);
            DMObjectList referenceSourcesList = CreateReferenceSourceList(sourcesToCompareList, sourcePairs);

            // A single sources pair covers every module, whether both documents exist or only one.
            var sourcesListPair = new ListPair_SystemDesignSources(this, targetSourcesList, referenceSourcesList);
            ListPairs.Add(sourcesListPair);

            foreach (var sourcePair in sourcePairs)
            {
                // Component pairs need both sides; a pair whose project wrapper came back null is
                // skipped.
                if (sourcePair.Target != null && sourcePair.Reference != null)
                {
                    CreateComponentsListPairs(sourcePair.Target, sourcePair.Reference);
                }
            }
        }

        #endregion Modules ---------------------------------------------------------

        #region Components ----------------------------------------------------------------------------------------------

        /// <summary>
        /// Collects the components reachable from each side's source as tuples of component,
        /// grouping key and owning document. It groups them by key into target and reference lists
        /// and adds one ListPair_SystemDesignComponents per key. For example, target keys
        /// "S1","S1","S2" and reference key "S1" give two pairs: S1 with two target components, and
        /// S2 with one target and no reference component.
        /// </summary>
        private void CreateComponentsListPairs(DMObject aTargetSource, DMObject aReferenceSource)
        {
            // Checks whether a component belongs to a module by comparing its UniqueId with each
            // of the module's part ids using DXP.StringUtils.SameStr, returning at the first
            // match.
            static bool IsModuleContainsPart(SystemDesignModule aModule, Component aComponent)
            {
                var uniqueId = aComponent.UniqueId;
                for (int i = 0, n = DMObjectHelper.PartCount(aModule.SystemDesignModuleIntf); i < n; ++i)
                {
                    if (DXP.StringUtils.SameStr(DMObjectHelper.Parts(aModule.SystemDesignModuleIntf, i).DM_UniqueId(), uniqueId))
                    {
                        return true;
                    }
                }

                return false;
            }

            // ConParam1: Wrapper_Component
            // ConParam2: ParentSourceId
            // ConParam3: Modeling document
            static void GetComponentsFromModule(SystemDesignModule aModule, IList<Tuple<Component, string, Document>> aList)
            {
                var componentList = aModule.OwnerDocument.Components;
                for (int i = 0, n = componentList.Count; i < n; ++i)
                {
                    var component = (Component)componentList[i];
                    if (IsModuleContainsPart(aModule, component))
                    {
                        // For module components, the grouping key is the component's
                        // "ParentSourceId" parameter, and no document is recorded.
                        var parentSourceId = component.GetStringParameterValue("ParentSourceId");
                        aList.Add(new(component, parentSourceId, null));
                    }
                }
            }

            // Keeps only the components for which FindParameter("System", "Connector") is true.
            // The grouping key is the schematic's DocumentID, and the schematic is recorded as the
            // owning document.
            static void GetComponentsFromSchDocument(Document aDocument, IList<Tuple<Component, string, Document>> aList)
            {
                var componentList = aDocument.Components;
                for (int i = 0, n = componentList.Count; i < n; ++i)
                {
                    var component = (Component)componentList[i];
                    if (component.FindParameter("System", "Connector"))
                    {
                        aList.Add(new(component, aDocument.DocumentID, aDocument));
                    }
                }
            }

            // Visits every physical document behind each schematic logical document of a
            // board-level project. A null project yields a count of zero, so nothing is added.
            static void GetComponentsFromBoardLevelProject(Project aProject, IList<Tuple<Component, string, Document>> aList)
            {
                for (int docIdx = 0, count = aProject?.ProjectIntf.DM_LogicalDocumentCount() ?? 0; docIdx < count; docIdx++)
                {
                    RT_Workspace.IDocument logicalDocument = aProject?.ProjectIntf.DM_LogicalDocuments(docIdx);
                    if (logicalDocument.DM_ObjectKind() == RT_Workspace.TWorkspaceObjectId.eIdDocumentSCH)
                    {
                        for (int k = 0, cnt = logicalDocument.DM_PhysicalDocumentCount(); k < cnt; k++)
                        {
                            GetComponentsFromSchDocument(WrapperFactory.Instance.ConnectiveToDocument(logicalDocument.DM_PhysicalDocument(k)), aList);
                        }
                    }
                }
            }

            // Only harness wiring diagram documents of a system design project contribute
            // components; every other document kind is ignored.
            static void GetComponentsFromSystemDesignProject(Project aProject, IList<Tuple<Component, string, Document>> aList)
            {
                for (int docIdx = 0, count = aProject?.ProjectIntf.DM_LogicalDocumentCount() ?? 0; docIdx < count; docIdx++)
                {
                    var document = WrapperFactory.Instance.ConnectiveToDocument(aProject?.ProjectIntf.DM_LogicalDocuments(docIdx));
                    switch (document.ObjectKind)
                    {
                        case RT_Workspace.TWorkspaceObjectId.eIdDocumentHarnessWiringDiagram:
                            GetComponentsFromSystemDesignDocument(document, aList);
                            break;
                    }
                }
            }

            static void GetComponentsFromProject(Project aProject, IList<Tuple<Component, string, Document>> aList)
            {
                var dataModel = aProject?.ProjectIntf.DM_DataModel();
                // The project's data model is held in a read section for the whole collection and
                // released in the finally block, even if collection throws. Project kinds other
                // than board-level and system design add nothing.
                dataModel.BeginRead();
                try
                {
                    switch (aProject.ObjectKind)
                    {
                        case RT_Workspace.TWorkspaceObjectId.eIdProjectBoardLevel:
                            GetComponentsFromBoardLevelProject(aProject, aList);
                            break;

                        case RT_Workspace.TWorkspaceObjectId.eIdProjectSystemDesign:
                            GetComponentsFromSystemDesignProject(aProject, aList);
                            break;
                    }
                }
                finally
                {
                    dataModel.EndRead();
                }
            }

            static void GetComponentsFromConnective(DMObject aConnective, IList<Tuple<Component, string, Document>> aList)
            {
                switch (aConnective)
                {
                    case SystemDesignModule module:
                        GetComponentsFromModule(module, aList);
                        return;

                    case Project project:
                        GetComponentsFromProject(project, aList);
                        return;
                }

                // Only modules and projects are handled; any other kind of connective throws
                // NotImplementedException.
                throw new NotImplementedException("Not Implemented.");
            }

            // Returns the group for the record's key, creating it on first use. A new group's
            // lists are owned by the comparator's documents, falling back to the record's document
            // when a side has no document. For module records that fallback is null.
            ConnectiveListPair<DMObjectList, DMObjectList> GetOrCreateComponentGroup(Dictionary<string, ConnectiveListPair<DMObjectList, DMObjectList>> aComponentGroups, Tuple<Component, string, Document> aComponentRec)
            {
                if (!aComponentGroups.TryGetValue(aComponentRec.Item2, out var componentGroup))
                {
                    componentGroup = new ConnectiveListPair<DMObjectList, DMObjectList>(
                        new DMObjectList(targetDocument ?? aComponentRec.Item3),
                        new DMObjectList(referenceDocument ?? aComponentRec.Item3));
                    aComponentGroups.Add(aComponentRec.Item2, componentGroup);
                }
                return componentGroup;
            }

            List<Tuple<Component, string, Document>> targetComponentList = [];
            List<Tuple<Component, string, Document>> referenceComponentList = [];

            GetComponentsFromConnective(aTargetSource, targetComponentList);
            GetComponentsFromConnective(aReferenceSource, referenceComponentList);

            Dictionary<string, ConnectiveListPair<DMObjectList, DMObjectList>> componentGroups = [];
            foreach (var targetComponent in targetComponentList)
            {
                // Target components are grouped first and reference components second, so a key
                // that appears on only one side produces a group with one empty list.
                GetOrCreateComponentGroup(componentGroups, targetComponent).Target.Add(targetComponent.Item1);
            }

            foreach (var referenceComponent in referenceComponentList)
            {
                GetOrCreateComponentGroup(componentGroups, referenceComponent).Reference.Add(referenceComponent.Item1);
            }

            foreach (var componentGroup in componentGroups.Values)
            {
                var componentsListPair = new ListPair_SystemDesignComponents(this, componentGroup.Target, componentGroup.Reference, aTargetSource, aReferenceSource);
                ListPairs.Add(componentsListPair);
            }
        }

        /// <summary>
        /// Collects, from a system design document, every module entry and every connection entry
        /// that DMObjectHelper.IsSystem accepts. Each is wrapped as a Component through the shared
        /// WrapperFactory, keyed by the document's DocumentID, and paired with the document itself.
        /// </summary>
        internal static void GetComponentsFromSystemDesignDocument(Document aDocument, IList<Tuple<Component, string, Document>> aList)
        {
            foreach (SystemDesignModule module in aDocument.SystemDesignModules)
            {
                for (int i = 0, n = module.SystemDesignModuleIntf.DM_EntryCount(); i < n; ++i)
                {
                    var entry = module.SystemDesignModuleIntf.DM_Entries(i);
                    if (DMObjectHelper.IsSystem(entry))
                    {
                        aList.Add(new((Component)WrapperFactory.Instance.GetOrCreateWrapper(DMObjectHelper.Component(entry)), aDocument.DocumentID, aDocument));
                    }
                }
            }

            // A null document gives a null count, which the loop treats as zero connections.
            int? connectionCount = aDocument != null ? DMObjectHelper.ConnectionCount(aDocument.DocumentIntf) : null;
            for (int i = 0, count = connectionCount ?? 0; i < count; i++)
            {
                var connection = aDocument != null ? DMObjectHelper.Connections(aDocument.DocumentIntf, i) : null;
                for (int k = 0, n = connection.DM_EntryCount(); k < n; ++k)
                {
                    var entry = connection.DM_Entries(k);
                    if (DMObjectHelper.IsSystem(entry))
                    {
                        aList.Add(new((Component)WrapperFactory.Instance.GetOrCreateWrapper(DMObjectHelper.Component(entry)), aDocument.DocumentID, aDocument));
                    }
                }
            }
        }

        #endregion -------------------- Components --------------------
        #endregion -------------------- Class methods ----------------------------
    }
}
