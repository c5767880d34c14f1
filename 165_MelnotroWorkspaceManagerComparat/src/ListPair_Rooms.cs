/*
 * Pairs rooms from the two lists by scoring name, scope expression and layer, and reports a room
 * definition difference when a matched pair's name or scope expression differs.
 */
using System;
using DXP;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.Comparators
{
    class ListPair_Rooms : DocumentListPair
    {
        public ListPair_Rooms(Comparator_Abstract aComparator, DMObjectList aTargetList, DMObjectList aReferenceList)
            : base(aComparator, aTargetList, aReferenceList)
        { }

        override protected void Report_DifferencesForMatchedPair(MatchedPair aMatchedPair)
        {
            var targetRoom = (Room)aMatchedPair.TargetObject;
            var referenceRoom = (Room)aMatchedPair.ReferenceObject;
            // Layer is not compared here, so a pair that differs only in layer produces no
            // difference.
            if (!StringUtils.SameText(targetRoom.RoomName, referenceRoom.RoomName) ||
                !StringUtils.SameText(targetRoom.Scope1Expression, referenceRoom.Scope1Expression))
            {
                DifferenceManager.CreateDifferenceObject_RoomDefinition(
                    aMatchedPair.ReferenceObject?.ObjectIntf,
                    aMatchedPair.TargetObject?.ObjectIntf,
                    ReferenceDocument?.DocumentIntf,
                    TargetDocument?.DocumentIntf);
            }
        }

        override protected Double GetSimilarityScore(DMObject aTargetObject, DMObject aReferenceObject)
        {
            // The score adds 0.9 for the same name, 0.9 for the same scope and 0.1 for the same
            // layer, up to 1.9. For example, the same name and layer with a different scope gives
            // 1.0, so name and scope outweigh layer.
            Double result = 0;
            var targetRoom = (Room)aTargetObject;
            var referenceRoom = (Room)aReferenceObject;
            if (StringUtils.SameText(targetRoom.RoomName, referenceRoom.RoomName))
                result += 0.9;

            if (StringUtils.SameText(targetRoom.Scope1Expression, referenceRoom.Scope1Expression))
                result += 0.9;

            if (targetRoom.Layer == referenceRoom.Layer)
                result += 0.1;

            return result;
        }

    }
}
