/*
 * Applies add, remove and update differences for polygon pours to the destination board, keyed by
 * the handle stored on each polygon through PcbHandles. An add builds a fresh polygon primitive,
 * fills it from every property value in the difference, rejects it if it ends up with no points,
 * and only then puts it on the board. Removes and updates look the polygon up in a list that only
 * this instance's adds have filled. Every successful add, remove or update sets HasModifications.
 * Flush reads that flag to decide whether to repour all polygons, following the editor's repour
 * preference, and then clears it.
 */
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    internal class PolygonChangesApplier : BaseChangesApplier
    {
        /// <summary>
        /// Filled only by HandleAddObject in this instance, so remove and update can only reach
        /// polygons added here; a polygon already on the board but never added through this applier
        /// yields TargetNotFound.
        /// </summary>
        private List<IPCB_Polygon> polyList = (new List<IPCB_Polygon>());

        public PolygonChangesApplier(IClient client, RT_LoggerInterfaces.ILogger logger = null) : base(client, logger)
        {
        }

        public override bool IsSupportedObjectKind(string objectKind)
            => objectKind == "PolygonPour";

        private IPCB_Polygon FindPolygonByHandle(string handle)
        {
            // Linear scan that reads each polygon's handle back through PcbHandles and compares it
            // to the requested string; if two polygons share a handle, the one added first wins,
            // and no match gives null.
            return polyList.Where(p => PcbHandles.GetHandle(p) == handle)
                .FirstOrDefault();
        }

        protected override void HandleAddObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            // Null and empty handles are both rejected before any primitive is created, because
            // the handle is the only key later removes and updates can use.
            if (string.IsNullOrEmpty(changes.GetHandle()))
            {
                LogWithCallback(changes, false, "InvalidArgument",
                                $"Cannot add \"{changes.GetDisplayText()}\" because object handle is empty");
                return;
            }

            // An add enumerates every property value of the object, not only the differences,
            // since the new primitive starts from nothing.
            var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();
            // The primitive exists but is not yet on the board; it only gets there through
            // AddPCBObject below, so each early return leaves it unattached.
            var pcbPolygon = EdpHelper.CreatePrimitive(Client, TObjectId.ePolyObject) as IPCB_Polygon;

            // With an empty property list, SetPolygonProperties is skipped entirely and the new
            // primitive falls straight through to the point-count check.
            if (propertyValues.Any() && !SetPolygonProperties(changes, pcbPolygon, propertyValues))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot add \"{changes.GetDisplayText()}\"");
                return;
            }

            // SetPolygonProperties returns true if any single property succeeded, so a missing or
            // unparsable Geometry can still pass the check above; this test catches that case
            // separately.
            if (pcbPolygon.GetState_PointCount() == 0)
            {
                // If the Polygon has no geometry at all, it is as good as missing.
                LogWithCallback(changes, false, "UnknownError",
                                $"Cannot add \"{changes.GetDisplayText()}\" because its geometry is empty");
                return;
            }

            // Finally, add polygon back to PCB
            PcbHandles.SetHandle(pcbPolygon, changes.GetHandle());

            // The parent's union index is copied before the polygon goes onto the board, so it is
            // already in place when AddPCBObject runs.
            if (parentObject is IPCB_SmartUnionObject unionObject)
            {
                pcbPolygon.SetState_UnionIndex(unionObject.GetState_UnionIndex());
            }

            // Recording the polygon here is what lets a later remove or update with the same
            // handle find it.
            polyList.Add(pcbPolygon);
            DestinationBoard.AddPCBObject(pcbPolygon);
            HasModifications = true;
            LogWithCallback(changes, true, "Success",
                            $"\"{changes.GetDisplayText()}\" added");
        }

        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            // Find and remove the polygon
            var pcbPolygon = FindPolygonByHandle(changes.GetHandle());
            // On a miss, nothing on the board changes and HasModifications keeps its previous
            // value.
            if (pcbPolygon == null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                                $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            if (parentObject is IPCB_SmartUnionObject unionObject)
            {
                // Temporary disable auto-deregister to handle the case when smart union has only single
                // child which is going to be removed
                unionObject.SetState_AutoDeregisterable(false);
                DestinationBoard.RemovePCBObject(pcbPolygon);
                unionObject.SetState_AutoDeregisterable(true);
            }
            else
            {
                // Without a smart-union parent, the polygon is removed directly and
                // auto-deregistration is left alone.
                DestinationBoard.RemovePCBObject(pcbPolygon);
            }

            HasModifications = true;
            LogWithCallback(changes, true, "Success",
                            $"\"{changes.GetDisplayText()}\" removed");
        }

        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            // Find the polygon
            var pcbPolygon = FindPolygonByHandle(changes.GetHandle());
            if (pcbPolygon == null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                                $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // Only the differing properties are converted, so unchanged settings are not applied
            // again.
            var propertyValues = DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();

            // With no differences at all, the setter is skipped, but the group clear, the union
            // re-add, the modification flag and the Success log below still happen.
            if (propertyValues.Any() && !SetPolygonProperties(changes, pcbPolygon, propertyValues))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot update \"{changes.GetDisplayText()}\"");
                return;
            }

            // Runs after the properties are applied and before the union re-add, and it runs
            // whether or not there is a parent union.
            EdpHelper.ClearGroup(pcbPolygon);

            if (parentObject is IPCB_SmartUnionObject unionObject)
            {
                // The polygon is put back into the parent union with that union's own index and
                // type, taken from the parent object.
                var unionManager = EdpHelper.GetUnionManager(DestinationBoard);
                unionManager.DirectAddPrimitiveToUnion2(unionObject.GetState_UnionIndex(), pcbPolygon, unionObject.GetState_UnionType());
            }

            HasModifications = true;
            LogWithCallback(changes, true, "Success",
                            $"\"{changes.GetDisplayText()}\" updated");
        }

        private void SetShelved(IPCB_Polygon polygon, bool isShelved)
        {
            var polygon2 = polygon as PCBInterfaces.IPCB_Polygon2;

            // Returning early when the state already matches means Shelve or UnShelve is called
            // only for a real change.
            if (polygon2.GetState_Shelved() == isShelved)
            {
                return;
            }
            if (isShelved)
            {
                polygon2.Shelve();
            }
            else
            {
                polygon2.UnShelve();
            }
        }

        /// <summary>
        /// Applies each property value to the polygon inside one BeginModify/EndModify pair and
        /// returns true if at least one property, or the base set as a whole, was applied.
        /// </summary>
        private bool SetPolygonProperties(ICMP_ObjectDifference changes, IPCB_Polygon polygon, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            // An empty list returns false before BeginModify, so no modify bracket is opened for
            // nothing.
            if (!propertyValues.Any())
            {
                return false;
            }

            polygon.BeginModify();
            // The finally block calls EndModify even if a setter throws, so every BeginModify is
            // paired.
            try
            {
                // Automatic naming is turned off before anything else, even when the list holds no
                // Name property.
                polygon.SetState_AutoGenerateName(false);

                // All base properties together count as at most one success, however many of them
                // SetBaseProperties handled.
                int successfulChanges = SetBaseProperties(changes, polygon, propertyValues) ? 1 : 0;

                // Each case adds one to the count only when its value was converted and applied; a
                // failed conversion just breaks out of the switch.
                foreach (var propertyValue in propertyValues)
                {
                    string propertyName = propertyValue.GetName();

                    switch (propertyName)
                    {
                        case "Name":
                            // The raw value string is used with no conversion, so a Name entry
                            // always counts as a success.
                            polygon.SetState_Name(propertyValue.GetValue());
                            successfulChanges++;
                            break;
                        case "ArcApproximation":
                            if (!SetCoordValue(changes, propertyValue, v => polygon.SetState_ArcApproximation(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "HatchStyle":
                            if (!SetEnumValue<TPolyHatchStyle>(changes, propertyValue, v => polygon.SetState_PolyHatchStyle(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "TrackWidth":
                            if (!SetCoordValue(changes, propertyValue, v => polygon.SetState_TrackSize(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "GridSize":
                            if (!SetCoordValue(changes, propertyValue, v => polygon.SetState_Grid(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "MinPrimLength":
                            if (!SetCoordValue(changes, propertyValue, v => polygon.SetState_MinTrack(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "PourOverMode":
                            if (!SetEnumValue<TPolygonPourOver>(changes, propertyValue, v => polygon.SetState_PourOver(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "RemoveDeadCopper":
                            if (!SetBoolValue(changes, propertyValue, v => polygon.SetState_RemoveDead(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "OptimalVoidRotation":
                            if (!SetBoolValue(changes, propertyValue, v => polygon.SetState_OptimalVoidRotation(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "MinIslandArea":
                            if (!SetAreaValue(changes, propertyValue, v => polygon.SetState_IslandAreaThreshold(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "RemoveSmallIslands":
                            if (!SetBoolValue(changes, propertyValue, v => polygon.SetState_RemoveIslandsByArea(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "MinNeckWidth":
                            if (!SetCoordValue(changes, propertyValue, v => polygon.SetState_NeckWidthThreshold(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "MinNeckWidthFromRule":
                            if (!SetBoolValue(changes, propertyValue, v => (polygon as PCBInterfaces.IPCB_Polygon2).SetState_NeckWidthFromRule(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "RemoveNarrowNecks":
                            if (!SetBoolValue(changes, propertyValue, v => polygon.SetState_RemoveNarrowNecks(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "ObeyPolygonCutout":
                            if (!SetBoolValue(changes, propertyValue, v => polygon.SetState_ObeyPolygonCutout(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "PourIndex":
                            if (!SetIntValue(changes, propertyValue, v => polygon.SetState_PourIndex(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "SurroundPadWith":
                            if (!SetBoolValue(changes, propertyValue, v => polygon.SetState_UseOctagons(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "IsShelved":
                            // Routed through SetShelved so the polygon is only shelved or
                            // unshelved when its current state differs.
                            if (!SetBoolValue(changes, propertyValue, v => SetShelved(polygon, v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "Geometry":
                            // Geometry is read from the property's metadata, not its value, and
                            // parsed as JSON by the helper.
                            if (!CommonHelper.SetGeometryFromJsonString(polygon, propertyValue.GetMetadata()))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        // these properties cannot be set so we just ignore them
                        case "UnionIndex":
                        // Names in this group neither count as successes nor log anything.
                        case "IsTearDrop":
                        case "UniqueId":
                        case "Expansion.PasteMask":
                        case "IsKeepOutForCopper":
                        case "IsKeepOutForSMDPad":
                        case "Expansion.SolderMask":
                        case "IsKeepOutForTrack":
                        case "IsKeepOutForTHPad":
                        case "IsKeepOut":
                        case "IsKeepOutForVia":
                        case "Net":
                        case "Layer":
                        case "Expansion.SolderMask.Mode":
                        case "Expansion.PasteMask.Mode":
                            break;
                        // all the rest is not implemented
                        default:
                            // An unknown property is logged per name, but it does not by itself
                            // make the whole call fail.
                            LogWithCallback(changes, false, "NotImplemented",
                                            $"Applier for property \"{propertyValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                            break;
                    }
                }

                // Example: base properties fail, and the list holds Name, Net and an unknown
                // property; Name gives 1, Net is ignored, and the unknown one is only logged, so
                // the result is true. The list Net and Layer alone gives 0, so the caller logs
                // UnknownError.
                return successfulChanges > 0;
            }
            finally
            {
                polygon.EndModify();
            }
        }

        public override void Flush()
        {
            if (HasModifications)
            {
                // Check polygon repour option from Preferences -> PCB Editor -> General.
                if (EdpHelper.GetSystemOptions(Client).GetState_PolygonRepour() == TPolygonRepourMode.eAlwaysRepour)
                {
                    (DestinationBoard as IPCB_BoardEx2).RepourAllPolygons();
                }

                // The flag is cleared whether or not a repour ran, so the next Flush repours only
                // after new changes.
                HasModifications = false;
            }
        }
    }
}
