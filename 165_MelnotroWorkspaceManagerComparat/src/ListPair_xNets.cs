/*
 * Compares xNets between a target and a reference document. The constructor loads the xNet
 * comparison options from the reference document's project. An xNet is identified by its name, and
 * a matched pair with differing names yields an xNet-name difference. Shared members are counted
 * by binary-searching each target net's full-name value id in the sorted ids of the reference
 * nets. Member nets match when their full net names agree.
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
/// xNets comparator
/// </summary>
internal class ListPair_xNets : DocumentListPair
{
    #region Construction
    public ListPair_xNets(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetList, DMObjectList aReferenceList)
        : base(aDocumentComparator, aTargetList, aReferenceList)
    {
        if (ReferenceDocument != null)
        {
            // Options is skipped without a reference document and set to null when that document
            // has no project.
            Options = ReferenceDocument.Project?.ProjectIntf.GetComparisonOptions(TWorkspaceObjectId.eIdxNet);
        }
    }
    #endregion

    /// <summary>
    /// Report differences
    /// </summary>
    /// <param name="aMatchedPair"></param>
    protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
    {
        xNet targetNet = (xNet)aMatchedPair.TargetObject;
        xNet referenceNet = (xNet)aMatchedPair.ReferenceObject;
        if (!DXP.StringUtils.SameText(targetNet.Name, referenceNet.Name))
        {
            DifferenceManager.CreateDifferenceObject_xNetName(referenceNet?.ObjectIntf, targetNet?.ObjectIntf,
                ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
        }
    }

    protected override int CountMatchingMembersInObjectPair(DMObject aTargetObject, DMObject aReferenceObject)
    {
        // If either xNet has no member nets, the count is 0 without building the id list.
        if ((aTargetObject.Members.Count == 0) || (aReferenceObject.Members.Count == 0))
        {
            return 0;
        }

        int matchedMemberCount = 0;

        List<int> referenceMemberNames = new List<int>();
        
        // sort the nets in the reference object by net name
        for (int i = 0; i < aReferenceObject.Members.Count; i++)
        {
            Net checkMember = (Net)aReferenceObject.Members[i];
            // FullNetName_Upper_ValueId is used here, so counting works on integer ids, while
            // MembersMatch compares the FullNetName strings.
            referenceMemberNames.Add(checkMember.FullNetName_Upper_ValueId);
        }
        
        // Sorting is required before BinarySearch. Duplicate ids on the target side are each
        // counted, so the count can exceed the number of distinct shared nets.
        referenceMemberNames.Sort();

        for (int i = 0; i < aTargetObject.Members.Count; i++)
        {
            Net checkMember = (Net)aTargetObject.Members[i];
            if (referenceMemberNames.BinarySearch(checkMember.FullNetName_Upper_ValueId) >= 0)
                matchedMemberCount++;
        }

        return matchedMemberCount;
    }

    protected override bool MembersMatch(DMObject aMember1, DMObject aMember2)
    {
        if (aMember1 == null || aMember2 == null)
        {
            // A null member never matches.
            return false;
        }

        Net targetMember = (Net)aMember1;
        Net referenceMember = (Net)aMember2;
        return DXP.StringUtils.SameText(targetMember.FullNetName, referenceMember.FullNetName);
    }

    protected override string GetObjectIdentifier(DMObject anObject)
    {
        // The identifier is the xNet's Name, and the cast throws for any other object type.
        return ((xNet)anObject).Name;
    }
}
