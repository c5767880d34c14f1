/*
 * Compares differential pair classes between two documents by class name. Comparison options come
 * from the reference document's project, members match on case-insensitive names, and a name
 * mismatch on a matched pair is recorded as a difference.
 */
using Melnotro.WorkspaceManager.Core;
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    internal class ListPair_DifferentialPairClasses : DocumentListPair
    {
        /// <summary>
        /// Options are set only when a reference document exists, and to null when it has no
        /// project.
        /// </summary>
        public ListPair_DifferentialPairClasses(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetList, DMObjectList aReferenceList) : base(aDocumentComparator, aTargetList, aReferenceList)
        {
            if (ReferenceDocument != null)
            {
                Project lProject = ReferenceDocument.Project;
                Options = lProject == null ? null : DMObjectHelper.GetComparisonOptions(lProject.ProjectIntf, TWorkspaceObjectId.eIdDifferentialPairClass);
            }
        }

        protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
        {
            ObjectClass lTargetClaass = (ObjectClass)aMatchedPair.TargetObject;
            ObjectClass lReferenceClaass = (ObjectClass)aMatchedPair.ReferenceObject;
            if (!StringUtils.SameText(lTargetClaass.Name, lReferenceClaass.Name))
            {
                DifferenceManager.CreateDifferenceObject_DifferentialPairClassName(aMatchedPair.ReferenceObject?.ObjectIntf, aMatchedPair.TargetObject?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
            }
        }

        /// <summary>
        /// The class name serves as the identifier of each object.
        /// </summary>
        protected override string GetObjectIdentifier(DMObject aObject)
        {
            return ((ObjectClass)aObject).Name;
        }

        /// <summary>
        /// A null on either side never matches; otherwise the two class names are compared as text.
        /// </summary>
        protected override bool MembersMatch(DMObject aMember1, DMObject aMember2)
        {
            if (aMember1 == null || aMember2 == null)
            {
                return false;
            }

            ObjectClass lObjectClass = (ObjectClass)aMember1;
            ObjectClass lObjectClass2 = (ObjectClass)aMember2;
            return StringUtils.SameText(lObjectClass.Name, lObjectClass2.Name);
        }
    }
}
