/*
 * Compares xNet classes between a target and a reference document. The constructor loads the
 * xNet-class comparison options from the reference document's project. Classes are identified by
 * name. Shared members are counted by sorting the reference members' name value ids and
 * binary-searching each target member's id, and two members match when their names agree. A
 * matched pair whose class names differ produces a class-name difference.
 */
using Melnotro;
using Melnotro.WorkspaceManager.Core;
using Comparators.Interfaces;
using DXP.DX.DM;
using DXP.Interfaces.Common;
using DXP.Interfaces.PDK.Comparator;
using RT_Workspace;
using System;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.Comparators;

/// <summary>
/// XNet classes comparator
/// </summary>
internal class ListPair_xNetClasses : DocumentListPair
{
    #region Construction
    public ListPair_xNetClasses(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetList, DMObjectList aReferenceList)
        : base(aDocumentComparator, aTargetList, aReferenceList)
    {
        // Options is left unchanged when there is no reference document, and becomes null when the
        // reference document has no project.
        if (ReferenceDocument != null)
        {
            Options = ReferenceDocument.Project?.ProjectIntf.GetComparisonOptions(TWorkspaceObjectId.eIdxNetClass);
        }
    }
    #endregion

    /// <summary>
    /// Report differences
    /// </summary>
    /// <param name="aMatchedPair"></param>
    protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
    {
        ObjectClass targetObjectClass = (ObjectClass)aMatchedPair.TargetObject;
        ObjectClass referenceObjectClass = (ObjectClass)aMatchedPair.ReferenceObject;
        if (!DXP.StringUtils.SameText(targetObjectClass.Name, referenceObjectClass.Name))
        {
            DifferenceManager.CreateDifferenceObject_xNetClassName(referenceObjectClass?.ObjectIntf, targetObjectClass?.ObjectIntf,
                ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
        }
    }

    protected override int CountMatchingMembersInObjectPair(DMObject aTargetObject, DMObject aReferenceObject)
    {
        // If either class has no members, the result is 0 and no id list is built.
        if ((aTargetObject.Members.Count == 0) || (aReferenceObject.Members.Count == 0))
        {
            return 0;
        }

        int matchedMemberCount = 0;

        // The list holds integer Name_Upper_ValueId values, not name strings.
        List<int> referenceMemberNames = new List<int>();
        
        // sort the nets in the reference object by net name
        for (int i = 0; i < aReferenceObject.Members.Count; i++)
        {
            xNet checkMember = (xNet)aReferenceObject.Members[i];
            referenceMemberNames.Add(checkMember.Name_Upper_ValueId);
        }
        
        // BinarySearch needs a sorted list. Example: reference ids 7, 3, 3 sort to 3, 3, 7, and
        // target ids 3, 3, 5 give a count of 2, because each target member is counted separately.
        referenceMemberNames.Sort();

        for (int i = 0; i < aTargetObject.Members.Count; i++)
        {
            xNet checkMember = (xNet)aTargetObject.Members[i];
            if (referenceMemberNames.BinarySearch(checkMember.Name_Upper_ValueId) >= 0)
                matchedMemberCount++;
        }

        return matchedMemberCount;
    }


    protected override bool MembersMatch(DMObject aMember1, DMObject aMember2)
    {
        // A null on either side is never a match.
        if (aMember1 == null || aMember2 == null)
        {
            return false;
        }

        xNet targetMember = (xNet)aMember1;
        xNet referenceMember = (xNet)aMember2;
        return DXP.StringUtils.SameText(targetMember.Name, referenceMember.Name);
    }

    protected override string GetObjectIdentifier(DMObject anObject)
    {
        // Any object passed in must be an ObjectClass, or the cast throws.
        return ((ObjectClass)anObject).Name;
    }
}
