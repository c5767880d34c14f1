/*
 * Matches PCB components between a reference list and a target list and reports only location and
 * rotation changes. PreProcess builds a search list of target components sorted by PCB handle. For
 * each reference component, Find_ComponentMatches tries that handle first, then a lookup in the
 * target document as the mapping method allows. Run matches only when no pairs exist after
 * PreProcess, then updates search ids and reports differences for the matched pairs.
 */
using System.Collections.Generic;
using RT_Workspace;
using Differences.Interfaces;
using DXP;
using static DXP.Utils;
using Comparators.Interfaces;


namespace Melnotro.WorkspaceManager.Comparators
{
    internal class ListPair_MBAPCBComponents : ListPair_Components
    {
        /// <summary>
        /// Target components keyed by PcbHandle and sorted with ComparerIgnoreCase; it is set in
        /// PreProcess and needed by Find_ComponentMatches, so PreProcess must run first.
        /// ComponentSearchList_Clear drops it.
        /// </summary>
        private SortedListWithDuplicates<Component> pcbComponentsSortedByPCBHandle;

        public ListPair_MBAPCBComponents(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetList, DMObjectList aReferenceList)
            : base(aDocumentComparator, aTargetList, aReferenceList)
        {
        }

        //
        // Build a search list for components that we keep after each object
        // compare.  This list only exists for the scope of thios class.
        //
        protected SortedListWithDuplicates<Component> ComponentSearchList_Create(DMObjectList components)
        {
            // Each entry of the list must be a Component, since the foreach casts every one.
            SortedListWithDuplicates<Component> searchList = new SortedListWithDuplicates<Component>();

            foreach (Component component in components)
            {
                var handle = component.PcbHandle;
                searchList.Add(new KeyValuePair<string, Component>(handle, component));
            }

            // Sorting after all adds is what lets Find_ComponentMatches use BinarySearch, which
            // must use this same comparer.
            searchList.Sort(SortedListWithDuplicates<Component>.ComparerIgnoreCase);

            return searchList;
        }

        protected void ComponentSearchList_Clear()
        {
            pcbComponentsSortedByPCBHandle = null;
        }

        public override void PreProcess()
        {
            base.PreProcess();
            // Built from TargetList only, after the base PreProcess, since only target components
            // are looked up by handle.
            pcbComponentsSortedByPCBHandle = ComponentSearchList_Create(TargetList);
        }

