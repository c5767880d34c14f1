/*
 * Pairs component classes from a target list and a reference list and reports renamed classes.
 * Member parts are compared by unique id or physical designator. After the base class's member
 * marking, parts that should not be synchronized are flagged Used as well.
 */
using DXP;
using RT_Workspace;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Comparators
{
    class ListPair_ComponentClasses : DocumentListPair
    {
        public ListPair_ComponentClasses(
             DocumentComparator_Abstract aDocumentComparator, 
             DMObjectList aTargetList, 
             DMObjectList aReferenceList)
            : base(aDocumentComparator, aTargetList, aReferenceList)
        {
            // Get comparison options from the reference project.
            if (ReferenceDocument != null)
            {
                // Options are the reference project's settings for component classes. They stay
                // null when there is no reference document or project.
                Options = ReferenceDocument.Project?.ProjectIntf.GetComparisonOptions(TWorkspaceObjectId.eIdComponentClass);
            }
        }

        protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
        {
            //check for component class name change
            if (!StringUtils.SameText(((ObjectClass)aMatchedPair.TargetObject).Name,
                ((ObjectClass)aMatchedPair.ReferenceObject).Name))
            {
                DifferenceManager.CreateDifferenceObject_ComponentClassName(
                            aMatchedPair.ReferenceObject?.ObjectIntf,
                            aMatchedPair.TargetObject?.ObjectIntf,
                            ReferenceDocument?.DocumentIntf,
                            TargetDocument?.DocumentIntf);
            }
        }

        /// <summary>
        /// When both parts have unique ids, equal ids decide a match. Otherwise, or when the ids
        /// differ, the physical designator comparison decides. Example: parts with ids 1 and 2 but
        /// the same designator still match. Both members must be Part or the casts throw.
        /// </summary>
        protected override bool MembersMatch(DMObject aMember1, DMObject aMember2)
        {
            if (aMember1 == null || aMember2 == null) return false;
            Part part = (Part)aMember1;
            Part part2 = (Part)aMember2;
            if (part.HasUniqueId && part2.HasUniqueId)
            {
                bool ret = part.DM_UniqueId_ValueId == part2.DM_UniqueId_ValueId;
                if (ret) return ret;
            }
            return part.DM_PhysicalDesignator_Equal == part2.DM_PhysicalDesignator_Equal;
        }
        
        protected override void MarkMatchedMembersInObjectPair(DMObject aTargetObject, DMObject aReferenceObject)
        {
            // The base marking runs first, so the loops below only touch parts it left unused.
            base.MarkMatchedMembersInObjectPair(aTargetObject, aReferenceObject);

            // mark the parts that do not need to be synchronized
            ObjectClass referenceComponentClass = (ObjectClass)aReferenceObject;
            ObjectClass targetComponentClass = (ObjectClass)aTargetObject;

            // Unused parts that ShouldSynchronizeComponent rejects are marked Used here. Any later
            // check on Used then treats them like matched parts rather than extras.
            for (int i = 0, n = referenceComponentClass.Members.Count; i < n; i++)
            {
                Part part = (Part)referenceComponentClass.Members[i];
                if (!part.Used && !ShouldSynchronizeComponent(part)) part.Used = true;
            }

            for (int j = 0, m = targetComponentClass.Members.Count; j < m; j++)
            {
                Part part = (Part)targetComponentClass.Members[j];
                if (!part.Used && !ShouldSynchronizeComponent(part)) part.Used = true;
            }
        }

        protected override string GetObjectIdentifier(DMObject anObject)
        {
            // The object must be an ObjectClass or the cast throws.
            return ((ObjectClass)anObject).Name;
        }
    }
}
