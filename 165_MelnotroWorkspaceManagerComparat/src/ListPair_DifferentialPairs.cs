/*
 * Compares differential pairs between a reference and a target document, each pair held as an
 * object class whose members are nets. Options come from the reference project's differential-pair
 * comparison options, and members match by full net name. For matched pairs, the positive and
 * negative nets are checked separately.
 */
using Melnotro.WorkspaceManager.Core;
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    internal class ListPair_DifferentialPairs : DocumentListPair
    {
        /// <summary>
        /// Options are set only when a reference document exists, and to null when it has no
        /// project.
        /// </summary>
        public ListPair_DifferentialPairs(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetList, DMObjectList aReferenceList) : base(aDocumentComparator, aTargetList, aReferenceList)
        {
            if (ReferenceDocument != null)
            {
                Project lProject = ReferenceDocument.Project;
                Options = lProject == null ? null : DMObjectHelper.GetComparisonOptions(lProject.ProjectIntf, TWorkspaceObjectId.eIdDifferentialPair);
            }
        }

        /// <summary>
        /// Net checks run only when both pairs have exactly two members. A pair with any other
        /// member count produces no difference here.
        /// </summary>
        protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
        {
            ObjectClass lTargetPair = (ObjectClass)aMatchedPair.TargetObject;
            ObjectClass lReferencePair = (ObjectClass)aMatchedPair.ReferenceObject;
            if (lTargetPair.ClassMembers.Count == 2 && lReferencePair.ClassMembers.Count == 2)
            {
                // Member 0 is treated as the positive net, so a mismatch there is reported as a
                // positive-net difference.
                if (!StringUtils.SameText(lTargetPair.ClassMembers[0], lReferencePair.ClassMembers[0]))
                {
                    DifferenceManager.CreateDifferenceObject_DifferentialPairPositiveNet(aMatchedPair.ReferenceObject?.ObjectIntf, aMatchedPair.TargetObject?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
                }

                // Member 1 is the negative net, reported apart from the positive one, so a pair
                // with both nets changed yields two differences.
                if (!StringUtils.SameText(lTargetPair.ClassMembers[1], lReferencePair.ClassMembers[1]))
                {
                    DifferenceManager.CreateDifferenceObject_DifferentialPairNegativeNet(aMatchedPair.ReferenceObject?.ObjectIntf, aMatchedPair.TargetObject?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
                }
            }
        }

        /// <summary>
        /// Null members never match. Otherwise both members must be Nets, compared by full net name
        /// as text.
        /// </summary>
        protected override bool MembersMatch(DMObject aMember1, DMObject aMember2)
        {
            if (aMember1 == null || aMember2 == null)
            {
                return false;
            }

            Net lNet = (Net)aMember1;
            Net lNet2 = (Net)aMember2;
            return StringUtils.SameText(lNet.FullNetName, lNet2.FullNetName);
        }

        /// <summary>
        /// The pair is identified by its class name.
        /// </summary>
        protected override string GetObjectIdentifier(DMObject anObject)
        {
            return ((ObjectClass)anObject).Name;
        }
    }
}
