using Melnotro;
using Melnotro.WorkspaceManager.Comparators.Helpers;
using Comparators.Interfaces;
using DXP.Interfaces.Common;
using DXP.Interfaces.PDK.Comparator;
using RT_Workspace;
using System.Collections.Generic;

namespace Melnotro.WorkspaceManager.Comparators;

#region List pair: Wiring Diagram connections
/// <summary>
/// Wiring Diagram connections (nets) comparator
/// </summary>
internal class ListPair_WiringDiagramConnections : DocumentListPair_Nets
{
    #region Construction
    public ListPair_WiringDiagramConnections(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetList, DMObjectList aReferenceList)
        : base(aDocumentComparator, aTargetList, aReferenceList)
    {
    }
    #endregion

    /// <summary>
    /// Documents are taken from the lists themselves instead of from the base class.
    /// </summary>
    public override Document TargetDocument => TargetList.Document;
    public override Document ReferenceDocument => ReferenceList.Document;

    /// <summary>
    /// Report differences
    /// </summary>
    /// <param name="aMatchedPair"></param>
    protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
    {
        Net targetNet = (Net)aMatchedPair.TargetObject;
        Net referenceNet = (Net)aMatchedPair.ReferenceObject;
        // The net name check is case-sensitive (SameStr), unlike the text comparisons used for
        // classes and modules.
        if (!DXP.StringUtils.SameStr(referenceNet.FullNetName, targetNet.FullNetName))
        {
            DifferenceManager.CreateDifferenceObject_NetName(referenceNet?.ObjectIntf, targetNet?.ObjectIntf,
                ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
        }
    }

    /// <summary>
    /// Each side uses the object's own owner document when it has one, and otherwise falls back to
    /// that side's list document.
    /// </summary>
    protected override void CreateDifferenceObject_ExtraObject(Document aOwnerDocument, DMObject aObjectInDocument1, DMObject aObjectInDocument2)
    {
        Document referenceDocument;
        if (aObjectInDocument1 != null && aObjectInDocument1.OwnerDocument != null)
            referenceDocument = aObjectInDocument1.OwnerDocument;

        else
            referenceDocument = ReferenceDocument;

        Document targetDocument;
        if (aObjectInDocument2 != null && aObjectInDocument2.OwnerDocument != null)
            targetDocument = aObjectInDocument2.OwnerDocument;

        else
            targetDocument = TargetDocument;

        DifferenceManager.CreateDifferenceObject_ExtraObject(aOwnerDocument?.DocumentIntf, referenceDocument?.DocumentIntf,
            targetDocument?.DocumentIntf, aObjectInDocument1?.ObjectIntf, aObjectInDocument2?.ObjectIntf);
    }

    /// <summary>
    /// The nets match if the SystemDesignUniqueId and Id match (because not all Wiring Diagram have the same object id)
    /// </summary>
    protected override bool ObjectsPerfectMatch(DMObject aTargetNet, DMObject aReferenceNet)
    {
        string targetId = aTargetNet?.GetStringParameterValue("SystemDesignUniqueId");
        if (string.IsNullOrEmpty(targetId))
        {
            return false;
        }

        string referenceId = aReferenceNet?.GetStringParameterValue("Id");
        return DXP.StringUtils.SameStr(targetId, referenceId);
    }

    /// <summary>
    /// Check if 2 members (pins) match by pin name and component designator.
    /// </summary>
    protected override bool MembersMatch(DMObject aMember1, DMObject aMember2)
    {
        Pin referencePin = (Pin)aMember1;
        Pin targetPin = (Pin)aMember2;

        // compare pin names
        if (!DXP.StringUtils.SameStr(referencePin.PinName, targetPin.PinName))
            return false;

        // compare component designators
        if (!DXP.StringUtils.SameStr(referencePin.PhysicalPartDesignator, targetPin.PhysicalPartDesignator))
            return false;

        return true;
    }

    /// <summary>
    /// special version of the base method
    /// MarkMatchedMembersInObjectPair
    ///   in the base method this is an identity check of 2 pins, in the override we need to take special cases into account concerning connectors
    ///   if we are unlucky we have 'Pin#', 'Pin#' net items where the hidden pins are not matched, but we have 10 harness connectors which are too many
    ///   so we need to be sure that harness connectors ('Pin#') are not matched (easiest: after matching connectors and pins directly at the list pair connectors)
    ///   then the situation pin#, pin# can not happen as without the harness connecotors there are only real pins which are to be matched
    /// </summary>
    /// <param name="checkPin"></param>
    /// <param name="net"></param>
    /// <returns></returns>
    private bool CheckPinAgainstNet(Pin checkPin, Net net)
    {
        // The lookup uses the search ids built in PreProcess. Both pins are marked Used only when
        // PinsMatch confirms the pair.
        Pin refPin = net.FindItemBySearchId(checkPin) as Pin;

        if (refPin != null)
        {
            if (PinsMatch(refPin, checkPin))
            {
                refPin.Used = true;
                checkPin.Used = true;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// All pins are reset first so that earlier marks do not block matching. The reference pass
    /// then tries only the pins that the target pass left unused.
    /// </summary>
    protected override void MarkMatchedMembersInObjectPair(DMObject aTargetObject, DMObject aReferenceObject)
    {
        Net targetNet = (Net)aTargetObject;
        Net referenceNet = (Net)aReferenceObject;

        SetStatePinsNotUsed(targetNet);
        SetStatePinsNotUsed(referenceNet);

        int itemCount = targetNet.Pins.Count;
        for (int targetIndex = 0; targetIndex < itemCount; targetIndex++)
        {
            Pin checkPin = (Pin)targetNet.Pins[targetIndex];

            if (!checkPin.Used)
            {
                CheckPinAgainstNet(checkPin, referenceNet);
            }
        }

        itemCount = referenceNet.Pins.Count;
        for (int referenceIndex = 0; referenceIndex < itemCount; referenceIndex++)
        {
            Pin checkPin = (Pin)referenceNet.Pins[referenceIndex];

            if (!checkPin.Used)
            {
                CheckPinAgainstNet(checkPin, targetNet);
            }
        }
    }

    /// <summary>
    /// Harness search ids must exist on both documents before FindItemBySearchId is used during
    /// member marking.
    /// </summary>
    public override void PreProcess()
    {
        base.PreProcess();
        TargetDocument.HarnessNetSearchIds_Create();
        ReferenceDocument.HarnessNetSearchIds_Create();
    }
} // end of Class ListPair_WiringDiagramConnections
#endregion
