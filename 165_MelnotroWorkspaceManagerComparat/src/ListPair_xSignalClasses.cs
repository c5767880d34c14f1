/*
 * Compares signal classes between a target and a reference document, where each class has pin
 * pairs as members. The constructor loads the signal-class comparison options from the reference
 * document's project. Classes are identified by name, and a matched pair whose names differ gets a
 * class-name difference. The member count is found by sorting the reference pin pairs' name value
 * ids and binary-searching each target pin pair's id. Member pairs match by name.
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
///  SignalClasses comparator
/// </summary>
internal class ListPair_xSignalClasses : DocumentListPair
{
    #region Construction
    public ListPair_xSignalClasses(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetList, DMObjectList aReferenceList)
        : base(aDocumentComparator, aTargetList, aReferenceList)
    {
        if (ReferenceDocument != null)
        {
            // Options is not set without a reference document and becomes null when that document
            // has no project.
            Options = ReferenceDocument.Project?.ProjectIntf.GetComparisonOptions(TWorkspaceObjectId.eIdxSignalClass);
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
            DifferenceManager.CreateDifferenceObject_xSignalClassName(referenceObjectClass?.ObjectIntf, targetObjectClass?.ObjectIntf,
                ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
        }
    }

    protected override int CountMatchingMembersInObjectPair(DMObject aTargetObject, DMObject aReferenceObject)
    {
        // An empty member list on either side gives a count of 0 at once.
        if ((aTargetObject.Members.Count == 0) || (aReferenceObject.Members.Count == 0))
        {
            return 0;
        }

        int matchedMemberCount = 0;

        List<int> referenceMemberNames = new List<int>();
        
        // sort the nets in the reference object by net name
        for (int i = 0; i < aReferenceObject.Members.Count; i++)
        {
            // Every member is cast to PinPair, so a member of any other type throws
            // InvalidCastException.
            PinPair checkMember = (PinPair)aReferenceObject.Members[i];
            referenceMemberNames.Add(checkMember.Name_Upper_ValueId);
        }
        
        // The sort makes BinarySearch valid. Example: reference ids 9, 4 sort to 4, 9, and target
        // ids 4, 6 give a count of 1.
        referenceMemberNames.Sort();

        for (int i = 0; i < aTargetObject.Members.Count; i++)
        {
            PinPair checkMember = (PinPair)aTargetObject.Members[i];
            if (referenceMemberNames.BinarySearch(checkMember.Name_Upper_ValueId) >= 0)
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

        PinPair targetMember = (PinPair)aMember1;
        PinPair referenceMember = (PinPair)aMember2;
        return DXP.StringUtils.SameText(targetMember.Name, referenceMember.Name);
    }

    protected override string GetObjectIdentifier(DMObject anObject)
    {
        // The identifier is the class Name, and the cast requires an ObjectClass.
        return ((ObjectClass)anObject).Name;
    }
}
