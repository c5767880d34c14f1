/*
 * Applies update differences to the destination board's outline, then passes nested differences to
 * child appliers for split lines, bending lines and board regions, with the board as their parent.
 * When the board has no outline yet, one is rebuilt on the multi-layer before anything is read,
 * and the update fails only if the outline is still missing. Board origin and geometry are the
 * properties written, and geometry arrives as a JSON string in the property's metadata. Children
 * are processed only after the board's own properties succeed.
 */
using TeldeZa.Contracts;
using Melnotro.ChangesApplier.Pcb.Appliers;
using TeldeZa.Helpers;
using RT_ClientServerInterface;
using RT_Comparison.Data;
using RT_Comparison.Interfaces;
using RT_LoggerInterfaces;
using RT_PCB;
using static TeldeZa.Helpers.EdpHelper;

namespace Melnotro.ChangesApplier.Pcb.Appliers
{
    /// <summary>
    /// Applies changes to Board Shape (Board Outline) in PCB documents
    /// </summary>
    internal class BoardShapeChangesApplier : BaseWithChildrenChangesApplier
    {
        /// <summary>
        /// Initializes a new instance of the BoardShapeChangesApplier class
        /// </summary>
        /// <param name="client">EDP client interface</param>
        /// <param name="logger">Logger interface</param>
        public BoardShapeChangesApplier(IClient client, ILogger? logger = null)
            : base(client, logger)
        {
        }

        /// <inheritdoc />
        public override bool IsSupportedObjectKind(string objectKind)
        {
            // Only the exact, case-sensitive kind string is accepted.
            return objectKind == "BoardShape";
        }

        /// <inheritdoc />
        protected override void RegisterChildrenAppliers()
        {
            // The base registrations come first, and the three child appliers are appended after
            // them in this order.
            base.RegisterChildrenAppliers();
            ChildrenAppliers.Add(new SplitLineChangesApplier(Client, Logger));
            ChildrenAppliers.Add(new BendingLineChangesApplier(Client, Logger));
            ChildrenAppliers.Add(new BoardRegionChangesApplier(Client, Logger));
        }

        /// <inheritdoc />
        protected override void HandleUpdateObject(ICMP_ObjectDifference changes, object? parentObject = null)
        {
            // When no source board this->DestinationBoard.BeginModify has no effect BEFORE first split line/bending line is created
            // what leads to not saving modified board. To prevent that call DestinationBoard.RebuildBoardOutline    
            if (DestinationBoard.GetState_BoardOutline() == null)
                DestinationBoard.RebuildBoardOutline(EdpHelper.ToV7_Layer(TV6_Layer.eV6_MultiLayer));

            // This re-check catches the case where the rebuild still produced no outline.
            if (DestinationBoard.GetState_BoardOutline() is null)
            {
                LogWithCallback(changes, false, "TargetNotFound",
                    "Cannot update \"" + changes.GetDisplayText() + "\" because it is null");
                return;
            }

            // Only the differing properties are applied, converted to values.
            var propertyValues = DiffHelper.ConvertToPropertyValues(DiffHelper.EnumeratePropertyDifferences(changes)).ToList();
            // An empty list skips the setter, and the children are still processed.
            if (propertyValues.Any() && !SetBoardShapeProperties(changes, DestinationBoard, propertyValues))
            {
                LogWithCallback(changes, false, "UnknownError", "Cannot update \"" + changes.GetDisplayText() + "\"");
                return;
            }

            // This is reached only when the board's own properties succeeded or were empty, so a
            // failed property write leaves every child change unapplied.
            ProcessChildren(GetChildrenChanges(changes), DestinationBoard);

            HasModifications = true;
            LogWithCallback(changes, true, "Success", "Class \"" + changes.GetDisplayText() + "\" updated");
        }

        /// <summary>
        /// Sets the Board Shape geometry
        /// </summary>
        private bool SetBoardShapeGeometry(IPCB_Board board, string jsonGeometryStr)
        {
            // Without an outline, false is returned before the JSON is parsed.
            IPCB_BoardOutline? boardOutline = board.GetState_BoardOutline();
            if (boardOutline is null)
                return false;

            // The returned result becomes the geometry property's success flag.
            return CommonHelper.SetGeometryFromJsonString(boardOutline, Client, jsonGeometryStr);
        }

        /// <summary>
        /// Sets properties on a Board Shape
        /// </summary>
        private bool SetBoardShapeProperties(ICMP_ObjectDifference changes, IPCB_Board board, IEnumerable<ICMP_PropertyValue> propertyValues)
        {
            if (!propertyValues.Any())
                return true;

            int validPropertyCount = 0;
            foreach (var propValue in propertyValues)
            {
                switch (propValue.GetName())
                {
                    case PropertyNames.BoardOrigin:
                        // SetLocation parses the location and hands over x and y, which are set
                        // together as the board origin. A parse failure skips the count.
                        if (!SetLocation(changes, propValue, (x, y) =>
                        {
                            board.SetState_XOrigin(x);
                            board.SetState_YOrigin(y);
                        }))
                            break;
                        validPropertyCount++;
                        break;

                    case "Geometry":
                        // Only geometry is wrapped. An exception is logged, the property is left
                        // uncounted, and the loop moves on to the remaining properties.
                        try
                        {
                            // The JSON is taken from the metadata, not from the display value.
                            if (SetBoardShapeGeometry(board, propValue.GetMetadata()))
                                validPropertyCount++;
                        }
                        catch (Exception ex)
                        {
                            LogWithCallback(changes, false, "UnknownError", "Error while changing board shape: \"" + ex.Message + "\"");
                        }
                        break;

                    // SizeX and SizeY are ignored without a log entry.
                    case "SizeX":
                    case "SizeY":
                        break;

                    default:
                        // An unknown property is logged, and the other properties are still
                        // applied.
                        LogWithCallback(changes, false, "NotImplemented",
                            $"Applier for property \"{propValue.GetName()}\" of \"{changes.GetDisplayText()}\" not implemented");
                        break;
                }
            }

            // For example, a valid origin plus a geometry that throws gives a count of 1 and
            // returns true. Only SizeX and SizeY give 0 and return false, which makes the update
            // fail.
            return validPropertyCount > 0;
        }
    }
}
