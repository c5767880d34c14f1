/*
 * Turns an ordered sequence of net items into transmission-line elements appended to a caller's
 * list, in three stages. First, consecutive items of one type form a run, and each track run is
 * oriented end to end toward the item that follows it. Second, each track run is split by width.
 * Third, each via run becomes one via element, and each other run becomes a pad element built from
 * its first item. GroupNetItems is lazy, so orientation happens while TransmissionLineGrouping
 * enumerates it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DXP;
using SIAnalyzer.Contracts;
using SIAnalyzer.Contracts.DataModel.Enums;
using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;
using SIAnalyzer.DataModel.Spatial;

namespace SIAnalyzer.DataModel.Objects
{
    internal static class TransmissionLineGrouper
    {
        // Input must be ordered by NetName then ItemType
        private static IEnumerable<(NetItemType itemType, List<INetItemDataModel> netItems)> GroupNetItems(
            IEnumerable<INetItemDataModel> netItemsTransmissionLine)
        {
            // Placeholder only; the first item's type overwrites it.
            var currItemType = NetItemType.NetLineItem;
            List<INetItemDataModel> currGroupItems = null;
            foreach (var netItem in netItemsTransmissionLine)
            {
                if (currGroupItems == null)
                {
                    currItemType = netItem.ItemType;
                    currGroupItems = new List<INetItemDataModel>();
                }

                // A change of type closes the current run. A track run is oriented only when a
                // following item closes it, because that item is the target its last segment must
                // point to.
                if (currItemType != netItem.ItemType)
                {
                    if (currItemType == NetItemType.NetLineItem)
                    {
                        GetOrientationForLineItems(currGroupItems, netItem);
                    }

                    yield return (currItemType, currGroupItems);

                    currItemType = netItem.ItemType;
                    currGroupItems = new List<INetItemDataModel>();
                }

                currGroupItems.Add(netItem);
            }

            // Empty input leaves currGroupItems null and yields nothing.
            if (currGroupItems != null)
            {
                if (currItemType == NetItemType.NetLineItem)
                {
                    // Last line item can be ignored, because it is assumed controlled
                    yield break;
                }

                yield return (currItemType, currGroupItems);
            }
        }

        // The line items must be in order, but the direction for each line is not (i.e. X0,Y0 could be X1,Y1 ----> X2,Y2)
        // This algorithm orders the line items and determines the correct direction
        private static void GetOrientationForLineItems(List<INetItemDataModel> currGroupItems,
            INetItemDataModel targetNetItem)
        {
            // Walks backwards from the segment next to the target, so each earlier segment is
            // oriented toward the original segment that follows it.
            for (var i = currGroupItems.Count - 1; i > -1; i--)
            {
                var netLineItem = (INetLineItemDataModel)currGroupItems[i];
                // Need to check both because of the following scenarios (0: Target, LineA, LineB, LineC, 4:Target):
                // 0------LineA---A-----LineB-----B----LineC----4: Reversed: Use X1 depends on LineB & Line C
                // 0-----LineC----B-----LineB-----A----LineA----4: Not Reversed Use X depends on LineA & LineB
                GetOrientationTowardTarget(netLineItem, targetNetItem, out var isReversed);

                // Replaces the entry in place, so the list yielded afterwards holds oriented
                // proxies rather than the original items.
                currGroupItems[i] = new NetLineItemDataModelOrientedProxy(netLineItem, isReversed);
                targetNetItem = netLineItem;
            }
        }

        /// <summary>
        /// isReversed is true when the line's first point (X,Y) is strictly closer to the target
        /// than its second point (X1,Y1); ties give false. For a line target the distance is to the
        /// closest point on that segment, and for any other target to its X,Y. Example: segment
        /// (0,0)-(10,0) with a pad at (12,0) gives 144 versus 4, so it is not reversed; with the
        /// pad at (-2,0) it gives 4 versus 144, so it is reversed.
        /// </summary>
        private static void GetOrientationTowardTarget(INetLineItemDataModel lineItem, INetItemDataModel targetItem, out bool isReversed)
        {
            var lineItemPt0 = new Vector(lineItem.X, lineItem.Y);
            var lineItemPt1 = new Vector(lineItem.X1, lineItem.Y1);
            if (targetItem is INetLineItemDataModel targetLineItem)
            {
                var targetLinePt0 = new Vector(targetLineItem.X, targetLineItem.Y);
                var targetLinePt1 = new Vector(targetLineItem.X1, targetLineItem.Y1);
                var pt00Projection = lineItemPt0 - SpatialSearchHelper.GetClosestPointOnLineSegment(lineItemPt0, targetLinePt0, targetLinePt1, out _);
                var pt00Dist2 = pt00Projection.LengthSquared;
                var pt01Projection = lineItemPt1 - SpatialSearchHelper.GetClosestPointOnLineSegment(lineItemPt1, targetLinePt0, targetLinePt1, out _);
                var pt01Dist2 = pt01Projection.LengthSquared;
                isReversed = pt00Dist2 < pt01Dist2;
                return;
            }

            var pad1 = new Vector(targetItem.X, targetItem.Y);
            var pt0ToPad = lineItemPt0 - pad1;
            var pt0Dist2 = pt0ToPad.LengthSquared;
            var pt1ToPad = lineItemPt1 - pad1;
            var pt1Dist2 = pt1ToPad.LengthSquared;
            isReversed = pt0Dist2 < pt1Dist2;
        }

        public static void TransmissionLineGrouping(IEnumerable<INetItemDataModel> netItemsTransmissionLine,
            List<ITransmissionLineElement> transmissionLineElements)
        {
            foreach (var group in GroupNetItems(netItemsTransmissionLine))
            {
                if (group.itemType == NetItemType.NetLineItem)
                {
                    // Same width tracks are grouped under one transmission line element
                    foreach (var tracksByWidth in group.netItems.Cast<INetLineItemDataModel>()
                                 .GroupBy(i => i.Width))
                    {
                        transmissionLineElements.Add(new TrackTransmissionLineElement(tracksByWidth.Cast<INetItemDataModel>().ToArray()));
                    }
                }
                else if (group.itemType == NetItemType.NetViaItem)
                {
                    transmissionLineElements.Add(new TransmissionLineViaElement(group.netItems.ToArray()));
                }
                else
                {
                    // Only the first pad of a run becomes an element. Extra pads raise one
                    // workspace error naming the first pad, and processing continues.
                    if (group.netItems.Count > 1)
                    {
                        Utils.AddWorkspaceMessage($"Duplicated pad name \"{group.netItems[0].Name}\"", "SI Analyzer by Keysight",
                            null, TErrorLevel.eErrorLevelError, false, null, null, null, null);
                    }

                    transmissionLineElements.Add(new PadTransmissionLineElement(group.netItems[0]));
                }
            }
        }
    }
}
