/*
 * Applies comparison differences of kind "Wirebond" to wire bond primitives of the destination
 * board. InitIfNeeded must run first: it fetches the templates manager and indexes the board's
 * wire bonds by handle. Add, remove and update then resolve handles through that index. An add
 * creates a wire bond through the board's IPCB_Board2Ex factory when the handle is unknown, sets
 * its properties, records it and adds it to the board. Property setting maps diameter, start, end
 * and template ID onto the wire bond inside one BeginModify/EndModify bracket.
 */
using RT_ClientServerInterface;
using RT_LoggerInterfaces;
using RT_PCB;
using RT_Comparison.Interfaces;

using System.Linq;

using TeldeZa.Extensions;
using TeldeZa.Helpers;
using Melnotro.ChangesApplier.Pcb.Helpers;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    /// <summary>
    /// Applies ChangeCollection to over/with get/from Board.
    /// </summary>
    internal class WirebondChangesApplier : BaseChangesApplier
    {
        /// <summary>
        /// The destination board's templates manager, set in InitIfNeeded; null for a board
        /// without IPCB_Board2Ex, and SetTemplate then rejects every template ID.
        /// </summary>
        private IPCB_WirebondTemplatesManager templateManager = null!;

        /// <summary>
        /// Maps a difference handle to a wire bond of the destination board, filled in
        /// InitIfNeeded and extended by adds.
        /// </summary>
        private Dictionary<string, IPCB_Wirebond> wirebondDict = new();

        public WirebondChangesApplier(IClient client, ILogger? logger = null)
            : base(client, logger) { }

        public override bool IsSupportedObjectKind(string objectKind)
        {
            return objectKind == "Wirebond";
        }

        public override bool InitIfNeeded(IPCB_Board destBoard)
        {
            // If base initialization fails, the method returns false at once, and the index and
            // templates manager keep their previous values.
            if (!base.InitIfNeeded(destBoard))
            {
                return false;
            }

            templateManager = (destBoard as PCBInterfaces.IPCB_Board2Ex)?.GetWirebondTemplatesManager();
            // Clearing before refilling drops handles left from an earlier board. Two board
            // objects with the same handle leave the later one in the index.
            wirebondDict.Clear();
            foreach (var wirebond in destBoard.GetBoardObjects2(null, prim => prim is IPCB_Wirebond).Cast<IPCB_Wirebond>())
            {
                wirebondDict[wirebond.GetHandle()] = wirebond;
            }

            return true;
        }

        private IPCB_Wirebond? FindWirebondByHandle(string handle)
        {
            return wirebondDict.TryGetValue(handle, out var wirebond) ? wirebond : null;
        }

        protected override void HandleAddObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            // An empty handle is rejected because the wire bond is recorded, and later found, by
            // that handle.
            if (string.IsNullOrEmpty(changes.GetHandle()))
            {
                LogWithCallback(changes, false, "InvalidArgument", $"Cannot add \"{changes.GetDisplayText()}\" because object handle is empty");
                return;
            }

            var wirebond = FindWirebondByHandle(changes.GetHandle());
            // If a wire bond with this handle is already known, it is reused and its properties
            // are set again instead of creating a new one.
            if (wirebond == null)
            {
                // Creating a wire bond needs IPCB_Board2Ex. For any other board the
                // null-conditional gives null, and the add is logged as UnknownError.
                wirebond = (DestinationBoard as PCBInterfaces.IPCB_Board2Ex)?.CreateWirebond(null);
                if (wirebond == null)
                {
                    LogWithCallback(changes, false, "UnknownError", $"Cannot create \"{changes.GetDisplayText()}\"; object factory returned Null");
                    return;
                }

                // The new object is given the destination board before its properties are applied
                // and before it is added to the board's object list.
                wirebond.SetState_Board(DestinationBoard);
            }

            var propValues = changes.EnumeratePropertyValues().ToList();
            // When property setting fails, the method returns before the handle is set, the index
            // entry is written or AddPCBObject runs.
            if (propValues.Any() && !SetWirebondProperties(changes, wirebond, propValues))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot add \"{changes.GetDisplayText()}\"");
                return;
            }

            // The handle and index entry are set before the object joins the board, so later
            // differences with this handle resolve to it.
            wirebond.SetHandle(changes.GetHandle());
            wirebondDict[changes.GetHandle()] = wirebond;

            DestinationBoard.AddPCBObject(wirebond);

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" added");
        }

        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            var wirebond = FindWirebondByHandle(changes.GetHandle());
            if (wirebond == null)
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // The object found through the handle index is removed from the board by reference.
            DestinationBoard.RemovePCBObject(wirebond);

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" removed");
        }

        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            var wirebond = FindWirebondByHandle(changes.GetHandle());
            if (wirebond == null)
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot update \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // As with adds, only changed properties are applied, converted from differences into
            // plain property values for the shared setter routine.
            var propDiffValues = changes.EnumeratePropertyDifferences().ConvertToPropertyValues().ToList();
            if (propDiffValues.Any() && !SetWirebondProperties(changes, wirebond, propDiffValues))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot update \"{changes.GetDisplayText()}\"");
                return;
            }

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" updated");
        }


        private void SetStart(IPCB_Track track, int x, int y)
        {
            // The wire bond is handled here as an IPCB_Track, whose first endpoint holds the start
            // and whose second holds the end.
            track.SetState_X1(x);
            track.SetState_Y1(y);
        }

        private void SetEnd(IPCB_Track track, int x, int y)
        {
            track.SetState_X2(x);
            track.SetState_Y2(y);
        }


        private bool SetTemplate(ICMP_ObjectDifference changes, IPCB_Wirebond wirebond, string templateId)
        {
            // An unknown ID and a missing templates manager both give null. Either one logs
            // InvalidArgument and returns false, and the wire bond keeps its current template.
            var template = templateManager?.GetTemplateByID(templateId);
            if (template == null)
            {
                LogWithCallback(changes, false, "InvalidArgument", $"Cannot change Template of \"{changes.GetDisplayText()}\" because template ID \"{templateId}\" is invalid");

                return false;
            }

            wirebond.SetState_WirebondTemplate(template);

            return true;
        }

        private bool SetWirebondProperties(ICMP_ObjectDifference changes, IPCB_Wirebond wirebond, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            if (!propertyValues.Any())
            {
                return false;
            }

            wirebond.BeginModify();
            try
            {
                // Whatever SetBaseProperties applies counts as at most one update. The loop below
                // still walks every value, including names that the base step may have handled.
                int updateCounter = (SetBaseProperties(changes, wirebond, propertyValues) ? 1 : 0);

                foreach (var propValue in propertyValues)
                {
                    var propName = propValue.GetName() ?? string.Empty;
                    switch (propName)
                    {
                        case "Diameter":
                            if (SetCoordValue(changes, propValue, value => wirebond.SetState_Width(value)))
                                updateCounter++;
                            break;
                        case "Start":
                            if (SetLocation(changes, propValue, (x, y) => SetStart(wirebond, x, y)))
                                updateCounter++;
                            break;
                        case "End":
                            if (SetLocation(changes, propValue, (x, y) => SetEnd(wirebond, x, y)))
                                updateCounter++;
                            break;
                        case "TemplateID":
                            // The raw value is passed as the template ID, and an ID the manager
                            // doesn't know counts as a failed property.
                            if (SetTemplate(changes, wirebond, propValue.GetValue()!))
                                updateCounter++;
                            break;
                        case "UniqueId":
                        // These names are passed over without counting, so they don't reach the
                        // default branch and log NotImplemented.
                        case "Layer":
                        case "Net":
                        case "UnionIndex":
                        case "IsTearDrop":
                            break;

                        default:
                            LogWithCallback(changes, false, "NotImplemented", $"Applier for property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                            break;
                    }
                }

                // For example, a Diameter that applies plus an unknown TemplateID, with no base
                // property applied, gives 1, so the method still returns true.
                return updateCounter > 0;
            }
            finally
            {
                // EndModify runs in the finally block, so it also runs when a setter throws.
                wirebond.EndModify();
            }
        }
    }
}