        protected override void Find_ComponentMatches(TComponentMappingMethod componentMappingMethod)
        {
            Component referenceComponent;
            Component targetComponent;

            // Clearing Used on both lists discards marks from any earlier matching so every
            // component can be paired again.
            SetStateObjectList_NotUsed(TargetList);
            SetStateObjectList_NotUsed(ReferenceList);

            PercentInit("Finding Matched Components...", (TargetList.Count * ReferenceList.Count));

            //
            // Find Components that match by search for the PCB Handle first, then do slower match methods
            //  as allowded by our options.
            //
            for (int anIndex = 0, anCount = ReferenceList.Count; anIndex < anCount; anIndex++)
            {
                referenceComponent = (Component)ReferenceList[anIndex];

                targetComponent = null;

                //
                // Fast check using PCB Handle
                //
                KeyValuePair<string, Component> sourceToFind = new KeyValuePair<string, Component>(referenceComponent.PcbHandle, null);

                // With duplicate handles, BinarySearch may return any of them, so the first
                // unused component among all entries with this handle is taken.
                int anIndex2 = pcbComponentsSortedByPCBHandle.BinarySearch(sourceToFind, SortedListWithDuplicates<Component>.ComparerIgnoreCase);
                if (anIndex2 >= 0)
                {
                    var handleComparer = SortedListWithDuplicates<Component>.ComparerIgnoreCase;
                    // Steps back to the first entry in the run of equal handles before scanning
                    // forward for an unused one.
                    while (anIndex2 > 0 && handleComparer.Compare(pcbComponentsSortedByPCBHandle[anIndex2 - 1], sourceToFind) == 0)
                        anIndex2--;
                    for (; anIndex2 < pcbComponentsSortedByPCBHandle.Count && handleComparer.Compare(pcbComponentsSortedByPCBHandle[anIndex2], sourceToFind) == 0; anIndex2++)
                    {
                        if (!pcbComponentsSortedByPCBHandle[anIndex2].Value.Used)
                        {
                            targetComponent = pcbComponentsSortedByPCBHandle[anIndex2].Value;
                            break;
                        }
                    }
                }

                //
                // Find match by DM Unique ID ( Design Manager Unique ID ) Or by Designator Case Insensitive
                //
                if (targetComponent == null)
                {
                    // SEARCH_BY_PCB_HANDLE_THEN_DM_UNIQUE_ID enables both fallback lookups, the
                    // unique id first and then the designator.
                    if (componentMappingMethod == TComponentMappingMethod.eMapByUniqueId || componentMappingMethod == TComponentMappingMethod.SEARCH_BY_PCB_HANDLE_THEN_DM_UNIQUE_ID)
                    {
                        targetComponent = (Component)TargetDocument.FastFindComponentById(referenceComponent.SourceUniqueId);
                    }
                }
                if (targetComponent == null)
                {
                    if (componentMappingMethod == TComponentMappingMethod.eMapByDesignator || componentMappingMethod == TComponentMappingMethod.SEARCH_BY_PCB_HANDLE_THEN_DM_UNIQUE_ID)
                    {
                        targetComponent = (Component)TargetDocument.FastFindComponentById(referenceComponent.SourceDesignator);
                    }
                }

                // If a match was found, and the target component was not already used, then we can 
                // create the match for the components and then mark them used so we do not make another match 
                // with them
                if (targetComponent != null && !(targetComponent.Used))
                {

                    targetComponent.Used = true;
                    referenceComponent.Used = true;
                    MatchedPairs.Add(new MatchedPair(referenceComponent, targetComponent, 100));
                }


            }

            PercentFinish();
        }


        /// <summary>
        /// Creates a component-location difference when X or Y differs by more than 10000 units or
        /// the rotation differs; no other property is compared here. Rotations are scaled to
        /// thousandths, rounded and taken modulo 360000, so 450 and 90 degrees compare equal, and
        /// 90.0004 rounds to 90000 and equals 90.
        /// </summary>
        protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
        {
            bool CoordsEqual(int coord1, int coord2)
            {
                // Inclusive tolerance: a difference of exactly 10000 still counts as equal.
                return System.Math.Abs(coord1 - coord2) <= 10000;
            }

            bool RotationsEqual(double aRot1, double aRot2)
            {
                return (SmartRound(aRot1) % 360000) == (SmartRound(aRot2) % 360000);
            }

            int SmartRound(double value)
            {
                return (int)System.Math.Truncate(value * 1000 + 0.5);
            }

            Component targetComponent = (Component)aMatchedPair.TargetObject;
            Component referenceComponent = (Component)aMatchedPair.ReferenceObject;

            if (!CoordsEqual(targetComponent.ReferenceLocationX, referenceComponent.ReferenceLocationX) ||
                         !CoordsEqual(targetComponent.ReferenceLocationY, referenceComponent.ReferenceLocationY) ||
                                !RotationsEqual(targetComponent.Rotation, referenceComponent.Rotation))
            {
                DifferenceManager.CreateDifferenceObject_ComponentLocation(referenceComponent?.ObjectIntf, targetComponent?.ObjectIntf, ReferenceDocument?.DocumentIntf,
                                                                             TargetDocument?.DocumentIntf);
            }
        }


        protected override ListPair.ReportParameterDifferenceDetails ShouldReportParameterDifferences()
        {
            // Returns None so no parameter difference details are reported for these components.
            return ListPair.ReportParameterDifferenceDetails.None;
        }

        public override bool Run()
        {
            PreProcess();

            // Matching runs only when PreProcess left no pairs, and then by unique id after the
            // handle search.
            if (MatchedPairs.Count == 0)
            {
                Find_ComponentMatches(TComponentMappingMethod.eMapByUniqueId);
            }

            UpdateSearchIdsForMatchedParts();

            Report_DifferencesInMatchedPairs();


            PostProcess();
            return true;
        }
    }
}
