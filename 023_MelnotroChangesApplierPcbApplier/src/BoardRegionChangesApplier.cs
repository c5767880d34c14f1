/*
 * Applies board region differences to regions that already exist in the destination board, and
 * never creates or deletes one. Both add and update look up the region by handle and report
 * TargetNotFound when it is missing. Add writes the change's full property values, while update
 * writes only the differing properties after converting them to values. All writes go through one
 * BeginModify/EndModify bracket. A change succeeds when its property list is empty or at least one
 * recognised property was accepted, and only then does it set HasModifications. InitIfNeeded
 * rebuilds split board regions once the base initialisation succeeds.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using ChangesUtilities.Kinds;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using static TeldeZa.Helpers.EdpHelper;
using static TeldeZa.Helpers.PcbHandles;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    /// <summary>
    /// Applies changes to Board Regions in PCB documents
    /// </summary>
    internal class BoardRegionChangesApplier : BaseChangesApplier
    {
        /// <summary>
        /// Initializes a new instance of the BoardRegionChangesApplier class
        /// </summary>
        /// <param name="client">EDP client interface</param>
        /// <param name="logger">Logger interface</param>
        public BoardRegionChangesApplier(IClient client, ILogger? logger = null)
            : base(client, logger)
        {
        }

        /// <inheritdoc />
        public override bool IsSupportedObjectKind(string objectKind)
        {
            // Only the exact, case-sensitive kind string is accepted.
            return objectKind == "BoardRegion";
        }

        /// <summary>
        /// Finds a Board Region by its handle
        /// </summary>
        /// <param name="board">The board to search in</param>
        /// <param name="handle">The handle to search for</param>
        /// <returns>The board region found or null</returns>
        private IPCB_BoardRegion? FindBoardRegionByHandle(IPCB_Board board, string handle)
        {
            // Every region is copied to a list, then searched in order by ordinal handle equality.
            // If several regions share a handle, the first one wins, and null comes back when none
            // matches.
            return EdpHelper.GetBoardRegions(board)
                .ToList()
                .Where(r => r.GetHandle() == handle)
                .FirstOrDefault();
        }

        public override bool InitIfNeeded(IPCB_Board destBoard)
        {
            // A failed base initialisation returns false before the rebuild, so split regions are
            // rebuilt only on a board that passed the base checks.
            if (!base.InitIfNeeded(destBoard))
                return false;

            // Need to rebuild split board regions 
            // to avoid error due to uninitialized split board regions
            destBoard.RebuildSplitBoardRegions(false);
            return true;
        }

        /// <inheritdoc />
        protected override void HandleAddObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            IPCB_BoardRegion? boardRegion = FindBoardRegionByHandle(DestinationBoard, changes.GetHandle());
            // Add does not create a region, so an unknown handle ends the change with a failure
            // and leaves the board untouched.
            if (boardRegion is null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                    "Cannot add \"" + changes.GetDisplayText() + "\" because it was not found");
                return;
            }

            // Add uses the complete property values carried by the change, not just differences.
            var propertyValues = DiffHelper.EnumeratePropertyValues(changes).ToList();
            // An empty property list skips the setter and falls through to success. So a change
            // with no properties is still logged as added and marks the board modified.
            if (propertyValues.Any() && !SetBoardRegionProperties(changes, boardRegion, propertyValues))
            {
                LogWithCallback(changes, false, "UnknownError", "Cannot add \"" + changes.GetDisplayText() + "\"");
                return;
            }

            // This is set only after the lookup and any property writes have both succeeded.
            HasModifications = true;
            LogWithCallback(changes, true, "Success", "\"" + changes.GetDisplayText() + "\" added");
        }

        /// <inheritdoc />
        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            IPCB_BoardRegion? boardRegion = FindBoardRegionByHandle(DestinationBoard, changes.GetHandle());
            if (boardRegion is null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                    "Cannot update \"" + changes.GetDisplayText() + "\" because it was not found");
                return;
            }

            // Update applies only the properties that differ, converted into the same value form
            // that add uses.
            var propertyValues = DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();

            if (propertyValues.Any() && !SetBoardRegionProperties(changes, boardRegion, propertyValues))
            {
                LogWithCallback(changes, false, "UnknownError", "Cannot update \"" + changes.GetDisplayText() + "\"");
                return;
            }
            HasModifications = true;
            LogWithCallback(changes, true, "Success", "\"" + changes.GetDisplayText() + "\" updated");
        }

        /// <summary>
        /// Set the Locked3D value for a BoardRegion
        /// </summary>
        /// <param name="changes">The changes to apply</param>
        /// <param name="boardRegion">The BoardRegion to update</param>
        /// <param name="propValue">The property value containing new value</param>
        /// <returns>True if the value was set successfully</returns>
        private bool SetBoardRegionLocked3D(ICMP_ObjectDifference changes, IPCB_BoardRegion boardRegion, ICMP_PropertyValue propValue)
        {
            // SetBoolValue parses the text value and runs the lambda, and its result is returned.
            // The current state is compared first, so an equal value is never written back.
            return SetBoolValue(changes, propValue, value =>
            {
                if (boardRegion.GetState_Locked3D() != value)
                    boardRegion.SetState_Locked3D(value);
            });
        }

        /// <summary>
        /// Set the LayerStack for a BoardRegion
        /// </summary>
        private bool SetBoardRegionLayerStack(ICMP_ObjectDifference changes, IPCB_BoardRegion boardRegion, ICMP_PropertyValue propValue)
        {
            // boardRegion.GetState_Board()?.GetState_MasterStack().GetSubstack(name) expects value in prop as the full stack(not only subset) name. Split boardRegion has usingvalue from metadata
            IPCB_LayerStack? substack = boardRegion.GetState_Board()?.GetState_MasterStack().GetSubstack(propValue.GetMetadata());
            // The substack is looked up by metadata, but the message shows both parts joined by a
            // dash. For value "A" and metadata "B" it reads "A-B".
            if (substack is null)
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot find substack \"{propValue.GetValue()}-{propValue.GetMetadata()}\"");
                return false;
            }
            // Assigned only after a successful lookup, so a missing substack leaves the region's
            // current stack in place.
            boardRegion.SetState_LayerStack(substack);
            return true;
        }

        /// <summary>
        /// Sets properties on a board region
        /// </summary>
        private bool SetBoardRegionProperties(ICMP_ObjectDifference changes, IPCB_BoardRegion boardRegion, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            // An empty list counts as success here, so callers that skip the call on empty lists
            // see the same outcome.
            if (!propertyValues.Any())
                return true;

            // EndModify sits in the finally block, so the region leaves modify mode even when a
            // setter throws.
            boardRegion.BeginModify();
            try
            {
                // Counts the properties that were accepted. Ignored, unknown and unparsable ones
                // are not counted.
                int propertyCount = 0;

                foreach (var propValue in propertyValues)
                {
                    switch (propValue.GetName())
                    {
                        case PropertyNames.Name:
                            boardRegion.SetState_Name(propValue.GetValue());
                            propertyCount++;
                            break;

                        case "RegionPriority":
                            // SetIntValue parses the value as an integer. A parse failure skips
                            // the count and leaves the priority unchanged.
                            if (!SetIntValue(changes, propValue, value => boardRegion.SetState_Priority(value)))
                                break;
                            propertyCount++;
                            break;

                        case PropertyNames.CustomCoverlays:
                            if (!SetBoolValue(changes, propValue, value => boardRegion.SetState_CustomCoverlays(value)))
                                break;
                            propertyCount++;
                            break;

                        case PropertyNames.Locked3D:
                            if (!SetBoardRegionLocked3D(changes, boardRegion, propValue))
                                break;
                            propertyCount++;
                            break;

                        case PropertyNames.LayerStack:
                            if (!SetBoardRegionLayerStack(changes, boardRegion, propValue))
                                break;
                            propertyCount++;
                            break;

                        case PropertyNames.Geometry:
                            // Geometry is counted, so a change that carries only geometry still
                            // reports success.
                            propertyCount++;
                            break;

                        // Ignore these properties
                        case PropertyNames.UniqueId:
                        // UniqueId, Net and Layer are skipped silently, neither counted nor
                        // logged.
                        case PropertyNames.Net:
                        case PropertyNames.Layer:
                            break;

                        default:
                            // An unknown name is logged as a failure for that property alone. The
                            // loop goes on, and the change can still succeed through other
                            // properties.
                            LogWithCallback(changes, false, "NotImplemented",
                                $"Applier for property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                            break;
                    }
                }

                // For example, Name plus one unknown property gives a count of 1 and returns true.
                // A list holding only Net gives 0 and returns false, and the caller then logs
                // UnknownError.
                return propertyCount > 0;
            }
            finally
            {
                boardRegion.EndModify();
            }
        }
    }
}
