/*
 * Applies add, remove and update differences for rectangles, which the destination board holds as
 * rectangle smart unions. Each one is created and removed through the board's union manager, not
 * as a plain primitive. Created rectangles are tracked in a dictionary keyed by the difference
 * handle; later removes and updates look them up there and otherwise report TargetNotFound.
 * Property values are applied inside a BeginModify/EndModify bracket. Location and Rotation are
 * handed to a reordering helper first, and the rectangle is invalidated before the bracket closes.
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
    internal class RectangleChangesApplier : BaseChangesApplier
    {
        /// <summary>
        /// Filled only by HandleAddObject in this instance, so rectangles created any other way are
        /// not found by remove or update.
        /// </summary>
        private Dictionary<string, IPCB_RectangleTool> rectanglesDict = (new Dictionary<string, IPCB_RectangleTool>());

        public RectangleChangesApplier(IClient client, RT_LoggerInterfaces.ILogger logger = null) : base(client, logger)
        {
        }

        public override bool IsSupportedObjectKind(string objectKind)
            => objectKind == "Rectangle";

        private IPCB_RectangleTool FindRectangleByHandle(string handle)
        {
            IPCB_RectangleTool rect;
            // Returns null when the handle was never recorded by an add.
            if (rectanglesDict.TryGetValue(handle, out rect))
            {
                return rect;
            }

            return null;
        }

        protected override void HandleAddObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();
            // The rectangle is created as a smart union through the union manager, and no separate
            // AddPCBObject call follows.
            var pcbRectangle = EdpHelper.GetUnionManager(DestinationBoard).CreateSmartUnion(TSmartUnionObjectType.eRectangleSmartUnion) as IPCB_RectangleTool;

            // With no property values, the setter is skipped and the rectangle is kept with its
            // default state, then logged as added.
            if (propertyValues.Any() && !SetRectangleProperties(changes, pcbRectangle, propertyValues))
            {
                // On failure, the new smart union is removed again, so no half-configured
                // rectangle stays on the board.
                EdpHelper.GetUnionManager(DestinationBoard).RemoveSmartUnion(pcbRectangle as IPCB_SmartUnionObject);
                LogWithCallback(changes, false, "UnknownError", $"Cannot add \"{changes.GetDisplayText()}\"");
                return;
            }

            PcbHandles.SetHandle(pcbRectangle, changes.GetHandle());
            // There is no empty-handle check here, unlike in the region and polygon appliers; the
            // indexer replaces any earlier rectangle recorded under the same handle.
            rectanglesDict[changes.GetHandle()] = pcbRectangle;

            HasModifications = true;
            LogWithCallback(changes, true, "Success",
                            $"\"{changes.GetDisplayText()}\" added");
        }

        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            // Find and remove the rectangle
            var pcbRectangle = FindRectangleByHandle(changes.GetHandle());

            if (pcbRectangle == null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                                $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            var unionManager = EdpHelper.GetUnionManager(DestinationBoard);

            // Removal also goes through the union manager, matching how the rectangle was created.
            unionManager.RemoveSmartUnion(pcbRectangle as IPCB_SmartUnionObject);
            HasModifications = true;
            LogWithCallback(changes, true, "Success",
                            $"\"{changes.GetDisplayText()}\" removed");
        }

        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            // Find the rectangle
            var pcbRectangle = FindRectangleByHandle(changes.GetHandle());
            if (pcbRectangle == null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                                $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // Only differing properties are applied; with none, the update is still logged as
            // Success and sets HasModifications.
            var propertyValues = DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();

            if (propertyValues.Any() && !SetRectangleProperties(changes, pcbRectangle, propertyValues))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot update \"{changes.GetDisplayText()}\"");
                return;
            }

            HasModifications = true;
            LogWithCallback(changes, true, "Success",
                            $"\"{changes.GetDisplayText()}\" updated");
        }

        /// <summary>
        /// The Location pair is written to the center coordinates, so an incoming location is
        /// treated as the rectangle's center.
        /// </summary>
        private void UpdateRectangleLocation(IPCB_RectangleTool rectangle, int x, int y)
        {
            rectangle.SetState_XCenter(x);
            rectangle.SetState_YCenter(y);
        }

        /// <summary>
        /// Applies the values inside one BeginModify/EndModify pair and returns true if the base
        /// set, or any single listed property, was applied.
        /// </summary>
        private bool SetRectangleProperties(ICMP_ObjectDifference changes, IPCB_RectangleTool rectangle, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            if (!propertyValues.Any())
            {
                return false;
            }

            rectangle.BeginModify();
            try
            {
                // All base properties together count as at most one success.
                int successfulChanges = SetBaseProperties(changes, rectangle, propertyValues) ? 1 : 0;

                // Location and Rotation are passed to PutPropertiesAtEnd, so the loop follows the
                // order that helper returns, not the diff's own order.
                foreach (var propertyValue in CommonHelper.PutPropertiesAtEnd(propertyValues, "Location", "Rotation"))
                {
                    string propertyName = propertyValue.GetName();

                    switch (propertyName)
                    {
                        case "Location":
                            // SetLocation parses the value into x and y and hands both to
                            // UpdateRectangleLocation.
                            if (!SetLocation(changes, propertyValue, (x, y) => UpdateRectangleLocation(rectangle, x, y)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "Rotation":
                            if (!SetRotation(changes, propertyValue, value => rectangle.SetState_Rotation(value)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "Width":
                            if (!SetCoordValue(changes, propertyValue, v => rectangle.SetState_Width(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "Height":
                            if (!SetCoordValue(changes, propertyValue, v => rectangle.SetState_Height(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "TrackWidth":
                            if (!SetCoordValue(changes, propertyValue, v => rectangle.SetState_LineWidth(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "CornerMode":
                            if (!SetEnumValue<TPlaceRectangleCornerMode>(changes, propertyValue, v => rectangle.SetState_CornerMode(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "ChamferSize":
                            if (!SetCoordValue(changes, propertyValue, v => rectangle.SetState_ChamferFilletSize(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        case "HoldAspectRatio":
                            if (!SetBoolValue(changes, propertyValue, v => rectangle.SetState_HoldAspectRatio(v)))
                            {
                                break;
                            }
                            successfulChanges++;
                            break;
                        // these properties cannot be set so we just ignore them
                        case "UniqueId":
                        // Names in this group neither count as successes nor produce a log entry.
                        case "Layer":
                        case "UnionIndex":
                        case "IsTearDrop":
                        case "IsKeepOutForVia":
                        case "Net":
                        case "Expansion.SolderMask.Mode":
                        case "Expansion.SolderMask":
                        case "Expansion.PasteMask.Mode":
                        case "Expansion.PasteMask":
                        case "IsKeepOut":
                        case "IsKeepOutForTrack":
                        case "IsKeepOutForTHPad":
                        case "IsKeepOutForCopper":
                        case "IsKeepOutForSMDPad":
                            break;
                        // all the rest is not implemented
                        default:
                            // An unknown property is logged per name without failing the call on
                            // its own.
                            LogWithCallback(changes, false, "NotImplemented",
                                            $"Applier for property \"{propertyValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                            break;
                    }
                }

                // Example: Width and Height apply and an unknown property is logged, so the count
                // is 2 and the result is true. A list of only ignored names with failed base
                // properties gives 0, so the add removes the union and the update logs
                // UnknownError.
                return successfulChanges > 0;
            }
            finally
            {
                // Both calls sit in finally, so the rectangle is invalidated and its modify
                // bracket closed even if a setter throws.
                rectangle.Invalidate();
                rectangle.EndModify();
            }
        }
    }
}
