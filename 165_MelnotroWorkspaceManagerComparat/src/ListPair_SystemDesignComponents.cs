/*
 * Compares two lists of components, where at least one side may come from a System Design
 * document, and reports each difference through DifferenceManager. Two components are paired when
 * the "SourceId" parameter on one side equals the unique ID on the other. Each paired component is
 * checked for designator and comment changes, and then its pins are paired by sorting and greedy
 * matching. Unpaired pins become extra-member differences. Paired pins are checked for changed IDs
 * and for external-net changes, which are sorted into pin swaps, single-pin net changes and
 * renamed nets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.WorkspaceManager.Core;
using static DXP.Utils;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators;

internal class ListPair_SystemDesignComponents : DocumentListPair
{
    /// <summary>
    /// Containers the target and reference components came from. PinComparer reads their owner
    /// documents, and CreateDifferenceObject_ExtraObject uses them as the default parents of an
    /// extra object.
    /// </summary>
    private readonly DMObject targetComponentSource;
    private readonly DMObject referenceComponentSource;

    /// <summary>
    /// The component lists go to the base DocumentListPair; only the two source containers are kept
    /// here.
    /// </summary>
    public ListPair_SystemDesignComponents(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetComponentList, DMObjectList aReferenceComponentList, DMObject aTargetComponentSource, DMObject aReferenceComponentSource) : 
        base(aDocumentComparator, aTargetComponentList, aReferenceComponentList)
    {
        targetComponentSource = aTargetComponentSource;
        referenceComponentSource = aReferenceComponentSource;
    }

    #region Matching report helpers
    // Reports the differences of fully matched object pairs.
    protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
    {
        // Both casts assume every object in the lists is a Component.
        Component tTargetComponent = (Component)aMatchedPair.TargetObject;
        Component tReferenceComponent = (Component)aMatchedPair.ReferenceObject;

        // Each DifferenceManager call receives the reference object and document before the target
        // ones.
        if (!DXP.StringUtils.SameStr(tTargetComponent.PhysicalDesignator, tReferenceComponent.PhysicalDesignator))
            DifferenceManager.CreateDifferenceObject_ComponentDesignator(tReferenceComponent?.ObjectIntf, tTargetComponent?.ObjectIntf, tReferenceComponent.OwnerDocument?.DocumentIntf, tTargetComponent.OwnerDocument?.DocumentIntf);

        if (!DXP.StringUtils.SameStr(tTargetComponent.Comment, tReferenceComponent.Comment))
            DifferenceManager.CreateDifferenceObject_ComponentComment(tReferenceComponent?.ObjectIntf, tTargetComponent?.ObjectIntf, tReferenceComponent.OwnerDocument?.DocumentIntf, tTargetComponent.OwnerDocument?.DocumentIntf);

        // Pins are compared for every matched pair, even when the designator or comment already
        // differed.
        Report_PinDifferencesForMatchedComponentPair(aMatchedPair);
    }

    /// <summary>
    /// Pairs the pins of two matched components, reports pins found on only one side, then passes
    /// the pairs on for ID and net checks.
    /// </summary>
    private void Report_PinDifferencesForMatchedComponentPair(MatchedPair aMatchedPair)
    {
        void SetStateNotUsed(List<Pin> aList)
        {
            foreach (Pin pin in aList)
            {
                pin.Used = false;
            }
        }

        // Greedy pairing: each target pin takes the first unused reference pin that compares
        // equal, and the Used flags keep every pin in at most one pair. Example: target IDs [1, 2]
        // and reference IDs [2, 2] give one pair (2, 2), and the second reference 2 stays unused.
        void MarkMatchedPins(List<Pin> aTargetPins, List<Pin> aReferencePins, List<PinPair> aPairs, IComparer<Pin> aComparer)
        {
            foreach (Pin tTargetPin in aTargetPins)
            {
                foreach (Pin tReferencePin in aReferencePins)
                {
                    if (tTargetPin.Used == false && tReferencePin.Used == false)
                    {
                        if (aComparer.Compare(tTargetPin, tReferencePin) == 0)
                        {
                            tTargetPin.Used = true;
                            tReferencePin.Used = true;
                            aPairs.Add(new PinPair(tTargetPin, tReferencePin));
                        }
                    }
                }
            }
        }

        Component aTargetComponent = (Component)aMatchedPair.TargetObject;
        Component aReferenceComponent = (Component)aMatchedPair.ReferenceObject;

        List<Pin> tTargetPins = new();
        List<Pin> tReferencePins = new();
        List<PinPair> tMatchingPinPairs = new();

        // Capacity is set to the exact pin counts before the lists are filled.
        tTargetPins.Capacity = aTargetComponent.Pins.Count;
        tReferencePins.Capacity = aReferenceComponent.Pins.Count;

        {
            int tCount = aTargetComponent.Pins.Count;

            for (int i = 0; i < tCount; i++)
                tTargetPins.Add((Pin)aTargetComponent.Pins[i]);
        }

        {
            int tCount = aReferenceComponent.Pins.Count;

            for (int i = 0; i < tCount; i++)
                tReferencePins.Add((Pin)aReferenceComponent.Pins[i]);
        }

        // Used is state on the Pin objects themselves, and MarkMatchedPins treats true as already
        // paired. A value left over from an earlier comparison would keep a pin out of matching.
        SetStateNotUsed(tTargetPins);
        SetStateNotUsed(tReferencePins);


        PinComparer tPinComparer = new(this);

        // Matching checks every combination, so sorting does not decide whether pins pair. It sets
        // the order of the pairs and of the extras, and which pins pair when several share an ID.
        tTargetPins.Sort(tPinComparer);
        tReferencePins.Sort(tPinComparer);

        MarkMatchedPins(tTargetPins, tReferencePins, tMatchingPinPairs, tPinComparer);

        // An unpaired reference pin is reported in the reference slot with a null target; the loop
        // below does the opposite for target pins.
        foreach (Pin p in tReferencePins)
        {
            if (!p.Used)
            {
                DifferenceManager.CreateDifferenceObject_ExtraMember(p.OwnerDocument?.DocumentIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf,
                    p?.ObjectIntf, null, aMatchedPair.ReferenceObject?.ObjectIntf, aMatchedPair.TargetObject?.ObjectIntf);
            }
        }

        foreach (Pin p in tTargetPins)
        {
            if (!p.Used)
            {
                DifferenceManager.CreateDifferenceObject_ExtraMember(p.OwnerDocument?.DocumentIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf,
                    null, p?.ObjectIntf, aMatchedPair.ReferenceObject?.ObjectIntf, aMatchedPair.TargetObject?.ObjectIntf);
            }
        }

        // Only pins that got a partner reach the ID and net checks.
        Report_DifferencesForMatchedPinPairs(tMatchingPinPairs);
    }

    /// <summary>
    /// Runs three checks on paired pins. It reports changed pin IDs, collects external-net
    /// differences, and then sorts those differences into swaps, single-pin changes and renames,
    /// each reported separately.
    /// </summary>
    private void Report_DifferencesForMatchedPinPairs(List<PinPair> aPinPairs)
    {
        void ReportPinDifferences(List<PinPair> aPinPairs)
        {
            foreach (PinPair pair in aPinPairs)
            {
                Pin refPin = pair.ReferencePin;
                Pin tgtPin = pair.TargetPin;

                // An ID change is reported apart from the net checks, so one pair can produce both
                // an ID difference and a net difference.
                if (refPin.DM_Id_ValueId != tgtPin.DM_Id_ValueId)
                {
                    DifferenceManager.CreateDifferenceObject_SystemDesignPin(refPin?.ObjectIntf, tgtPin?.ObjectIntf,
                        refPin.OwnerDocument?.DocumentIntf, tgtPin.OwnerDocument?.DocumentIntf);
                }
            }
        }

        void GetNetDifferences(List<PinPair> aPinPairs, List<NetDifference> aNetNameDifferences)
        {
            foreach (PinPair pair in aPinPairs)
            {
                // A pair is examined only if at least one pin is in an external net. It counts as
                // different when the net names differ, or when only one side is external even
                // though the names match.
                bool tgtInExternalNet = SystemDesignUtils.IsPinInExternalNet(pair.TargetPin.PinIntf);
                bool refInExternalNet = SystemDesignUtils.IsPinInExternalNet(pair.ReferencePin.PinIntf);

                if (tgtInExternalNet || refInExternalNet)
                {
                    string targetNetName = SystemDesignUtils.GetSdPinExternalNetName(pair.TargetPin.PinIntf);
                    string refNetName = SystemDesignUtils.GetSdPinExternalNetName(pair.ReferencePin.PinIntf);

                    if (!DXP.StringUtils.SameStr(targetNetName, refNetName) || tgtInExternalNet != refInExternalNet)
                    {
                        NetDifference diff = new NetDifference(pair, targetNetName, refNetName, tgtInExternalNet, refInExternalNet);
                        aNetNameDifferences.Add(diff);
                    }
                }
            }
        }

        // Takes items from the end of the list until it is empty. The last item is checked against
        // every earlier item for crossed net names; a match pairs the two as a swap, and no match
        // classifies the last item alone. Example: [A(tgt N1, ref N2), B(tgt N2, ref N1)] becomes
        // one swap {B, A}.
        void SplitNetDifferencesByKinds(List<NetDifference> aNetDifferences, List<NetDifference> aRenamedNets, List<NetDifference> aSinglePinExternalNetChanges,
            List<NetDifference[]> aSwappedPins)
        {
            while (aNetDifferences.Count > 0)
            {
                int lastIndex = aNetDifferences.Count - 1;
                NetDifference last = aNetDifferences[lastIndex];

                for (int i = lastIndex - 1; i >= 0; i--)
                {
                    NetDifference current = aNetDifferences[i];

                    // Crossed means that one item's reference name is the other's target name, and
                    // the other way round.
                    if (DXP.StringUtils.SameStr(last.ReferenceNetName, current.TargetNetName) && DXP.StringUtils.SameStr(last.TargetNetName, current.ReferenceNetName))
                    {
                        NetDifference[] swappedNetNameDifferences = { last, current };
                        aSwappedPins.Add(swappedNetNameDifferences);

                        // lastIndex is removed first because i is always smaller, so index i still
                        // points at the same item afterwards.
                        aNetDifferences.RemoveAt(lastIndex);
                        aNetDifferences.RemoveAt(i);

                        break;
                    }
                    else if (i == 0)
                    {
                        // A difference in the external flag marks a pin that joined or left an
                        // external net; otherwise the net was renamed.
                        if (last.TargetInExternalNet != last.ReferenceInExternalNet)
                            aSinglePinExternalNetChanges.Add(last);
                        else
                            aRenamedNets.Add(last);

                        aNetDifferences.RemoveAt(lastIndex);
                    }
                }

                // When a single item remains, the for loop cannot run because it starts at -1.
                // This branch classifies that item and empties the list, which lets the while loop
                // end.
                if (aNetDifferences.Count == 1)
                {
                    last = aNetDifferences[0];

                    if (last.TargetInExternalNet != last.ReferenceInExternalNet)
                        aSinglePinExternalNetChanges.Add(last);
                    else
                        aRenamedNets.Add(last);

                    aNetDifferences.Clear();
                }
            }
        }

        void ReportPinSwaps(List<NetDifference[]> aSwappedPins)
        {
            foreach (NetDifference[] diffs in aSwappedPins)
            {
                // A swap is reported with the two target pins only.
                Pin tPin1 = diffs[0].PinPair.TargetPin;
                Pin tPin2 = diffs[1].PinPair.TargetPin;

                DifferenceManager.CreateDifferenceObject_SystemDesignPinSwap(tPin1?.ObjectIntf, tPin2?.ObjectIntf, tPin1.OwnerDocument?.DocumentIntf, tPin2.OwnerDocument?.DocumentIntf);
            }
        }

        void ReportSinglePinExternalNetChanges(List<NetDifference> aSinglePinExternalNetChanges)
        {
            foreach (NetDifference diff in aSinglePinExternalNetChanges)
            {
                Pin refPin = diff.PinPair.ReferencePin;
                Pin tgtPin = diff.PinPair.TargetPin;

                DifferenceManager.CreateDifferenceObject_ExtraSystemDesignPinInNet(refPin?.ObjectIntf, tgtPin?.ObjectIntf, refPin.OwnerDocument?.DocumentIntf, tgtPin.OwnerDocument?.DocumentIntf);
            }
        }

        void ReportRenamedNets(List<NetDifference> aRenamedNets)
        {
            foreach (NetDifference diff in aRenamedNets)
            {
                Pin refPin = diff.PinPair.ReferencePin;
                Pin tgtPin = diff.PinPair.TargetPin;

                DifferenceManager.CreateDifferenceObject_SystemDesignPinNetName(refPin?.ObjectIntf, tgtPin?.ObjectIntf, refPin.OwnerDocument?.DocumentIntf, tgtPin.OwnerDocument?.DocumentIntf);
            }
        }

        List<NetDifference> tNetDifferences = new();
        List<NetDifference> tRenamedNets = new();
        List<NetDifference> tSinglePinExternalNetChanges = new();
        List<NetDifference[]> tSwappedPins = new();

        // The ID differences are reported before the net differences; net reports follow the order
        // swaps, single-pin changes, renames.
        ReportPinDifferences(aPinPairs);
        GetNetDifferences(aPinPairs, tNetDifferences);
        SplitNetDifferencesByKinds(tNetDifferences, tRenamedNets, tSinglePinExternalNetChanges, tSwappedPins);

        ReportPinSwaps(tSwappedPins);
        ReportSinglePinExternalNetChanges(tSinglePinExternalNetChanges);
        ReportRenamedNets(tRenamedNets);
    }
    #endregion


    /// <summary>
    /// Matches components by ID across a System Design document and another document. The System
    /// Design side supplies its "SourceId" parameter and the other side its UniqueId.
    /// </summary>
    protected override bool ObjectsPerfectMatch(DMObject aTargetObject, DMObject aReferenceObject)
    {
        Component tTargetComponent = (Component)aTargetObject;
        Component tReferenceComponent = (Component)aReferenceObject;

        string tTargetID;
        string tReferenceID;

        // When both owners are System Design documents, a reference ID ending in the four
        // characters "\$$$" is cut short. Example: "ABC\$$$" becomes "ABC" before it is compared.
        if (tTargetComponent.OwnerDocument.ObjectKind == TWorkspaceObjectId.eIdDocumentSystemDesign && tReferenceComponent.OwnerDocument.ObjectKind == TWorkspaceObjectId.eIdDocumentSystemDesign)
        {
            tTargetID = tTargetComponent.GetStringParameterValue("SourceId");
            tReferenceID = tReferenceComponent.UniqueId;

            // Remove the appended symbol element type ("$$$") if present
            if (tReferenceID.EndsWith("\\$$$"))
                tReferenceID = tReferenceID[..^4];
        }
        else if (tTargetComponent.OwnerDocument.ObjectKind == TWorkspaceObjectId.eIdDocumentSystemDesign)
        {
            tTargetID = tTargetComponent.GetStringParameterValue("SourceId");
            tReferenceID = tReferenceComponent.UniqueId;
        }
        else if (tReferenceComponent.OwnerDocument.ObjectKind == TWorkspaceObjectId.eIdDocumentSystemDesign)
        {
            tTargetID = tTargetComponent.UniqueId;
            tReferenceID = tReferenceComponent.GetStringParameterValue("SourceId");
        }
        else
        {
            // When neither owner is a System Design document, both IDs are empty and the check
            // below returns false.
            tTargetID = string.Empty;
            tReferenceID = string.Empty;
        }

        // An empty or null ID on either side never matches, even if both are empty.
        return !string.IsNullOrEmpty(tTargetID) && !string.IsNullOrEmpty(tReferenceID) && DXP.StringUtils.SameStr(tTargetID, tReferenceID);
    }

    /// <summary>
    /// No partial matching is done; components pair only through ObjectsPerfectMatch.
    /// </summary>
    protected override void Find_PartialMatches()
    {
        // No implementation so far.
    }

    #region Report helpers
    /// <summary>
    /// Reports a component found on one side only. It works out the two documents and the two
    /// parents, and looks across from a System Design module to a project where needed.
    /// </summary>
    protected override void CreateDifferenceObject_ExtraObject(Document aOwnerDocument, DMObject aObjectInDocument1, DMObject aObjectInDocument2)
    {
        // Each document is the object's owner when it has one; otherwise it falls back to the
        // list's reference or target document.
        Document document1;
        if ((aObjectInDocument1 != null) && (aObjectInDocument1.OwnerDocument != null))
            document1 = aObjectInDocument1.OwnerDocument;
        else
            document1 = ReferenceDocument;

        Document document2;
        if ((aObjectInDocument2 != null) && (aObjectInDocument2.OwnerDocument != null))
            document2 = aObjectInDocument2.OwnerDocument;
        else
            document2 = TargetDocument;
        // helper functions, too specific to be generic
        Document FindDocumentInProject(Project aProject, Component aComponent)
        {
            if (aComponent == null)
                return null;

            // The component's "ParentSourceId" is compared with SameText against each logical
            // document's DocumentID; the first document that matches is returned.
            string tUniqueId = aComponent.GetStringParameterValue("ParentSourceId");
            if (string.IsNullOrEmpty(tUniqueId))
                return null;

            // A null project gives a count of zero, so the loop is skipped and null is returned.
            int tCount = aProject?.ProjectIntf.DM_LogicalDocumentCount() ?? 0;
            for (int i = 0; i < tCount; i++)
            {
                Document tDocument = WrapperFactory.Instance.ConnectiveToDocument(aProject?.ProjectIntf.DM_LogicalDocuments(i));
                if (DXP.StringUtils.SameText(tDocument.DocumentID, tUniqueId))
                    return tDocument;
            }

            return null;
        }

        // The parents start as the source containers and may be replaced by a more specific module
        // below.
        DMObject parent1 = referenceComponentSource;
        DMObject parent2 = targetComponentSource;

        // Reference side is a System Design module and target side a project. A missing target
        // document is looked up from the reference component. If the document is a System Design
        // or schematic document, the target parent may become the module matching the target
        // component.
        if (parent1 is SystemDesignModule) //i.e. reference list originate from a SDM
        {
            Project lot2Source = parent2 as Project;

            if (lot2Source != null)
            {
                // This cast assumes aObjectInDocument1 is a Component or null.
                if (document2 == null)
                    document2 = FindDocumentInProject(lot2Source, (Component)aObjectInDocument1);

                if (document2 != null)
                {
                    if (document2.ObjectKind == TWorkspaceObjectId.eIdDocumentSystemDesign || document2.ObjectKind == TWorkspaceObjectId.eIdDocumentSCH)
                    {
                        LocateComponentInModuleParent(document2, (Component)aObjectInDocument2, ref parent2);
                    }
                }
            }
        }

        // Mirror of the branch above, with reference and target swapped.
        if (parent2 is SystemDesignModule) //i.e. target list originate from a SDM
        {
            Project lot1Source = parent1 as Project;

            if (lot1Source != null)
            {
                if (document1 == null)
                    document1 = FindDocumentInProject(lot1Source, (Component)aObjectInDocument2);

                if (document1 != null)
                {
                    if (document1.ObjectKind == TWorkspaceObjectId.eIdDocumentSystemDesign || document1.ObjectKind == TWorkspaceObjectId.eIdDocumentSCH)
                    {
                        LocateComponentInModuleParent(document1, (Component)aObjectInDocument1, ref parent1);
                    }
                }
            }
        }

        // Nothing is reported when the target-side document could not be resolved.
        if (document2 != null)
        {
            // Report 'Extra Member' difference if we know everything about first and second documents
            DifferenceManager.CreateDifferenceObject_ExtraMember(aOwnerDocument?.DocumentIntf, document1?.DocumentIntf, document2?.DocumentIntf,
                aObjectInDocument1?.ObjectIntf, aObjectInDocument2?.ObjectIntf, parent1?.ObjectIntf, parent2?.ObjectIntf);
        }
    }

    /// <summary>
    /// Both documents come straight from the lists that were compared.
    /// </summary>
    public override Document TargetDocument
    {
        get { return TargetList.Document; }
    }

    public override Document ReferenceDocument
    {
        get { return ReferenceList.Document; }
    }
    #endregion

    // helper functions, too specific to be generic

    internal static void LocateComponentInModuleParent(Document aDocument, Component aComponent, ref DMObject aParent)
    {
        // A null component leaves aParent unchanged.
        if (aComponent == null)
            return;

        // The first module whose UniqueId starts with the component's UniqueId becomes the parent.
        // If none matches, aParent is left unchanged.
        for (int i = 0; i < aDocument.SystemDesignModules.Count; i++)
        {
            var tCurrentModule = (SystemDesignModule)aDocument.SystemDesignModules[i];
            if (tCurrentModule.UniqueId.StartsWith(aComponent.UniqueId))
            {
                aParent = tCurrentModule;
                return;
            }
        }
    }

    /// <summary>
    /// One target pin paired with one reference pin by MarkMatchedPins.
    /// </summary>
    private struct PinPair
    {
        public Pin TargetPin;
        public Pin ReferencePin;

        public PinPair(Pin aTargetPin, Pin aReferencePin)
        {
            TargetPin = aTargetPin;
            ReferencePin = aReferencePin;
        }
    }    

    /// <summary>
    /// Orders pins by a key that both sides share, so that pins from different documents can
    /// compare equal.
    /// </summary>
    private class PinComparer : Comparer<Pin>
    {
        private Document targetdocument;
        private Document referencedocument;
        public PinComparer(ListPair_SystemDesignComponents aListPair)
        {
            targetdocument = aListPair.targetComponentSource.OwnerDocument;
            referencedocument = aListPair.referenceComponentSource.OwnerDocument;
        }
        public override int Compare(Pin aPin1, Pin aPin2)
        {
            string GetPinId(Pin aPin)
            {
                // Pins owned by either source container's document use their "SourceId" parameter
                // as the key; other pins use UniqueIdName. Keys are compared by
                // DXP.Utils.AlphaNumericComparator.
                if (aPin.OwnerDocument == targetdocument || aPin.OwnerDocument == referencedocument) // these pins belongs to a component in a schematic
                    return aPin?.GetStringParameterValue("SourceId"); // we use the uniqueId of the source pin to sort correctly
                else
                    return aPin.UniqueIdName;
            }
            string id1 = GetPinId(aPin1);
            string id2 = GetPinId(aPin2);

            return DXP.Utils.AlphaNumericComparator.Compare(id1, id2);
        }
    }

    /// <summary>
    /// External-net state of one pin pair: the net name and the external-net flag for each side.
    /// </summary>
    private struct NetDifference
    {
        public PinPair PinPair;
        public string TargetNetName;
        public string ReferenceNetName;
        public bool TargetInExternalNet;
        public bool ReferenceInExternalNet;

        public NetDifference(PinPair aPinPair, string aTargetNetName, string aReferenceNetName, bool aTargetInExternalNet, bool aReferenceInExternalNet)
        {
            PinPair = aPinPair;
            TargetNetName = aTargetNetName;
            ReferenceNetName = aReferenceNetName;
            TargetInExternalNet = aTargetInExternalNet;
            ReferenceInExternalNet = aReferenceInExternalNet;
        }
    }
}
