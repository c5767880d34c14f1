/*
 * Holds the display names used by the schematic selection filter for each selectable object
 * category. It also holds the list of object ids for the drawing-object kinds. Everything is
 * static and read-only, so the class only supplies values and has no behavior.
 */
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.SelectionFilter
{
    /// <summary>
    /// notes: the string following the "SelectionObjectName" field is also used to find media.
    ///        either change the media file name or do not modify the string
    /// </summary>
    public static class SelectionObjectsConst
    {
        /// <summary>
        /// These are const, so their values are copied at compile time into every assembly that
        /// references them. Changing one requires rebuilding those callers as well as renaming any
        /// matching media.
        /// </summary>
        public const string SchSelectionObjectNameOther = "Other";
        public const string SchSelectionObjectNameComponent = "Components";
        public const string SchSelectionObjectNameWire = "Wires";
        public const string SchSelectionObjectNameBus = "Buses";
        public const string SchSelectionObjectNameSheetSymbol = "Sheet Symbols";
        public const string SchSelectionObjectNameFunctionalBlock = "Functional Blocks";
        public const string SchSelectionObjectNameFunctionalConnectionLines = "Functional Connection Lines";
        public const string SchSelectionObjectNameFunctionalTextFrame = "Functional Text Frame";
        public const string SchSelectionObjectNameNetLabel = "Net Labels";
        public const string SchSelectionObjectNamePort = "Ports";
        public const string SchSelectionObjectNamePower = "Power Ports";
        public const string SchSelectionObjectNameText = "Texts";
        public const string SchSelectionObjectNameDrawingObject = "Drawing Objects";
        public const string SchSelectionObjectNamePin = "Pins";
        public const string SchSelectionObjectNameLine = "Lines";
        public const string SchSelectionObjectNameArc = "Arcs";
        public const string SchSelectionObjectNameRectangle = "Rectangles";
        public const string SchSelectionObjectNameRegion = "Regions";
        public const string SchSelectionObjectNameParameter = "Parameters";
        public const string SchSelectionObjectNameSheetEntry = "Sheet Entries";
        public const string SchSelectionObjectNameBundle = "Bundles";
        public const string SchSelectionObjectNameConnectionPoint = "Connection Points";
        public const string SchSelectionObjectNameLayoutLabel = "Layout Labels";
        public const string SchSelectionObjectNameCovering = "Coverings";
        public const string SchSelectionObjectNameDesignator = "Designators";
        public const string SchSelectionObjectNameSplice = "Splices";
        public const string SchSelectionObjectNameTap = "Taps";
        public const string SchSelectionObjectNameCable = "Cables";
        public const string SchSelectionObjectNameTwist = "Twists";
        public const string SchSelectionObjectNameShield = "Shields";
        public const string SchSelectionObjectNameNoConnect = "No Connects";
        public const string SchSelectionObjectNameWireBreak = "Wire Breaks";

        /// <summary>
        /// Lists lines, polylines, polygons, rectangles, round rectangles, elliptical arcs, Bezier
        /// curves, ellipses and text frames. Membership checks such as Array.IndexOf or Contains do
        /// not depend on the order here.
        /// </summary>
        public static readonly TObjectId[] DrawingObjectsIds = { TObjectId.eLine,
                                                                    TObjectId.ePolyline,
                                                                    TObjectId.ePolygon,
                                                                    TObjectId.eRectangle,
                                                                    TObjectId.eRoundRectangle,
                                                                    TObjectId.eEllipticalArc,
                                                                    TObjectId.eBezier,
                                                                    TObjectId.eEllipticalArc,
                                                                    TObjectId.eEllipse,
                                                                    TObjectId.eTextFrame
                                                                };
    }
}
