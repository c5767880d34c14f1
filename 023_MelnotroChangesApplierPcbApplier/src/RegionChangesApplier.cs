/*
 * Applies add, remove and update differences for board regions, tracked in a dictionary keyed by
 * the difference handle. An add creates a region primitive, applies every property value, and
 * rejects the result if its main contour has no points. It then records the region, copies the
 * union index from a smart-union parent, puts the region on the board and registers it with its
 * parent if needed. Removes and updates can only reach regions recorded by this instance's adds,
 * and each success sets HasModifications.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.ChangesApplier.Pcb.Writers;
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    internal class RegionChangesApplier : BaseChangesApplier
    {
        /// <summary>
        /// Filled only by HandleAddObject here, so remove and update can reach only regions this
        /// instance added.
        /// </summary>
        private Dictionary<string, IPCB_Region> regionsDict = (new Dictionary<string, IPCB_Region>());

        public RegionChangesApplier(IClient client, RT_LoggerInterfaces.ILogger logger = null) : base(client, logger)
        {
        }

        public override bool IsSupportedObjectKind(string objectKind)
            => objectKind == "Region";

        private IPCB_Region FindRegionByHandle(string handle)
        {
            IPCB_Region region;
            if (regionsDict.TryGetValue(handle, out region))
            {
                return region;
            }

            return null;
        }

        protected override void HandleAddObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            // Null and empty handles are rejected before a primitive is created, because the
            // handle is the dictionary key used later.
            if (string.IsNullOrEmpty(changes.GetHandle()))
            {
                LogWithCallback(changes, false, "InvalidArgument",
                                $"Cannot add \"{changes.GetDisplayText()}\" because object handle is empty");
                return;
            }

            var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();
            // The region is not on the board until AddPCBObject below, so each early return leaves
            // it unattached.
            var pcbRegion = EdpHelper.CreatePrimitive(Client, TObjectId.eRegionObject) as IPCB_Region;

            if (propertyValues.Any() && !SetRegionProperties(changes, pcbRegion, propertyValues))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot add \"{changes.GetDisplayText()}\"");
                return;
            }

            // Success from SetRegionProperties can come from a property other than Geometry, so an
            // empty main contour is checked separately.
            if (pcbRegion.GetMainContour().GetState_Count() == 0)
            {
                // If the Region has no geometry at all, it is as good as missing.
                LogWithCallback(changes, false, "UnknownError",
                                $"Cannot add \"{changes.GetDisplayText()}\" because its geometry is empty");
                return;
            }

            // Finally, add region back to PCB
            PcbHandles.SetHandle(pcbRegion, changes.GetHandle());
            // The region is recorded before it goes onto the board; a second add with the same
            // handle replaces the earlier entry.
            regionsDict[changes.GetHandle()] = pcbRegion;

            if (parentObject is IPCB_SmartUnionObject unionObject)
            {
                // The union index is taken from the smart-union parent before the board add.
                pcbRegion.SetState_UnionIndex(unionObject.GetState_UnionIndex());
            }

            DestinationBoard.AddPCBObject(pcbRegion);
            // The parent is passed along after the region is on the board; the helper decides
            // whether a child link is needed.
            CommonHelper.AddChildIfNeeded(parentObject, pcbRegion);

            HasModifications = true;
            LogWithCallback(changes, true, "Success",
                            $"\"{changes.GetDisplayText()}\" added");
        }

        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            // Find and remove the region
            var pcbRegion = FindRegionByHandle(changes.GetHandle());
            if (pcbRegion == null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                                $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // The region is taken off the board only; this method does not touch its dictionary
            // entry.
            DestinationBoard.RemovePCBObject(pcbRegion);

            HasModifications = true;
            LogWithCallback(changes, true, "Success",
                            $"\"{changes.GetDisplayText()}\" removed");
        }

        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            // Find the region
            var pcbRegion = FindRegionByHandle(changes.GetHandle());
            if (pcbRegion == null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                                $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // Only differing properties are applied; with none, the update still logs Success and
            // sets HasModifications.
            var propertyValues = DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();

            if (propertyValues.Any() && !SetRegionProperties(changes, pcbRegion, propertyValues))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot update \"{changes.GetDisplayText()}\"");
                return;
            }

            HasModifications = true;
            LogWithCallback(changes, true, "Success",
                            $"\"{changes.GetDisplayText()}\" updated");
        }

        private bool SetRegionProperties(ICMP_ObjectDifference changes, IPCB_Region region, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            // An empty list returns false without opening a modify bracket.
            if (!propertyValues.Any())
            {
                return false;
            }

            region.BeginModify();
            try
            {
                // All base properties together count as at most one success.
                int successfulChanges = SetBaseProperties(changes, region, propertyValues) ? 1 : 0;

                foreach (var propertyValue in propertyValues)
                {
                    switch (propertyValue.GetName())
                    {
                        case "Name":
                            // Metadata wins over the plain value whenever it is non-null, and the
                            // name always counts as a success.
                            string value = propertyValue.GetMetadata() == null ? propertyValue.GetValue() : propertyValue.GetMetadata();
                            region.SetState_Name(value);
                            successfulChanges++;
                            break;
                        case "Kind":
                            if (!SetEnumValue<TRegionKind>(changes, propertyValue, v => region.SetState_Kind(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "ArcApproximation":
                            // The arc approximation setter is reached through IPCB_Region2, not
                            // through the base region interface.
                            if (!SetCoordValue(changes, propertyValue, v => ((region as IPCB_Region2)).SetState_ArcApproximation(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "Geometry":
                            // Geometry comes from the JSON metadata and uses the overload that
                            // also takes the client.
                            if (!CommonHelper.SetGeometryFromJsonString(region, Client, propertyValue.GetMetadata()))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        // these properties cannot be set so we just ignore them
                        case "Location":
                        case "UniqueId":
                        case "Net":
                        case "Layer":
                        case "UnionIndex":
                        case "IsTearDrop":
                        case "Expansion.SolderMask.Mode":
                        case "Expansion.SolderMask":
                        case "Expansion.PasteMask.Mode":
                        case "Expansion.PasteMask":
                        case "IsKeepOut":
                        case "IsKeepOutForTrack":
                        case "IsKeepOutForTHPad":
                        case "IsKeepOutForCopper":
                        case "IsKeepOutForSMDPad":
                        case "IsKeepOutForVia":
                            break;
                        // all the rest is not implemented
                        default:
                            // An unknown property is logged per name without failing the whole
                            // call on its own.
                            LogWithCallback(changes, false, "NotImplemented",
                                            $"Applier for property \"{propertyValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                            break;
                    }
                }

                // Example: Kind fails to convert, Geometry applies and base properties fail, so
                // the count is 1 and the result is true.
                return successfulChanges > 0;
            }
            finally
            {
                // EndModify runs in finally, so the modify bracket is closed even if a setter
                // throws.
                region.EndModify();
            }
        }
    }
}
