/*
 * Applies add, remove and update differences for fill objects on the destination board. New fills
 * are created as primitives and get their properties set. They are then stamped with the
 * difference's handle, cached in a dictionary, added to the board and registered with the parent
 * object. Remove and update find their target only in that dictionary, so they reach fills that
 * this same instance added. Property setting runs between BeginModify and EndModify, with Location
 * and Rotation moved to the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Comparison = TeldeZa;
using DifferenceInterfaces = RT_Comparison.Interfaces;
using Diff = TeldeZa.Helpers.DiffHelper;
using Logger = RT_LoggerInterfaces;
using ServerInterface = RT_ClientServerInterface;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    internal class FillChangesApplier: BaseChangesApplier
    {
        /// <summary>
        /// Maps a difference handle to the fill created for it. Only HandleAddObject writes to it,
        /// after the properties succeed.
        /// </summary>
        private Dictionary<string, RT_PCB.IPCB_Fill> fillsDict = new Dictionary<string, RT_PCB.IPCB_Fill>();

        public FillChangesApplier(ServerInterface.IClient client,
            Logger.ILogger logger = null)
            : base(client, logger)
        { }

        public override bool IsSupportedObjectKind(string objectKind)
        {
            return objectKind == "Fill";
        }

        /// <summary>
        /// Looks only in fillsDict. A null handle would make Dictionary.TryGetValue throw.
        /// </summary>
        private RT_PCB.IPCB_Fill FindFillByHandle(string handle)
        {
            RT_PCB.IPCB_Fill fill;
            if (fillsDict.TryGetValue(handle, out fill))
                return fill;
            return null;
        }

        protected override void HandleAddObject(DifferenceInterfaces.ICMP_ObjectDifference changes, object parentObject = null)
        {
            // The handle is the dictionary key and the handle stamped on the fill, so an empty or
            // null handle is rejected before creation.
            if (String.IsNullOrEmpty(changes.GetHandle()))
            {
                LogWithCallback(changes, false, "InvalidArgument",
                    "Cannot add \"" + changes.GetDisplayText() + "\" because object handle is empty");
                return;
            }

            var propertyValues = Diff.EnumeratePropertyValues(changes).ToList();

            // Unlike the embedded board, the fill is given no board before its properties are set.
            var newFill = Comparison.Helpers.EdpHelper.CreatePrimitive(Client, RT_PCB.TObjectId.eFillObject) as RT_PCB.IPCB_Fill;

            if (propertyValues.Any() && !SetFillProperties(changes, newFill, propertyValues))
            {
                LogWithCallback(changes, false, "UnknownError", "Cannot add \"" + changes.GetDisplayText() + "\"");
                return;
            }

            // The fill is stamped and cached only after a successful property pass. After a failed
            // add, later updates or removes for the handle report TargetNotFound.
            Comparison.Helpers.PcbHandles.SetHandle(newFill, changes.GetHandle());
            fillsDict[changes.GetHandle()] = newFill;


            DestinationBoard.AddPCBObject(newFill);
            // After the fill is on the board, it is also registered with the parent object passed
            // to this handler through CommonHelper.
            CommonHelper.AddChildIfNeeded(parentObject, newFill);
            HasModifications = true;
            LogWithCallback(changes, true, "Success", "\"" + changes.GetDisplayText() + "\" added");
        }

        protected override void HandleRemoveObject(DifferenceInterfaces.ICMP_ObjectDifference changes, object parentObject = null)
        {
            RT_PCB.IPCB_Fill destinationFill = FindFillByHandle(changes.GetHandle());
            if (destinationFill == null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                    "Cannot remove \"" + changes.GetDisplayText() + "\" because it was not found");
                return;
            }

            // The fill is taken off the destination board through RemovePCBObject.
            DestinationBoard.RemovePCBObject(destinationFill);
            HasModifications = true;
            LogWithCallback(changes, true, "Success", "\"" + changes.GetDisplayText() + "\" removed");
        }

        protected override void HandleUpdateObject(DifferenceInterfaces.ICMP_ObjectDifference changes, object parentObject = null)
        {
            RT_PCB.IPCB_Fill destinationFill = FindFillByHandle(changes.GetHandle());
            if (destinationFill == null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                    "Cannot update \"" + changes.GetDisplayText() + "\" because it was not found");
                return;
            }

            // Only properties that differ are applied. An empty list skips the setter call, and
            // the update is still logged as a success.
            var propertyValues = Diff.ConvertToPropertyValues(Diff.EnumeratePropertyDifferences(changes)).ToList();

            if (propertyValues.Any() && !SetFillProperties(changes, destinationFill, propertyValues))
            {
                LogWithCallback(changes, false, "UnknownError", "Cannot update \"" + changes.GetDisplayText() + "\"");
                return;
            }

            HasModifications = true;
            LogWithCallback(changes, true, "Success", "\"" + changes.GetDisplayText() + "\" updated");
        }

        /// <summary>
        /// Returns true when the base properties or at least one named property were applied. An
        /// empty list returns false before BeginModify is called.
        /// </summary>
        private bool SetFillProperties(DifferenceInterfaces.ICMP_ObjectDifference changes, RT_PCB.IPCB_Fill fill,
            IEnumerable<DifferenceInterfaces.ICMP_PropertyValue> propertyValues)
        {
            if (!propertyValues.Any())
                return false;

            // BeginModify is paired with EndModify in the finally block, so EndModify runs even
            // when a setter throws.
            fill.BeginModify();
            try
            {
                // All base properties together count as at most one toward the result.
                int propsAppliedCount = SetBaseProperties(changes, fill, propertyValues) ? 1 : 0;

                // Location and Rotation are moved to the end, so size is set before placement. For
                // example, [Rotation, Width, Length] is applied as Width, Length, Rotation.
                foreach (DifferenceInterfaces.ICMP_PropertyValue propertyValue in CommonHelper.PutPropertiesAtEnd(propertyValues,
                    "Location", "Rotation"))
                {
                    switch (propertyValue.GetName())
                    {
                        case "Length":
                            if (SetCoordValue(changes, propertyValue, value => fill.SetState_Length(value)))
                                ++propsAppliedCount;
                            break;
                        case "Width":
                            if (SetCoordValue(changes, propertyValue, value => fill.SetState_Width(value)))
                                ++propsAppliedCount;
                            break;
                        case "Location":
                            // X and Y are written together by a single SetLocation call and count
                            // as one applied property.
                            if (SetLocation(changes, propertyValue, (x, y) =>
                            {
                                fill.SetState_LocationX(x);
                                fill.SetState_LocationY(y);
                            }))
                            {
                                ++propsAppliedCount;
                            }

                            break;
                        case "Rotation":
                            if (SetRotation(changes, propertyValue, value => fill.SetState_Rotation(value)))
                                ++propsAppliedCount;

                            break;
                        // These names are accepted silently: they are neither counted nor logged.
                        case "Layer":
                        case "UniqueId":
                        case "Net":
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
                        // Any other name is logged as NotImplemented, and the loop moves on to the
                        // next property.
                        default:
                            LogWithCallback(
                                changes,
                                false,
                                "NotImplemented",
                                $"Applier for property \"{propertyValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                            break;
                    }
                }
                // A count of zero makes the callers log UnknownError and skip HasModifications.
                return propsAppliedCount > 0;
            }
            finally
            {
                fill.EndModify();
            }
        }
    }
}
