/*
 * Adds and removes split lines of the destination board's outline, which divide the board into
 * split regions. Additions build the line from the FromPoint and ToPoint property values. Removals
 * find the existing line by matching its handle against the difference's handle. Both paths set
 * HasModifications, and Flush later rebuilds the split board regions once for the whole batch and
 * clears the flag, so Flush is meant to run after the add and remove calls. Update differences are
 * accepted but change nothing.
 */
using Melnotro.ChangesApplier.Pcb.Appliers;
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using RT_ClientServerInterface;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using System.Linq;
using static Melnotro.ChangesApplier.Pcb.CommonHelper;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    /// <summary>
    /// Applier for SplitLine changes
    /// </summary>
    internal class SplitLineChangesApplier : BaseChangesApplier
    {
        /// <summary>
        /// Создает экземпляр SplitLine changes applier
        /// </summary>
        /// <param name="client">Melnotro client</param>
        /// <param name="logger">Logger (opt)</param>
        public SplitLineChangesApplier(IClient client, ILogger? logger = null) : base(client, logger)
        {
        }
        public override bool IsSupportedObjectKind(string objectKind)
        {
            return objectKind == "SplitLine";
        }
        /// <summary>
        /// Linear search over the outline's split lines; returns the first line whose handle
        /// matches, or null when none does.
        /// </summary>
        private IPCB_SplitBoardRegionLine? FindSplitLineByHandle(IPCB_Board board, string handle)
        {
            return board.GetState_BoardOutline().GetSplitLines()
                                        .Where(l => l.GetHandle() == handle)
                                        .FirstOrDefault();
        }
        protected override void HandleAddObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            var boardOutline = DestinationBoard.GetState_BoardOutline();
            if (boardOutline == null)
            {
                LogWithCallback(changes, false, ErrorCodes.InvalidArgument, $"Cannot add \"{changes.GetDisplayText()}\" because board outline is null");
                return;
            }
            // Both endpoints are required; if either property is missing, nothing is created and
            // the failure is logged as an invalid argument.
            var allPropValues = changes.EnumeratePropertyValues().ToList();
            var fromPointProp = allPropValues.Where(p => p.GetName() == PropertyNames.FromPoint).FirstOrDefault();
            var toPointProp = allPropValues.Where(p => p.GetName() == PropertyNames.ToPoint).FirstOrDefault();
            if (fromPointProp is null || toPointProp is null)
            {
                LogWithCallback(changes, false, ErrorCodes.InvalidArgument, $"Cannot add \"{changes.GetDisplayText()}\" because from/to point properties not found");
                return;
            }

            TCoordPoint fromPoint = new();
            // If an endpoint value cannot be converted, the method returns here without creating a
            // line and without logging a result of its own.
            if (!SetLocation(changes, fromPointProp, (x, y) => { fromPoint.x = x; fromPoint.y = y; }))
            {
                return;
            }
            TCoordPoint toPoint = new();
            if (!SetLocation(changes, toPointProp, (x, y) => { toPoint.x = x; toPoint.y = y; }))
            {
                return;
            }
            boardOutline.CreateSplitLine(fromPoint, toPoint);
            HasModifications = true;
            LogWithCallback(changes, true, ErrorCodes.Success, $"\"{changes.GetDisplayText()}\" added");
        }
        protected override void HandleRemoveObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            var boardOutline = DestinationBoard.GetState_BoardOutline();
            if (boardOutline == null)
            {
                LogWithCallback(changes, false, ErrorCodes.InvalidArgument, $"Cannot remove \"{changes.GetDisplayText()}\" because board outline is null");
                return;
            }

            // Looks the line up by the handle carried in the difference; a missing line is
            // reported as TargetNotFound and leaves HasModifications unchanged.
            var targetObject = FindSplitLineByHandle(DestinationBoard, changes.GetHandle());
            if (targetObject is null)
            {
                LogWithCallback(changes, false, ErrorCodes.TargetNotFound, $"Cannot remove \"{changes.GetDisplayText()}\" because it was not found");
                return;
            }

            boardOutline.DeleteSplitLine(targetObject);
            HasModifications = true;
            LogWithCallback(changes, true, ErrorCodes.Success, $"\"{changes.GetDisplayText()}\" removed");
        }
        /// <summary>
        /// Update differences for split lines produce no change, no log entry and no modification
        /// flag.
        /// </summary>
        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            // Not implemented
        }

        public override void Flush()
        {
            // Rebuilding only when something changed avoids a needless regeneration. Resetting the
            // flag afterwards makes a second Flush with no new changes do nothing.
            if (HasModifications)
            {
                // Обновляем  геометрию плат
                DestinationBoard.RebuildSplitBoardRegions(false);
                HasModifications = false;
            }
        }
    }
}
