/*
 * Applies add, remove and update differences for embedded board objects on the destination board.
 * New boards are created as primitives, stamped with the difference's handle and stored in a
 * dictionary under that handle. Remove and update look their target up only in that dictionary, so
 * they find boards that HandleAddObject of this same instance stored. Properties are applied
 * between BeginModify and EndModify: base properties come first, then a name switch in which
 * DocumentPath is moved to the front. Outcomes are reported through LogWithCallback, and
 * HasModifications is set after each success.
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
    internal class EmbeddedBoardChangesApplier: BaseChangesApplier
    {
        /// <summary>
        /// Maps a difference handle to the board created for it. Only HandleAddObject writes to it,
        /// and only after the board's properties were set successfully.
        /// </summary>
        private Dictionary<string, RT_PCB.IPCB_EmbeddedBoard> embeddedBoardsDict = new Dictionary<string, RT_PCB.IPCB_EmbeddedBoard>();

        public EmbeddedBoardChangesApplier(ServerInterface.IClient client,
            Logger.ILogger logger = null)
            : base(client, logger)
        { }

        public override bool IsSupportedObjectKind(string objectKind)
        {
            return objectKind == "EmbeddedBoard";
        }

        /// <summary>
        /// Looks only in embeddedBoardsDict, never on the board itself. A null handle would make
        /// Dictionary.TryGetValue throw.
        /// </summary>
        private RT_PCB.IPCB_EmbeddedBoard FindEmbeddedBoardByHandle(string handle)
        {
            RT_PCB.IPCB_EmbeddedBoard embeddedBoard;
            if (embeddedBoardsDict.TryGetValue(handle, out embeddedBoard))
                return embeddedBoard;
            return null;
        }

        protected override void HandleAddObject(DifferenceInterfaces.ICMP_ObjectDifference changes, object parentObject = null)
        {
            // The handle becomes both the dictionary key and the handle stamped on the board, so
            // an empty or null handle is rejected before anything is created.
            if (String.IsNullOrEmpty(changes.GetHandle()))
            {
                LogWithCallback(changes, false, "InvalidArgument",
                    "Cannot add \"" + changes.GetDisplayText() + "\" because object handle is empty");
                return;
            }

            var propertyValues = Diff.EnumeratePropertyValues(changes).ToList();

            // The primitive is created through the helper for the embedded-board object id and
            // cast with as.
            var newEmbeddedBoard = Comparison.Helpers.EdpHelper.CreatePrimitive(Client, RT_PCB.TObjectId.eEmbeddedBoardObject) as RT_PCB.IPCB_EmbeddedBoard;
            // The new board gets DestinationBoard as its board before any property is set,
            // although it is added to the board's object list only at the end.
            newEmbeddedBoard.SetState_Board(DestinationBoard);

            if (propertyValues.Any() && !SetEmbeddedBoardProperties(changes, newEmbeddedBoard, propertyValues))
            {
                LogWithCallback(changes, false, "UnknownError", "Cannot add \"" + changes.GetDisplayText() + "\"");
                return;
            }

            // The board is stamped and cached only after its properties succeed. After a failed
            // add, later updates or removes for that handle therefore report TargetNotFound.
            Comparison.Helpers.PcbHandles.SetHandle(newEmbeddedBoard, changes.GetHandle());
            embeddedBoardsDict[changes.GetHandle()] = newEmbeddedBoard;


            // The board is placed on the destination board only after its handle and state are
            // complete.
            DestinationBoard.AddPCBObject(newEmbeddedBoard);
            HasModifications = true;
            LogWithCallback(changes, true, "Success", "\"" + changes.GetDisplayText() + "\" added");
        }

        protected override void HandleRemoveObject(DifferenceInterfaces.ICMP_ObjectDifference changes, object parentObject = null)
        {
            // The target must have been added earlier by this instance; otherwise TargetNotFound
            // is logged and nothing changes.
            RT_PCB.IPCB_EmbeddedBoard destinationEmbeddedBoard = FindEmbeddedBoardByHandle(changes.GetHandle());
            if (destinationEmbeddedBoard == null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                    "Cannot remove \"" + changes.GetDisplayText() + "\" because it was not found");
                return;
            }

            // The board is removed from the destination board through RemovePCBObject.
            DestinationBoard.RemovePCBObject(destinationEmbeddedBoard);
            HasModifications = true;
            LogWithCallback(changes, true, "Success", "\"" + changes.GetDisplayText() + "\" removed");
        }

        protected override void HandleUpdateObject(DifferenceInterfaces.ICMP_ObjectDifference changes, object parentObject = null)
        {
            RT_PCB.IPCB_EmbeddedBoard destinationEmbeddedBoard = FindEmbeddedBoardByHandle(changes.GetHandle());
            if (destinationEmbeddedBoard == null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                    "Cannot update \"" + changes.GetDisplayText() + "\" because it was not found");
                return;
            }

            // Only differing properties are applied. With none, the update is still logged as a
            // success and HasModifications is set.
            var propertyValues = Diff.ConvertToPropertyValues(Diff.EnumeratePropertyDifferences(changes)).ToList();
            if (propertyValues.Any())
            {
                if (!SetEmbeddedBoardProperties(changes, destinationEmbeddedBoard, propertyValues))
                {
                    LogWithCallback(changes, false, "UnknownError", "Cannot update \"" + changes.GetDisplayText() + "\"");
                    return;
                }
            }

            HasModifications = true;
            LogWithCallback(changes, true, "Success", "\"" + changes.GetDisplayText() + "\" updated");
        }

        /// <summary>
        /// Returns true when the base properties or at least one named property were applied. An
        /// empty list returns false before BeginModify is called.
        /// </summary>
        private bool SetEmbeddedBoardProperties(DifferenceInterfaces.ICMP_ObjectDifference changes,
            RT_PCB.IPCB_EmbeddedBoard embeddedBoard, IEnumerable<DifferenceInterfaces.ICMP_PropertyValue> propertyValues)
        {
            if (!propertyValues.Any())
                return false;

            // BeginModify is paired with EndModify in the finally block, so EndModify runs even if
            // a setter throws.
            embeddedBoard.BeginModify();
            try
            {
                // All base properties together count as at most one. For example, base properties
                // succeeding while Rotation fails gives 1, so the result is true.
                int propsAppliedCount = SetBaseProperties(changes, embeddedBoard, propertyValues) ? 1 : 0;

                // DocumentPath is moved to the front, so it is set before the margin and spacing
                // cases, whose setters call OpenChildDocumentIfNeeded on this board.
                foreach (DifferenceInterfaces.ICMP_PropertyValue propertyValue in CommonHelper.PutPropertiesAtStart(propertyValues,
                    "DocumentPath"))
                {
                    switch (propertyValue.GetName())
                    {
                        case "Location":
                            // SetLocation supplies x and y together, and both are written before
                            // the property counts as applied.
                            if (SetLocation(changes, propertyValue, (x, y) =>
                            {
                                embeddedBoard.SetState_XLocation(x);
                                embeddedBoard.SetState_YLocation(y);
                            }))
                            {
                                ++propsAppliedCount;
                            }
                            break;
                        case "Rotation":
                            if (SetRotation(changes, propertyValue, value => embeddedBoard.SetState_Rotation(value)))
                                ++propsAppliedCount;
                            break;
                        case "DocumentPath":
                            // DocumentPath is the raw string value, so it always counts as
                            // applied.
                            embeddedBoard.SetState_DocumentPath(propertyValue.GetValue());
                            ++propsAppliedCount;
                            break;
                        case "ColumnCount":
                            if (SetIntValue(changes, propertyValue, value => embeddedBoard.SetState_ColCount(value)))
                                ++propsAppliedCount;
                            break;
                        case "RowCount":
                            if (SetIntValue(changes, propertyValue, value => embeddedBoard.SetState_RowCount(value)))
                                ++propsAppliedCount;
                            break;
                        case "Mirrored":
                            if (SetBoolValue(changes, propertyValue, value => embeddedBoard.SetState_Mirror(value)))
                                ++propsAppliedCount;
                            break;
                        case "LinkLocation":
                            if (SetEnumValue(changes, propertyValue, (RT_PCB.TEmbeddedBoardOriginMode value) => embeddedBoard.SetState_OriginMode(value)))
                                ++propsAppliedCount;
                            break;
                        case "ColumnMargin":
                            if (SetCoordValue(changes, propertyValue, value =>
                            {
                                // The child document is opened, if needed, before each margin or
                                // spacing setter runs. The same step repeats in the next three
                                // cases.
                                Comparison.Helpers.EdpHelper.OpenChildDocumentIfNeeded(embeddedBoard);
                                embeddedBoard.SetState_ColMargin(value);
                            }))
                            {
                                ++propsAppliedCount;
                            }

                            break;
                        case "RowSpacing":
                            if (SetCoordValue(changes, propertyValue, value =>
                            {
                                Comparison.Helpers.EdpHelper.OpenChildDocumentIfNeeded(embeddedBoard);
                                embeddedBoard.SetState_RowSpacing(value);
                            }))
                            {
                                ++propsAppliedCount;
                            }

                            break;
                        case "ColumnSpacing":
                            if (SetCoordValue(changes, propertyValue, value =>
                            {
                                Comparison.Helpers.EdpHelper.OpenChildDocumentIfNeeded(embeddedBoard);
                                embeddedBoard.SetState_ColSpacing(value);
                            }))
                            {
                                ++propsAppliedCount;
                            }

                            break;
                        case "RowMargin":
                            if (SetCoordValue(changes, propertyValue, value =>
                            {
                                Comparison.Helpers.EdpHelper.OpenChildDocumentIfNeeded(embeddedBoard);
                                embeddedBoard.SetState_RowMargin(value);
                            }))
                            {
                                ++propsAppliedCount;
                            }

                            break;
                        case "TransmitDrillTable":
                            if (SetBoolValue(changes, propertyValue, value => embeddedBoard.SetState_TransmitDrillTable(value)))
                                ++propsAppliedCount;
                            break;
                        case "TransmitLayerStackTable":
                            if (SetBoolValue(changes, propertyValue, value => embeddedBoard.SetState_TransmitLayerStackTable(value)))
                                ++propsAppliedCount;
                            break;
                        case "TransmitDimensions":
                            if (SetBoolValue(changes, propertyValue, value => embeddedBoard.SetState_TransmitDimensions(value)))
                                ++propsAppliedCount;
                            break;
                        case "TransmitBoardShape":
                            if (SetBoolValue(changes, propertyValue, value => embeddedBoard.SetState_TransmitBoardShape(value)))
                                ++propsAppliedCount;
                            break;
                        // These names are accepted silently: they are neither counted nor logged
                        // as NotImplemented.
                        case "UniqueId":
                        case "UnionIndex":
                        case "IsTearDrop":
                        case "IsKeepOut":
                        case "IsKeepOutForCopper":
                        case "IsKeepOutForSMDPad":
                        case "Net":
                        case "Layer":
                        case "Expansion.SolderMask.Mode":
                        case "Expansion.SolderMask":
                        case "Expansion.PasteMask.Mode":
                        case "Expansion.PasteMask":
                        case "IsKeepOutForTrack":
                        case "IsKeepOutForTHPad":
                        case "IsKeepOutForVia":
                            break;
                        // Any other name is logged as NotImplemented, and the loop continues, so
                        // one unknown property does not stop the rest.
                        default:
                            LogWithCallback(
                                changes,
                                false,
                                "NotImplemented",
                                $"Applier for property \"{propertyValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                            break;
                    }
                }
                // The count decides success: zero means the caller logs UnknownError.
                return propsAppliedCount > 0;
            }
            finally
            {
                // Closes the modification bracket opened by BeginModify, on both normal return and
                // exception.
                embeddedBoard.EndModify();
            }
        }
    }
}
