/*
 * Compares nets between a target and a reference document, reports name and colour differences on
 * matched pairs, and decides whether two nets hold the same pins. Pin-level checks use each pin's
 * Used flag as shared scratch state. The flag is reset on both nets, then every unused target pin
 * is looked up in the reference net and every still-unused reference pin in the target net, and
 * both pins are marked when they match. Nets left unpaired are then paired by name lookup at a low
 * weight. PreProcess builds net search lists on both documents before any matching runs.
 */
using rt_basic;
using DXP;
using RT_Workspace;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Comparators
{
    internal class ListPair_Nets : DocumentListPair_Nets
    {
        /// <summary>
        /// Options come from the reference project's comparison options for nets. If
        /// ReferenceDocument is null, Options keeps what the base set. If only Project is null, the
        /// null-conditional makes Options null.
        /// </summary>
        public ListPair_Nets(DocumentComparator_Abstract aDocumentComparator, DMObjectList aTargetList, DMObjectList aReferenceList) : base(aDocumentComparator, aTargetList, aReferenceList)
        {
            if (ReferenceDocument != null)
            {
                Options = ReferenceDocument.Project?.ProjectIntf.GetComparisonOptions(TWorkspaceObjectId.eIdNet);
            }
        }
        
        /// <summary>
        /// Each check reports on its own, so one pair can produce both a name difference and a
        /// colour difference. A pair that differs in neither produces nothing.
        /// </summary>
        protected override void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
        {
            Net targetNet = (Net)aMatchedPair.TargetObject;
            Net referenceNet = (Net)aMatchedPair.ReferenceObject;

            if (targetNet.FullNetName_Upper_ValueId != referenceNet.FullNetName_Upper_ValueId)
            {
                // The difference manager takes the reference side before the target side, which is
                // the opposite of the order of the local variables.
                DifferenceManager.CreateDifferenceObject_NetName(referenceNet?.ObjectIntf, targetNet?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
            }

            if (targetNet.NetColor != referenceNet.NetColor)
            {
                DifferenceManager.CreateDifferenceObject_NetColor(referenceNet?.ObjectIntf, targetNet?.ObjectIntf, ReferenceDocument?.DocumentIntf, TargetDocument?.DocumentIntf);
            }
        }

        /// <summary>
        /// Marks the pins on both nets that have a counterpart, without stopping at the first miss.
        /// Only the Used flags change. foundPin is scratch that each lookup overwrites.
        /// </summary>
        protected override void MarkMatchedMembersInObjectPair(DMObject aTargetObject, DMObject aReferenceObject)
        {
            Pin foundPin = null;
            Net targetNet = (Net)aTargetObject;
            Net referenceNet = (Net)aReferenceObject;
            
            // The flags persist from earlier checks of other pairs, such as ObjectsPerfectMatch.
            // Without this reset, pins marked then would be skipped here and never matched.
            SetStatePinsNotUsed(targetNet);
            SetStatePinsNotUsed(referenceNet);

            
            int count = targetNet.Pins.Count;
            for (int index = 0; index < count; index++)
            {
                Pin checkPin = (Pin)targetNet.Pins[index];

                if (!checkPin.Used)
                {
                    CheckPinAgainstNet(checkPin, referenceNet, ref foundPin);
                }
            }

            
            // Reference pins already marked by the first pass are skipped. The rest are looked up
            // in the target net, which catches pins the first pass did not reach from the target
            // side.
            count = referenceNet.Pins.Count;
            for (int index = 0; index < count; index++)
            {
                Pin checkPin = (Pin)referenceNet.Pins[index];
                
                if (!checkPin.Used)
                {
                    CheckPinAgainstNet(checkPin, targetNet, ref foundPin);
                }
            }
        }

        /// <summary>
        /// A missing member on either side never matches.
        /// </summary>
        protected override bool MembersMatch(DMObject aMember1, DMObject aMember2)
        {
            if (aMember1 == null || aMember2 == null)
            {
                return false;
            }

            return PinsMatch((Pin)aMember1, (Pin)aMember2);
        }

        
        /// <summary>
        /// Fallback pairing by full name for nets the earlier stages left unpaired, weighted 1.0 /
        /// 4 = 0.25. The target pass runs first. Find_UnMatchedReferenceObjects is called only
        /// after it, and Used is set on both nets, so a net paired in the first pass is not paired
        /// again in the second.
        /// </summary>
        protected override void Find_PartialMatchesByName()
        {
            Find_UnMatchedTargetObjects();
            int mCount = UnMatchedObjects_Target.Count;
            for (int mIndex = 0; mIndex < mCount; mIndex++)
            {
                Net targetNet = (Net)UnMatchedObjects_Target[mIndex];
                
                Net referenceNet = ReferenceDocument.FastFindNetByName(targetNet);
                // A name hit is rejected if that net is already paired or is not valid for
                // comparison.
                if (referenceNet != null && !referenceNet.Used && referenceNet.IsValidForComparison)
                {
                    MatchedPairs.Add(new MatchedPair(referenceNet, targetNet, 1.0 / 4));
                    targetNet.Used = true;
                    referenceNet.Used = true;
                }
            }


            Find_UnMatchedReferenceObjects();
            int rCount = UnMatchedObjects_Reference.Count;
            for (int rIndex = 0; rIndex < rCount; rIndex++)
            {
                Net referenceNet = (Net)UnMatchedObjects_Reference[rIndex];
                
                Net targetNet = TargetDocument.FastFindNetByName(referenceNet);
                if (targetNet != null && !targetNet.Used && targetNet.IsValidForComparison)
                {
                    MatchedPairs.Add(new MatchedPair(referenceNet, targetNet, 1.0 / 4));
                    targetNet.Used = true;
                    referenceNet.Used = true;
                }
            }

        }   

        /// <summary>
        /// Runs the same two passes as MarkMatchedMembersInObjectPair but returns false at the
        /// first pin with no matching counterpart. On that early exit some Used flags stay set.
        /// Example: target pins A and B, reference pins A, B and C. The first pass marks A and B.
        /// In the second pass C is not found in the target net, so the result is false.
        /// </summary>
        protected override bool ObjectsPerfectMatch(DMObject aTargetNet, DMObject aReferenceNet)
        {
            Pin foundPin = null;
            Net targetNet = (Net)aTargetNet;
            Net referenceNet = (Net)aReferenceNet;
            
            SetStatePinsNotUsed(targetNet);
            SetStatePinsNotUsed(referenceNet);

            int count = targetNet.Pins.Count;
            for (int index = 0; index < count; index++)
            {
                Pin checkPin = (Pin)targetNet.Pins[index];

                if (!checkPin.Used && !CheckPinAgainstNet(checkPin, referenceNet, ref foundPin))
                {
                    return false;
                }
            }


            count = referenceNet.Pins.Count;
            for (int index = 0; index < count; index++)
            {
                Pin checkPin = (Pin)referenceNet.Pins[index];
                
                if (!checkPin.Used && !CheckPinAgainstNet(checkPin, targetNet, ref foundPin))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// base.PreProcess runs first. The search lists are then built on both documents before
        /// matching begins.
        /// </summary>
        public override void PreProcess()
        {
            base.PreProcess();
            TargetDocument.NetSearchList_Create(true);
            ReferenceDocument.NetSearchList_Create(true);
        }
        
        /// <summary>
        /// The full net name identifies a net.
        /// </summary>
        protected override string GetObjectIdentifier(DMObject anObject)
        { return ((Net)anObject).FullNetName; }

        /// <summary>
        /// Looks checkPin up in net by search id, then confirms it with PinsMatch. Both pins are
        /// marked Used only when both steps succeed. foundPin is overwritten on every call, with
        /// null when the lookup finds nothing.
        /// </summary>
        private bool CheckPinAgainstNet(Pin checkPin, Net net, ref Pin foundPin)
        {
            foundPin = net.FindItemBySearchId(checkPin);
            if (foundPin != null && PinsMatch(foundPin, checkPin))
            {
                foundPin.Used = true;
                checkPin.Used = true;
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Forwards unchanged to the base implementation.
        /// </summary>
        protected override void CreateDifferenceObject_ExtraObject(Document aOwnerDocument, DMObject aObjectInDocument1, DMObject aObjectInDocument2)
        {
           base.CreateDifferenceObject_ExtraObject(aOwnerDocument, aObjectInDocument1, aObjectInDocument2); 
        }
    }

    
}
