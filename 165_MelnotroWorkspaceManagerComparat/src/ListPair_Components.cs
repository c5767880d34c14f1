/*
 * Compares the components of a reference document with those of a target document and records each
 * difference through the DifferenceManager. The constructor filters and sorts both lists. A
 * matching pass then pairs reference components with target components by unique ID, by
 * designator, or through a synchronizer run that the user picks. Report_DifferencesForMatchedPair
 * then checks each pair property by property. Matching and reporting sit between PreProcess, which
 * builds the component search lists that FastFindComponentById uses, and PostProcess. The Used
 * flag on each object is the shared state: it marks objects already paired or excluded.
 */
using ProductFeatures = Melnotro.WorkspaceManager.Core.ProductFeatures;
using Melnotro.WorkspaceManager.Core;
using Comparators.Infrastructure;
using Comparators.Interfaces;
using DXP;
using RT_ComponentConfigurator;
using RT_Workspace;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Melnotro.WorkspaceManager.Comparators
{
    /// <summary>
    /// Holds the filtered, designator-sorted component lists of both documents. Pairs are stored in
    /// MatchedPairs with a score of 100, and leftover objects go to the UnMatchedObjects lists.
    /// </summary>
    internal class ListPair_Components : DocumentListPair_Components, IListPair_Components, IListPair
    {
        /// <summary>
        /// Orders components by designator so that both lists come out in the same natural order,
        /// for example U2 before U10 if the alphanumeric comparator compares digit runs as numbers.
        /// </summary>
        private class ComponentNamesComparer : Comparer<DMObject>
        {
            public ComponentNamesComparer()
            {
            }

            /// <summary>
            /// Any argument that is not a Component compares as equal to everything, so such
            /// objects keep no defined position in the sort.
            /// </summary>
            public override int Compare(DMObject aComponent1, DMObject aComponent2)
            {
                if (!(aComponent1 is Component lComponent1))
                {
                    return 0;
                }

                if (!(aComponent2 is Component lComponent2))
                {
                    return 0;
                }

                // The calculated designator is the primary key. The logical designator only breaks
                // ties, such as two parts whose calculated designators are equal.
                int result = Utils.AlphaNumericComparator.Compare(lComponent1.CalculatedDesignator, lComponent2.CalculatedDesignator);
                if (result == 0)
                {
                    result = Utils.AlphaNumericComparator.Compare(lComponent1.LogicalDesignator, lComponent2.LogicalDesignator);
                }
                return result;
            }
        }

        /// <summary>
        /// Every object in both input lists must be a Part, or the cast throws. Only parts that
        /// pass ShouldSynchronizeComponent and IsValidForComparison are kept. The kept lists are
        /// sorted and replace targetList and referenceList.
        /// </summary>
        public ListPair_Components(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetList, DMObjectList aReferenceList) : base(aDocumentComparator, aTargetList, aReferenceList)
        {
            DMObjectList lTargetObjectList = new DMObjectList(TargetDocument);
            DMObjectList lReferenceObjectList = new DMObjectList(ReferenceDocument);
            foreach (DMObject targetObject in aTargetList)
            {
                Part targetComponent = (Part)targetObject;
                if (ShouldSynchronizeComponent(targetComponent) && targetObject.IsValidForComparison)
                {
                    lTargetObjectList.Add(targetObject);
                }
                else
                {
                    // Excluded objects are flagged Used and left out of the new lists, so later
                    // matching and unmatched-object passes over TargetList never see them.
                    targetObject.Used = true;
                }
            }

            foreach (DMObject referenceObject in aReferenceList)
            {
                Part referenceComponent = (Part)referenceObject;
                if (ShouldSynchronizeComponent(referenceComponent) && referenceObject.IsValidForComparison)
                {
                    lReferenceObjectList.Add(referenceObject);
                }
                else
                {
                    referenceObject.Used = true;
                }
            }

            ComponentNamesComparer aComparer = new ComponentNamesComparer();
            lTargetObjectList.Sort(aComparer);
            lReferenceObjectList.Sort(aComparer);
            targetList = lTargetObjectList;
            referenceList = lReferenceObjectList;
        }

        /// <summary>
        /// Loads SimModel.dll from the system path by reflection on every call, creates its
        /// SimModelInfo type, and asks it for the model text of the given implementation, trimmed.
        /// If the assembly loads but the type is missing, it throws.
        /// </summary>
        private static string GetSimulationModelText(IComponentImplementation aModel)
        {
            string lAdvSimPath = System.IO.Path.Combine(DXP.Utils.MelnotroSystemPath, "SimModel.dll");
            Assembly lAssembly = Assembly.LoadFrom(lAdvSimPath);
            Type lSimModelInfo = lAssembly?.GetType("SimModel.Infrastructure.SimModelInfo");
            if (lSimModelInfo != null)
            {
                var lInstance = Activator.CreateInstance(lSimModelInfo) as Rt_AdvSim.ISimModelInfo;
                return lInstance.GetModelText(aModel)?.Trim();
            }

            throw new System.Exception("Cannot load assembly " + lAdvSimPath);
        }

        /// <summary>
        /// Runs each property check on its own, so a single pair can yield several difference
        /// objects, one per property kind that differs.
        /// </summary>
        protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
        {
            Component lTargetComponent = (Component)aMatchedPair.TargetObject;
            Component lReferenceComponent = (Component)aMatchedPair.ReferenceObject;
            if (!StringUtils.SameStr(lTargetComponent.PhysicalDesignator, lReferenceComponent.PhysicalDesignator))
            {
                DifferenceManager.CreateDifferenceObject_ComponentDesignator(lReferenceComponent?.ObjectIntf, lTargetComponent?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
            }

            if (!StringUtils.SameStr(lTargetComponent.Comment, lReferenceComponent.Comment))
            {
                DifferenceManager.CreateDifferenceObject_ComponentComment(lReferenceComponent?.ObjectIntf, lTargetComponent?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
            }

            if (!StringUtils.SameStr(lTargetComponent.Footprint, lReferenceComponent.Footprint) || !StringUtils.SameStr(lTargetComponent.FootprintRevisionGUID, lReferenceComponent.FootprintRevisionGUID))
            {
                // An empty reference footprint is not reported as a footprint change. The target
                // component is logged and reported as an extra object instead, which goes through
                // the reuse-block filter in CreateDifferenceObject_ExtraObject.
                if (!string.IsNullOrEmpty(lReferenceComponent.Footprint))
                {
                    DifferenceManager.CreateDifferenceObject_ComponentFootprint(lReferenceComponent?.ObjectIntf, lTargetComponent?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
                }
                else
                {
                    LogFile.WriteLine("Extra Target Object:" + lTargetComponent.LongDescriptorString);
                    CreateDifferenceObject_ExtraObject(lTargetComponent.OwnerDocument, null, lTargetComponent);
                }
            }

            // Simulation checks run only when the product feature is on. They compare the
            // reference component's SIM implementation against three parameters stored on the
            // target component.
            if (ProductFeatures.SimulationModelChangeEnabled)
            {
                IComponentImplementation lSimAssociation = lReferenceComponent.PartIntf.DM_CurrentImplementation("SIM");
                if (lSimAssociation != null)
                {
                    // Without data files the model text stays empty. The target's "Simulation
                    // ModelText" parameter is then looked up with an empty value.
                    string lSimModelText = string.Empty;
                    if (lSimAssociation.DM_DatafileCount() > 0)
                    {
                        lSimModelText = GetSimulationModelText(lSimAssociation);
                    }

                    if (!lTargetComponent.FindParameter("Simulation ModelName", lSimAssociation.DM_ModelName()) || !lTargetComponent.FindParameter("Simulation ModelText", lSimModelText) || !lTargetComponent.FindParameter("Simulation PortMap", lSimAssociation.DM_PortMap()))
                    {
                        DifferenceManager.CreateDifferenceObject_ComponentSimulationModel(lReferenceComponent?.ObjectIntf, lTargetComponent?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
                    }
                }
                else if (lTargetComponent.FindParameterByName("Simulation ModelName"))
                {
                    DifferenceManager.CreateDifferenceObject_ComponentSimulationModel(lReferenceComponent?.ObjectIntf, lTargetComponent?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
                }
            }

            if (lTargetComponent.ComponentKind != lReferenceComponent.ComponentKind)
            {
                DifferenceManager.CreateDifferenceObject_ComponentKind(lReferenceComponent?.ObjectIntf, lTargetComponent?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
            }

            if (!StringUtils.SameText(lTargetComponent.DesignItemID, lReferenceComponent.DesignItemID))
            {
                DifferenceManager.CreateDifferenceObject_ComponentDesignItemID(lReferenceComponent?.ObjectIntf, lTargetComponent?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
            }

            // Configurable parameters are compared only when the reference names a configurator
            // and the target names none or the same one. Differing configurator names skip this
            // check.
            if (!string.IsNullOrEmpty(lReferenceComponent.ConfiguratorName) && (string.IsNullOrEmpty(lTargetComponent.ConfiguratorName) || StringUtils.SameStr(lTargetComponent.ConfiguratorName, lReferenceComponent.ConfiguratorName)))
            {
                IComponentConfigurator lConfigurator = Core.ComponentConfigurator.GetConfiguratorManager()?.GetConfigurator(lReferenceComponent.ConfiguratorName);
                if (lConfigurator != null && !lConfigurator.AreConfigurableParametersEquivalent(lTargetComponent.ConfigurationParameters, lReferenceComponent.ConfigurationParameters))
                {
                    DifferenceManager.CreateDifferenceObject_ConfigurableFootprintParameters(lReferenceComponent?.ObjectIntf, lTargetComponent?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
                }
            }

            // Descriptions are compared after trimming, so leading or trailing whitespace alone is
            // not a difference.
            if (lTargetComponent.Description.Trim() != lReferenceComponent.Description.Trim())
            {
                DifferenceManager.CreateDifferenceObject_ComponentDescription(lReferenceComponent?.ObjectIntf, lTargetComponent?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
            }

            // A library difference needs the names to differ and at least one side to hold a real
            // name, neither empty nor "*". For example, target "*" against reference "" reports
            // nothing, while target "Lib1" against reference "*" reports a change.
            if (!StringUtils.SameText(lTargetComponent.SourceLibraryName, lReferenceComponent.SourceLibraryName) && ((!string.IsNullOrEmpty(lTargetComponent.SourceLibraryName) && !StringUtils.SameStr(lTargetComponent.SourceLibraryName, "*")) || (!string.IsNullOrEmpty(lReferenceComponent.SourceLibraryName) && !StringUtils.SameStr(lReferenceComponent.SourceLibraryName, "*"))))
            {
                DifferenceManager.CreateDifferenceObject_ComponentLibrary(lReferenceComponent?.ObjectIntf, lTargetComponent?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
            }

            // Any mismatch in vault, item or revision GUID is reported as one managed-library-link
            // difference.
            if (!StringUtils.SameText(lTargetComponent.VaultGUID, lReferenceComponent.VaultGUID) || !StringUtils.SameText(lTargetComponent.ItemGUID, lReferenceComponent.ItemGUID) || !StringUtils.SameText(lTargetComponent.RevisionGUID, lReferenceComponent.RevisionGUID))
            {
                DifferenceManager.CreateDifferenceObject_ManagedComponentLibraryLink(lReferenceComponent?.ObjectIntf, lTargetComponent?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
            }
        }

        /// <summary>
        /// Builds the search lists on both documents around a unique-ID mapping run and clears them
        /// afterwards.
        /// </summary>
        public void RunMapByUniqueId_UseSearchLists()
        {
            TargetDocument.ComponentSearchList_Create();
            ReferenceDocument.ComponentSearchList_Create();
            RunMapByUniqueID();
            TargetDocument.ClearAllSearchLists();
            ReferenceDocument.ClearAllSearchLists();
        }

        public void RunMapByUniqueID()
        {
            PreProcess();
            FindMatches(TComponentMappingMethod.eMapByUniqueId);
            PostProcess();
        }

        /// <summary>
        /// Runs a full match with the comparator's mapping method and reports whether links look
        /// broken. That holds when both sides have unmatched objects and the pair count is below
        /// both list sizes. For example, 10 target and 10 reference parts with 7 pairs give true, a
        /// failed count of 3 and a total of 10.
        /// </summary>
        public bool RunTestUnmatchedLinksFound(out int argFailedComponentCount, out int argTotalComponentCount)
        {
            PreProcess();
            FindMatches(GetMappingMethod());
            bool lResult = MatchedPairs.Count < TargetList.Count && MatchedPairs.Count < ReferenceList.Count && UnMatchedObjects_Reference.Count > 0 && UnMatchedObjects_Target.Count > 0;
            argFailedComponentCount = Math.Max(UnMatchedObjects_Reference.Count, UnMatchedObjects_Target.Count);
            argTotalComponentCount = Math.Max(TargetList.Count, ReferenceList.Count);
            // PostProcess runs here, so callers that keep working on the pairs must call
            // PreProcess again, as RunAskUserMatchByDesignators does.
            PostProcess();
            return lResult;
        }

        /// <summary>
        /// Without a document comparator, matching falls back to unique IDs.
        /// </summary>
        private TComponentMappingMethod GetMappingMethod()
        {
            if (DocumentComparator != null)
            {
                return DocumentComparator.GetComponentMappingMethod();
            }
            return TComponentMappingMethod.eMapByUniqueId;
        }

        /// <summary>
        /// Left empty so that any base call adds no pairs here; components are paired in
        /// Find_ComponentMatches instead.
        /// </summary>
        protected override void Find_PerfectMatches()
        {
        }

        protected override void Find_PartialMatches()
        {
        }

        /// <summary>
        /// Returns false without reporting when links are broken and either silent compare mode is
        /// on or the user picks no match method. Otherwise it rematches and reports, and returns
        /// true. Each branch is logged as an analytics feature event.
        /// </summary>
        public bool RunAskUserMatchByDesignators()
        {
            var lAnalytics = GlobalVars.Client.GetClientAPI().GetAnalyticsMonitor();
            if (RunTestUnmatchedLinksFound(out var lFailedComponentCount, out var lTotalComponentCount))
            {
                lAnalytics.TrackFeature("ComponentLinks", "Broken");
                if (ComparisonManagerFactory.ComparisonManager.GetSilentCompareMode())
                {
                    lAnalytics.TrackFeature("ComponentLinksMatch", "Abort");
                    return false;
                }

                // The two match choices differ only in the flag passed to the synchronizer. Both
                // leave the target components unmodified and copy the synchronizer's pairs into
                // this list pair.
                switch (ComponentMatchHelper.SelectMatchMethodPcbSch(lFailedComponentCount, lTotalComponentCount))
                {
                    case ComponentMatchHelper.MatchMethod.AutomaticMatch:
                        {
                            lAnalytics.TrackFeature("ComponentLinksMatch", "ByDesignators");
                            DocumentComparator_ComponentSynchronizer lComponentSynchronizer_B = new DocumentComparator_ComponentSynchronizer(DifferenceManager, true);
                            lComponentSynchronizer_B.ModifyTargetComponents = false;
                            lComponentSynchronizer_B.Run();
                            // PreProcess rebuilds the search lists that the earlier PostProcess
                            // released, before the pairs are copied in and reported.
                            PreProcess();
                            AssignMatchedPairs((ListPair_Components)lComponentSynchronizer_B.ListPairs_Components);
                            break;
                        }
                    case ComponentMatchHelper.MatchMethod.ManualMatch:
                        {
                            lAnalytics.TrackFeature("ComponentLinksMatch", "ByDesignators");
                            DocumentComparator_ComponentSynchronizer lComponentSynchronizer = new DocumentComparator_ComponentSynchronizer(DifferenceManager, false);
                            lComponentSynchronizer.ModifyTargetComponents = false;
                            lComponentSynchronizer.Run();
                            PreProcess();
                            AssignMatchedPairs((ListPair_Components)lComponentSynchronizer.ListPairs_Components);
                            break;
                        }
                    default:
                        lAnalytics.TrackFeature("ComponentLinksMatch", "Abort");
                        return false;
                }
            }
            else
            {
                // Valid links take the plain unique-ID mapping.
                lAnalytics.TrackFeature("ComponentLinks", "Valid");
                PreProcess();
                FindMatches(TComponentMappingMethod.eMapByUniqueId);
            }

            UpdateSearchIdsForMatchedParts();
            Report_DifferencesInMatchedPairs();
            Report_ExtraObjects();
            PostProcess();
            return true;
        }

        /// <summary>
        /// Pairs first, then collects the leftovers on each side, which depends on the Used flags
        /// set during pairing.
        /// </summary>
        public void FindMatches(TComponentMappingMethod componentMappingMethod)
        {
            Find_ComponentMatches(componentMappingMethod);
            Find_UnMatchedTargetObjects();
            Find_UnMatchedReferenceObjects();
        }

        /// <summary>
        /// Discards the current pairs and copies the source's pairs with score 100. Used flags are
        /// reset first and set again only on copied objects, so the unmatched passes see exactly
        /// the objects the source left unpaired.
        /// </summary>
        public void AssignMatchedPairs(IListPair_Components aSource)
        {
            SetStateObjectList_NotUsed(TargetList);
            SetStateObjectList_NotUsed(ReferenceList);
            Clear();
            int lCount = aSource.GetMatchedPairCount();
            for (int i = 0; i < lCount; i++)
            {
                MatchedPair lMatchedPair = (MatchedPair)aSource.GetMatchedPair(i);
                lMatchedPair.ReferenceObject.Used = true;
                lMatchedPair.TargetObject.Used = true;
                MatchedPairs.Add(new MatchedPair(lMatchedPair.ReferenceObject, lMatchedPair.TargetObject, 100d));
            }

            Find_UnMatchedTargetObjects();
            Find_UnMatchedReferenceObjects();
        }

        /// <summary>
        /// Walks the reference list once and looks up a target for each reference component. The
        /// unique ID is tried for eMapByUniqueId or eMapByAny, and the physical designator for
        /// eMapByDesignator, or for eMapByAny when the ID finds nothing.
        /// </summary>
        protected virtual void Find_ComponentMatches(TComponentMappingMethod componentMappingMethod)
        {
            SetStateObjectList_NotUsed(TargetList);
            SetStateObjectList_NotUsed(ReferenceList);
            Utils.PercentInit("Finding Matched Components...", TargetList.Count * ReferenceList.Count);
            int lCount = ReferenceList.Count;
            for (int i = 0; i < lCount; i++)
            {
                Component lReferenceComponent = (Component)ReferenceList[i];
                Component lTargetComponent = null;
                if (componentMappingMethod == TComponentMappingMethod.eMapByUniqueId || componentMappingMethod == TComponentMappingMethod.eMapByAny)
                {
                    if (lReferenceComponent.HasUniqueId)
                    {
                        lTargetComponent = TargetDocument.FastFindComponentById(lReferenceComponent.UniqueId);
                    }
                }

                if (lTargetComponent == null && (componentMappingMethod == TComponentMappingMethod.eMapByDesignator || componentMappingMethod == TComponentMappingMethod.eMapByAny))
                {
                    lTargetComponent = TargetDocument.FastFindComponentById(lReferenceComponent.PhysicalDesignator);
                }

                // A target is paired only once. When two reference components resolve to the same
                // target, the earlier one in the sorted reference list keeps it and the later one
                // stays unmatched.
                if (lTargetComponent != null && !lTargetComponent.Used)
                {
                    lTargetComponent.Used = true;
                    lReferenceComponent.Used = true;
                    MatchedPairs.Add(new MatchedPair(lReferenceComponent, lTargetComponent, 100d));
                    LogFile.WriteLine("Matching pair found: Reference Object - " + GetObjectDescription(lReferenceComponent) + "; Target Object - " + GetObjectDescription(lTargetComponent));
                }
            }

            Utils.PercentFinish();
        }

        /// <summary>
        /// Replaces the list's contents with one record per stored pair. Null pairs and pairs whose
        /// objects are not both Components are skipped.
        /// </summary>
        public void SaveComponentMatches(List<ComponentMatchRec> aMatchRecList)
        {
            aMatchRecList.Clear();
            int count = MatchedPairs.Count;
            for (int i = 0; i < count; i++)
            {
                MatchedPair item = MatchedPairs[i];
                if (item != null)
                {
                    if (!(item.ReferenceObject is Component lReferenceComp))
                    {
                        continue;
                    }

                    if (!(item.TargetObject is Component lTargetComp))
                    {
                        continue;
                    }

                    ComponentMatchRec lMatchRec = new ComponentMatchRec(lReferenceComp, lTargetComp);
                    aMatchRecList.Add(lMatchRec);
                }
            }
        }

        /// <summary>
        /// An empty record list returns before PreProcess and leaves the current pairs untouched.
        /// Otherwise the pairs are rebuilt from the records by resolving each one's IDs or
        /// designators in the two documents.
        /// </summary>
        public void LoadComponentMatches(List<ComponentMatchRec> aMatchRecList)
        {
            if (aMatchRecList.Count == 0)
            {
                return;
            }

            Utils.PercentInit("Finding Matched Components...", aMatchRecList.Count);
            PreProcess();
            try
            {
                Clear();
                int lMatchRecCount = aMatchRecList.Count;
                for (int i = 0; i < lMatchRecCount; i++)
                {
                    ComponentMatchRec lMatchRec = aMatchRecList[i];
                    Component lReferenceComponent = null;
                    Component lTargetComponent = null;
                    if (lMatchRec.MappingMethod == TComponentMappingMethod.eMapByUniqueId || lMatchRec.MappingMethod == TComponentMappingMethod.eMapByAny)
                    {
                        lReferenceComponent = ReferenceDocument.FastFindComponentById(lMatchRec.ReferenceId);
                        lTargetComponent = TargetDocument.FastFindComponentById(lMatchRec.TargetId);
                    }
                    else if (lMatchRec.MappingMethod == TComponentMappingMethod.eMapByDesignator || lMatchRec.MappingMethod == TComponentMappingMethod.eMapByAny)
                    {
                        lReferenceComponent = ReferenceDocument.FastFindComponentById(lMatchRec.ReferenceDesignator);
                        lTargetComponent = TargetDocument.FastFindComponentById(lMatchRec.TargetDesignator);
                    }

                    // Records whose components cannot be found, or that point at an already paired
                    // component, are dropped without error.
                    if (lReferenceComponent != null && lTargetComponent != null && !lReferenceComponent.Used && !lTargetComponent.Used)
                    {
                        lTargetComponent.Used = true;
                        lReferenceComponent.Used = true;
                        MatchedPairs.Add(new MatchedPair(lReferenceComponent, lTargetComponent, 100d));
                    }

                    Utils.PercentUpdate();
                }

                Find_UnMatchedTargetObjects();
                Find_UnMatchedReferenceObjects();
            }
            finally
            {
                PostProcess();
                Utils.PercentFinish();
            }
        }

        /// <summary>
        /// Builds a flat array of the pair objects in reference/target order before the base
        /// reports the differences.
        /// </summary>
        protected override void Report_DifferencesInMatchedPairs()
        {
            void PreloadParametersInMatchedPairs()
            {
                int pairCount = MatchedPairs.Count;
                if (pairCount != 0)
                {
                    DMObject[] aObjectList = new DMObject[2 * pairCount];
                    for (int i = 0; i < pairCount; i++)
                    {
                        MatchedPair lMatchedPair = MatchedPairs[i];
                        aObjectList[2 * i] = lMatchedPair.ReferenceObject;
                        aObjectList[2 * i + 1] = lMatchedPair.TargetObject;
                    }
                }
            }

            PreloadParametersInMatchedPairs();
            base.Report_DifferencesInMatchedPairs();
        }

        /// <summary>
        /// Matches are searched only when no pairs exist after PreProcess. Pairs set earlier, for
        /// example by LoadComponentMatches or AssignMatchedPairs, are reported as they are.
        /// </summary>
        public override bool Run()
        {
            PreProcess();
            if (MatchedPairs.Count == 0)
            {
                FindMatches(GetMappingMethod());
            }

            UpdateSearchIdsForMatchedParts();
            Report_DifferencesInMatchedPairs();
            Report_ExtraObjects();
            PostProcess();
            return true;
        }

        /// <summary>
        /// Adds the component search lists on both documents, which the FastFindComponentById
        /// lookups in the matching methods rely on.
        /// </summary>
        public override void PreProcess()
        {
            base.PreProcess();
            TargetDocument.ComponentSearchList_Create();
            ReferenceDocument.ComponentSearchList_Create();
        }

        /// <summary>
        /// PCADPCB on either side takes priority and yields type and value details. Next come PCB
        /// or PCBLIB on either side, or SCH on both, when primitive-parameter ECO is enabled. Any
        /// other combination uses the base setting.
        /// </summary>
        protected override ReportParameterDifferenceDetails ShouldReportParameterDifferences()
        {
            string LookupDocKind(Document aDocument)
            {
                if (aDocument != null)
                {
                    return aDocument.DocumentKind;
                }

                return string.Empty;
            }

            string[] cDocKinds_PCB = new string[2]
            {
            "PCB",
            "PCBLIB"
            };
            string lTargetDocKind = LookupDocKind(TargetDocument);
            string lReferenceDocKind = LookupDocKind(ReferenceDocument);
            bool PrimitiveParamsECO()
            {
                if (!ProductFeatures.PrimitiveParamsECO)
                {
                    return false;
                }

                if (cDocKinds_PCB.Contains(lTargetDocKind, StringComparer.OrdinalIgnoreCase) || cDocKinds_PCB.Contains(lReferenceDocKind, StringComparer.OrdinalIgnoreCase))
                {
                    return true;
                }

                if (StringUtils.SameText(lTargetDocKind, "SCH") && StringUtils.SameText(lReferenceDocKind, "SCH"))
                {
                    return true;
                }

                return false;
            }

            if (StringUtils.SameText(lTargetDocKind, "PCADPCB") || StringUtils.SameText(lReferenceDocKind, "PCADPCB"))
            {
                return ReportParameterDifferenceDetails.Type | ReportParameterDifferenceDetails.Value;
            }

            if (PrimitiveParamsECO())
            {
                return ReportParameterDifferenceDetails.Value | ReportParameterDifferenceDetails.VariantValue | ReportParameterDifferenceDetails.GroupByComponent;
            }

            return base.ShouldReportParameterDifferences();
        }

        /// <summary>
        /// The object must be a Component, because its UniqueId is appended to the base description
        /// for the match log.
        /// </summary>
        protected override string GetObjectDescription(DMObject aObject)
        {
            return base.GetObjectDescription(aObject) + " (UniqueId=" + ((Component)aObject).UniqueId + ")";
        }

        /// <summary>
        /// Suppresses extra-object differences for a component inside a reuse block that is not
        /// dissolved, unless that block's matched counterpart exists and is dissolved. Without
        /// reuse-block data, every extra object is reported through the base.
        /// </summary>
        protected override void CreateDifferenceObject_ExtraObject(Document aOwnerDocument, DMObject aObjectInDocument1, DMObject aObjectInDocument2)
        {
            ListPair_ReuseBlock listPairs_ReuseBlocks = GetListPair_ReuseBlocks();
            if (listPairs_ReuseBlocks != null)
            {
                if (aObjectInDocument1 != null)
                {
                    ReuseBlock lOrigReuseBlock = listPairs_ReuseBlocks.FindReferenceReuseBlockByComponent((Component)aObjectInDocument1);
                    if (lOrigReuseBlock != null && !lOrigReuseBlock.IsDissolved)
                    {
                        ReuseBlock lReuseBlock = listPairs_ReuseBlocks.FindMatchedPair(lOrigReuseBlock);
                        if (lReuseBlock == null || !lReuseBlock.IsDissolved)
                        {
                            return;
                        }
                    }
                }

                if (aObjectInDocument2 != null)
                {
                    ReuseBlock lOrigReuseBlock2 = listPairs_ReuseBlocks.FindTargetReuseBlockByComponent((Component)aObjectInDocument2);
                    if (lOrigReuseBlock2 != null && !lOrigReuseBlock2.IsDissolved)
                    {
                        ReuseBlock lReuseBlock2 = listPairs_ReuseBlocks.FindMatchedPair(lOrigReuseBlock2);
                        if (lReuseBlock2 == null || !lReuseBlock2.IsDissolved)
                        {
                            return;
                        }
                    }
                }
            }

            base.CreateDifferenceObject_ExtraObject(aOwnerDocument, aObjectInDocument1, aObjectInDocument2);
        }
    }
}
