/*
 * Compares net classes between reference and target documents. The constructor takes comparison
 * options from the reference document's project at board level. Matched classes with different
 * names produce a name difference. Class members are nets compared by full net name, either
 * pairwise or by counting shared name ids through a sorted list.
 */
using System.Collections.Generic;
using Melnotro.WorkspaceManager.Comparators;
using Comparators.Interfaces;
using RT_Workspace;
using static Melnotro.WorkspaceManager.Core.DMObjectHelper;
using static DXP.StringUtils;


namespace Melnotro.WorkspaceManager.Comparators
{
    class ListPair_NetClasses : DocumentListPair
    {
        public ListPair_NetClasses(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetList, DMObjectList aReferenceList) : base(aDocumentComparator, aTargetList, aReferenceList)
        {

            if (ReferenceDocument != null)
            {
                // Options stay unset when there is no reference document, and become null when its
                // project is null.
                Options = ReferenceDocument.Project?.ProjectIntf.GetComparisonOptions(TWorkspaceObjectId.eIdProjectBoardLevel);
            }
        }

        #region Protected Interfaces
        /// <summary>
        /// Only the class name is checked here, and both objects must be ObjectClass.
        /// </summary>
        protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
        {
            // Net Class Name is different
            if (!SameText(((ObjectClass)aMatchedPair.TargetObject).Name, ((ObjectClass)aMatchedPair.ReferenceObject).Name))
            {
                DifferenceManager.CreateDifferenceObject_NetClassName(aMatchedPair.ReferenceObject?.ObjectIntf, aMatchedPair.TargetObject?.ObjectIntf,
                                                                          ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
            }
        }

        /// <summary>
        /// Counts target nets whose FullNetName_Upper_ValueId also occurs among the reference nets,
        /// using a sorted id list and binary search; returns 0 if either class has no members.
        /// Example: reference {A, B, C} and target {B, C, D} give 2. A net repeated in the target
        /// list is counted each time. Every member must be a Net or the cast throws.
        /// </summary>
        protected override int CountMatchingMembersInObjectPair(DMObject aTargetObject, DMObject aReferenceObject)
        {
            if (aTargetObject.Members.Count == 0 || aReferenceObject.Members.Count == 0)
            {
                return 0;
            }

            int aMatchingMemberCount = 0;
            List<int> anetMembersForCompare = new List<int>();

            // pre-cache the reference object net name ids so we don't recompute them 
            // over and over for each target member lookup 
            {
                int anI = aReferenceObject.Members.Count;
                for (int aJ = 0; aJ < anI; aJ++)
                {
                    var aNet = (Net)aReferenceObject.Members[aJ];
                    anetMembersForCompare.Add(aNet.FullNetName_Upper_ValueId);
                }
            }

            // Sorting is required for the BinarySearch below to give correct results.
            anetMembersForCompare.Sort();

            {
                int anI = aTargetObject.Members.Count;
                for (int aJ = 0; aJ < anI; aJ++)
                {
                    var aTagNet = (Net)aTargetObject.Members[aJ];
                    if (anetMembersForCompare.BinarySearch(aTagNet.FullNetName_Upper_ValueId) >= 0)
                    {
                        aMatchingMemberCount++;
                    }
                }
            }

            return aMatchingMemberCount;
        }

        /// <summary>
        /// False when either member is null; otherwise two nets match when their FullNetName values
        /// are equal under SameText.
        /// </summary>
        protected override bool MembersMatch(DMObject aMember1, DMObject aMember2)
        {
            if (aMember1 == null || aMember2 == null)
                return false;

            Net net1 = (Net)aMember1;
            Net net2 = (Net)aMember2;

            return SameText(net1.FullNetName, net2.FullNetName);
        }

        protected override string GetObjectIdentifier(DMObject anObject)
        {
            // A net class is identified by its Name.
            return ((ObjectClass)anObject).Name;
        }
        #endregion Protected Interfaces
    }
}
