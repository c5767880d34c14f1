/*
 * Applies added, removed and updated bending lines to the destination board. Additions find the
 * target board region by handle, create the line between the FromPoint and ToPoint locations, and
 * then set the fold index, radius and angle. Removals find the line by handle in the board outline
 * and delete it from whichever board region holds a line with that handle. Updates set only the
 * changed property values. Each outcome is reported through LogWithCallback, and only the success
 * paths set HasModifications.
 */
using TeldeZa.Helpers;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using RT_ClientServerInterface;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    internal class BendingLineChangesApplier : BaseChangesApplier
    {
        public BendingLineChangesApplier(RT_ClientServerInterface.IClient client, ILogger logger = null) : base(client, logger) { }

        public override bool IsSupportedObjectKind(string objectKind)
        {
            return objectKind == "BendingLine";
        }

        /// <summary>
        /// Searches only the board outline's bending lines and returns null when no handle matches.
        /// </summary>
        private IPCB_BendingLine FindBendingLineByHandle(IPCB_Board board, string handle)
        {
            return EdpHelper.GetBendingLines(board.GetState_BoardOutline())
                .Where(l => PcbHandles.GetHandle(l) == handle)
                .FirstOrDefault();
        }


        /// <summary>
        /// Scans every board region and deletes the first bending line whose handle equals the
        /// target's, then returns true. It returns false when no region holds such a line, and the
        /// caller reports that as not found.
        /// </summary>
        private bool RemoveBendingLine(IPCB_Board board, IPCB_BendingLine bendingLineToRemove)
        {
            foreach (var boardRegion in EdpHelper.GetBoardRegions(board))
            {
                for (int i = 0; i < boardRegion.GetState_BendingLinesCount(); i++)
                {
                    if (PcbHandles.GetHandle(boardRegion.GetBendingLines(i)) == PcbHandles.GetHandle(bendingLineToRemove))
                    {
                        boardRegion.DeleteBendingLine(boardRegion.GetBendingLines(i));
                        return true;
                    }
                }
            }

            return false;
        }

        protected override void HandleAddObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            var propElements = DiffHelper.EnumeratePropertyValues(changes).ToList();

            var fromPointProp = DiffHelper.FindPropertyByName(propElements, "FromPoint");
            var toPointProp = DiffHelper.FindPropertyByName(propElements, "ToPoint");
            // Both endpoints are required, because the line cannot be created without them.
            if (fromPointProp == null || toPointProp == null)
            {
                LogWithCallback(changes, false, "InvalidArgument",
                    $"Cannot add \"{changes.GetDisplayText()}\" because \"FromPoint/ToPoint\" properties not found");
                return;
            }

            TCoordPoint fromPoint = new TCoordPoint();
            // Each lambda copies the parsed x and y into its point. The method stops here when
            // SetLocation returns false.
            if (!SetLocation(changes, fromPointProp, (x, y) => { fromPoint.x = x; fromPoint.y = y; }))
                return;
            TCoordPoint toPoint = new TCoordPoint();
            if (!SetLocation(changes, toPointProp, (x, y) => { toPoint.x = x; toPoint.y = y; }))
                return;

            var boardRegionProp = DiffHelper.FindPropertyByName(propElements, "BoardRegion");
            if (boardRegionProp == null)
            {
                LogWithCallback(changes, false, "InvalidArgument",
                    $"Cannot add \"{changes.GetDisplayText()}\" because \"BoardRegion\" property not found");
                return;
            }

            // The region is matched on the property's metadata, which holds the handle. The
            // property's value only appears in the error text.
            var boardRegion = EdpHelper.GetBoardRegions(DestinationBoard)
                .Where(r => PcbHandles.GetHandle(r) == boardRegionProp.GetMetadata())
                .FirstOrDefault();
            if (boardRegion == null)
            {
                LogWithCallback(changes, false, "InvalidArgument",
                    $"Cannot add \"{changes.GetDisplayText()}\" because board region \"{boardRegionProp.GetValue()}-{boardRegionProp.GetMetadata()}\" not found");
                return;
            }

            // The line is created with zero fold index, radius and angle, and
            // SetBendingLinePropeties then overwrites them from the properties.
            var bendingLine = (IPCB_BendingLine)boardRegion.CreateBendingLine(fromPoint, toPoint, 0, 0, 0);
            if (propElements.Any() && !SetBendingLinePropeties(changes, bendingLine, propElements))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot update \"{changes.GetDisplayText()}\"");
                return;
            }

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" added");
        }

        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            // The handle comes from the difference itself, not from its properties.
            var bendingLineToRemove = FindBendingLineByHandle(DestinationBoard, changes.GetHandle());
            if (bendingLineToRemove == null || !RemoveBendingLine(DestinationBoard, bendingLineToRemove))
            {
                LogWithCallback(changes, false, "TargetNotFound", $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" removed");
        }

        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object parentObject = null)
        {
            // FindBendingLineByHandle reads the board outline, so a null outline is rejected
            // before the lookup.
            if (DestinationBoard.GetState_BoardOutline() == null)
            {
                LogWithCallback(changes, false, "InvalidArgument", $"Cannot remove \"{changes.GetDisplayText()}\" because board outline is null");
                return;
            }

            var bendingLine = FindBendingLineByHandle(DestinationBoard, changes.GetHandle());
            if (bendingLine == null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                    $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            // Property differences are turned into values, so only properties that actually
            // changed are written to the existing line.
            var propValues = DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();
            if (propValues.Any() && !SetBendingLinePropeties(changes, bendingLine, propValues))
            {
                LogWithCallback(changes, false, "UnknownError", $"Cannot update \"{changes.GetDisplayText()}\"");
                return;
            }

            HasModifications = true;
            LogWithCallback(changes, true, "Success", $"\"{changes.GetDisplayText()}\" updated");
        }

        /// <summary>
        /// Returns true for empty input. Otherwise it returns true only when at least one supported
        /// property was applied. For example, if FoldIndex succeeds and BendingAngle fails, the
        /// count is 1 and the result is true.
        /// </summary>
        private bool SetBendingLinePropeties(ICMP_ObjectDifference changes, IPCB_BendingLine bendingLine, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            if (!propertyValues.Any())
                return true;

            int changedPropCount = 0;
            foreach (var prop in propertyValues)
            {
                switch (prop.GetName())
                {
                    case "FoldIndex":
                        // When a setter fails, continue moves on to the next property without
                        // counting this one.
                        if (!SetIntValue(changes, prop, v => bendingLine.SetState_FoldIndex(v)))
                            continue;
                        changedPropCount++;
                        break;
                    case "BendingRadius":
                        // The radius is set as a coordinate value, while the angle at BendingAngle
                        // is set through the angle parser.
                        if (!SetCoordValue(changes, prop, v => bendingLine.SetState_Radius(v)))
                            continue;
                        changedPropCount++;
                        break;
                    case "BendingAngle":
                        if (!SetAngleValue(changes, prop, v => bendingLine.SetState_Angle(v)))
                            continue;
                        changedPropCount++;
                        break;
                    // The location and region properties are used only when the line is created,
                    // so they are skipped without counting.
                    case "FromPoint":
                    case "ToPoint":
                    case "BoardRegion":
                        continue;
                    default:
                        // Unknown property names are reported one by one, but they don't stop the
                        // remaining properties.
                        LogWithCallback(changes, false, "NotImplemented", $"Applier for property \"{prop.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                        continue;
                }
            }

            return changedPropCount > 0;
        }

    }
}
