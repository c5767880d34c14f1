/*
 * Builds the schematic editor's default lengths as tables keyed by unit system and stored in
 * internal units, plus its size-indexed line, bus, junction and drag-step tables and fixed arrays
 * of object kinds grouped by role. Every length goes through one of two private builders. PerUnit
 * turns a mil figure and a millimetre figure into an imperial entry and a metric entry. PerSize
 * scales four whole-mil figures to the four TSize steps. All fields are static readonly and are
 * built once, in the order they are written in this file, when the class is first used. The
 * object-kind arrays are separate literals, so a subset relation between two of them holds only
 * while both are edited to match.
 */
using System;
using System.Collections.Generic;

namespace Rt_Schematic
{
    /// <summary>
    /// The schematic editor's default sizes per unit system (internal units, 10000 to the mil;
    /// imperial defaults in round mils, metric ones in round millimetres), its size-indexed
    /// widths, junction sizes and drag steps, and the object kinds that make up its spatial,
    /// wire, connective, net-identifier, entry and library primitive sets. Stand-in values of the
    /// host's tables, in the scale of the line widths the data model uses (small 10 mil, medium 30,
    /// large 50).
    /// </summary>
    public partial class Consts
    {
        /// <summary>
        /// Returns a two-entry table. The imperial entry is the mil figure times 10000. The metric
        /// entry first converts millimetres to mils by dividing by 0.0254, then applies the same
        /// scaling. Both are rounded with Math.Round's default round-half-to-even rule before the
        /// int cast. The two entries therefore differ slightly: 300 mils gives 3000000, while 7.5
        /// mm gives 295.2756 mils and so 2952756. Figures above about 214748 mils would not fit in
        /// an int.
        /// </summary>
        private static IReadOnlyDictionary<TUnitSystem, int> PerUnit(double mils, double millimetres)
        {
            // A fresh Dictionary is built on every call, so no two fields share a table, and each
            // table always has exactly the two TUnitSystem keys.
            return new Dictionary<TUnitSystem, int>
            {
                { TUnitSystem.eImperial, (int)Math.Round(mils * 10000) },
                { TUnitSystem.eMetric, (int)Math.Round(millimetres / 0.0254 * 10000) },
            };
        }

        /// <summary>
        /// Maps four whole-mil figures, in the order zero, small, medium, large, to internal units
        /// by multiplying by 10000, with no rounding needed: 30 mils becomes 300000. Passing fewer
        /// than four figures throws IndexOutOfRangeException when the field is built. Figures after
        /// the fourth are ignored.
        /// </summary>
        private static IReadOnlyDictionary<TSize, int> PerSize(params int[] mils)
        {
            return new Dictionary<TSize, int>
            {
                { TSize.eZeroSize, mils[0] * 10000 },
                { TSize.eSmall, mils[1] * 10000 },
                { TSize.eMedium, mils[2] * 10000 },
                { TSize.eLarge, mils[3] * 10000 },
            };
        }

        /// <summary>
        /// Pairs 300 mils (3000000) with 7.5 mm (2952756). Most lengths below pair a round mil
        /// figure with a nearby round millimetre figure, so switching systems moves a default by a
        /// little under 2 percent.
        /// </summary>
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultPinLength = PerUnit(300, 7.5);
        /// <summary>
        /// 50 mils is 500000 internal units. 1.25 mm is 49.2126 mils, which becomes 492126.
        /// </summary>
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultPinNameHorizontalMargin = PerUnit(50, 1.25);
        /// <summary>
        /// PerUnit(0, 0) gives 0 under both keys; the rounding and conversion leave zero unchanged.
        /// </summary>
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultPinNameVerticalMargin = PerUnit(0, 0);
        /// <summary>
        /// 80 mils gives 800000. 2 mm is 78.7402 mils, which rounds to 787402.
        /// </summary>
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultPinDesignatorHorizontalMargin = PerUnit(80, 2);
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultPinDesignatorVerticalMargin = PerUnit(0, 0);
        /// <summary>
        /// The arc, circle and ellipse primary radii all use 100 mils (1000000) against 2.5 mm
        /// (984252). They are separate tables, so changing one radius leaves the others as they
        /// are.
        /// </summary>
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultArcRadius = PerUnit(100, 2.5);
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultCircleRadius = PerUnit(100, 2.5);
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultEllipseRadius = PerUnit(100, 2.5);
        /// <summary>
        /// The secondary radii are half the primary ones in both systems: 50 mils and 1.25 mm.
        /// </summary>
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultEllipseSecondaryRadius = PerUnit(50, 1.25);
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultEllipticalArcSecondaryRadius = PerUnit(50, 1.25);
        /// <summary>
        /// The default rectangle spans 500 by 300 mils, or 12.5 by 7.5 mm.
        /// </summary>
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultRectangleCornerX = PerUnit(500, 12.5);
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultRectangleCornerY = PerUnit(300, 7.5);
        /// <summary>
        /// Each corner radius is 200 mils (2000000), or 5 mm (1968504), on both axes.
        /// </summary>
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultRoundRectCornerXRadius = PerUnit(200, 5);
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultRoundRectCornerYRadius = PerUnit(200, 5);
        /// <summary>
        /// The sheet symbol and the rectangular group both default to 1000 by 800 mils, or 25 by 20
        /// mm. The figures are written out twice, so editing one pair does not move the other.
        /// </summary>
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultSheetSymbolXSize = PerUnit(1000, 25);
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultSheetSymbolYSize = PerUnit(800, 20);
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cRectangularGroupDefaultXSize = PerUnit(1000, 25);
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cRectangularGroupDefaultYSize = PerUnit(800, 20);
        /// <summary>
        /// The label box is 1000 by 300 mils, or 25 by 7.5 mm.
        /// </summary>
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultLabelXSize = PerUnit(1000, 25);
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultLabelYSize = PerUnit(300, 7.5);
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cBusEntryLength = PerUnit(100, 2.5);
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultSheetFileNamePosition = PerUnit(100, 2.5);
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cHarnessEntryMinOffset = PerUnit(100, 2.5);
        /// <summary>
        /// These are the largest figures in the file. 15000 mils gives 150000000, and 380 mm gives
        /// 149606299, both well inside the int range.
        /// </summary>
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultCustomSizeX_Sheet = PerUnit(15000, 380);
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultCustomSizeY_Sheet = PerUnit(9500, 240);
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultCustomMarginWidth = PerUnit(200, 5);
        /// <summary>
        /// 40 mils gives 400000. 1 mm is 39.37 mils, which gives 393701.
        /// </summary>
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultElectricalGridSize_3 = PerUnit(40, 1);
        /// <summary>
        /// One mil is 10000 internal units. 0.025 mm is 0.98425 mils, which rounds to 9843.
        /// </summary>
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cSchInternalTolerance = PerUnit(1, 0.025);

        /// <summary>The IEEE symbols' scale at placement (a percentage), the same in both systems.</summary>
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultIEESymbolScale = new Dictionary<TUnitSystem, int>
        {
            { TUnitSystem.eImperial, 100 },
            { TUnitSystem.eMetric, 100 },
        };

        /// <summary>
        /// Maps each unit system to the TUnit member of the same name.
        /// </summary>
        public static readonly IReadOnlyDictionary<TUnitSystem, TUnit> cDefaultUnit = new Dictionary<TUnitSystem, TUnit>
        {
            { TUnitSystem.eImperial, TUnit.eImperial },
            { TUnitSystem.eMetric, TUnit.eMetric },
        };

        /// <summary>The extensions of the default primitives files, beside the harness's ".hardft".</summary>
        public static readonly IReadOnlyDictionary<TUnitSystem, string> cDefaultPrimitivesFileExtension = new Dictionary<TUnitSystem, string>
        {
            { TUnitSystem.eImperial, ".dft" },
            { TUnitSystem.eMetric, ".mdft" },
        };

        /// <summary>
        /// Per size, in internal units: 0, 100000, 300000 and 500000.
        /// </summary>
        public static readonly IReadOnlyDictionary<TSize, int> LineWidthArrayC = PerSize(0, 10, 30, 50);
        /// <summary>
        /// Each bus width is 20 mils more than the line width of the same size: 20, 30, 50 and 70
        /// mils.
        /// </summary>
        public static readonly IReadOnlyDictionary<TSize, int> BusLineWidthArrayC = PerSize(20, 30, 50, 70);
        /// <summary>
        /// Junction sizes for the zero, small, medium and large steps are 20, 40, 70 and 100 mils.
        /// </summary>
        public static readonly IReadOnlyDictionary<TSize, int> cJunctionSizeArray = PerSize(20, 40, 70, 100);
        /// <summary>
        /// Each entry is exactly half the matching cJunctionSizeArray entry (70 mils gives 35). The
        /// halves are written out rather than derived, so the two tables must be edited together.
        /// </summary>
        public static readonly IReadOnlyDictionary<TSize, int> cHalfJunctionSizeArray = PerSize(10, 20, 35, 50);
        /// <summary>
        /// Holds the same figures as cJunctionSizeArray, but in a separate table.
        /// </summary>
        public static readonly IReadOnlyDictionary<TSize, int> cDragJunctionSizeArray = PerSize(20, 40, 70, 100);
        /// <summary>
        /// Drag steps of 1, 5, 10 and 50 mils become 10000, 50000, 100000 and 500000.
        /// </summary>
        public static readonly IReadOnlyDictionary<TSize, int> cDragStepArray = PerSize(1, 5, 10, 50);

        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultSheetEntryGridSize = PerUnit(100, 2.5);
        /// <summary>
        /// 500 mils gives 5000000. 12.5 mm gives 4921260.
        /// </summary>
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefaultPortWidth = PerUnit(500, 12.5);
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cMinSheetSymbolBorderGap = PerUnit(100, 2.5);
        /// <summary>
        /// 20 mils gives 200000. 0.5 mm is 19.685 mils, which becomes 196850.
        /// </summary>
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefafultVirtualParameterCornerRadius = PerUnit(20, 0.5);
        /// <summary>
        /// 10 mils gives 100000. 0.25 mm gives 98425.
        /// </summary>
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefafultVirtualParameterBorderSize = PerUnit(10, 0.25);
        public static readonly IReadOnlyDictionary<TUnitSystem, int> cDefafultVirtualParameterGapSize = PerUnit(20, 0.5);
        /// <summary>
        /// Holds the same figures as LineWidthArrayC, but kept as its own table.
        /// </summary>
        public static readonly IReadOnlyDictionary<TSize, int> cSymbolLineWidthArray = PerSize(0, 10, 30, 50);

        /// <summary>The schematic's drawing primitives: the objects placed on a sheet.</summary>
        public static readonly TObjectId[] SchPrimitiveArray = SpatialObjectsArray;

        /// <summary>The objects shown on a sheet that no file holds (a component's virtual parameters).</summary>
        public static readonly TObjectId[] VirtualObjectsSet = { TObjectId.eVirtualParameter };

        /// <summary>Half the arm of each no-connect symbol.</summary>
        public static readonly IReadOnlyDictionary<TNoERCSymbol, int> cNoERCSymbolHalfLengths = new Dictionary<TNoERCSymbol, int>
        {
            { TNoERCSymbol.eNoERCSymbolCrossThin, 300000 },
            { TNoERCSymbol.eNoERCSymbolCrossThick, 300000 },
            { TNoERCSymbol.eNoERCSymbolCrossSmall, 200000 },
            { TNoERCSymbol.eNoERCSymbolCheckBox, 300000 },
            { TNoERCSymbol.eNoERCSymbolTriangle, 300000 },
        };

        /// <summary>The power-port styles that draw a ground.</summary>
        public static readonly TPowerObjectStyle[] cGroundTypeSet =
        {
            TPowerObjectStyle.ePowerGndPower, TPowerObjectStyle.ePowerGndSignal, TPowerObjectStyle.ePowerGndEarth,
            TPowerObjectStyle.eGOSTPowerGndPower, TPowerObjectStyle.eGOSTPowerGndEarth,
        };

        /// <summary>The objects placed on a sheet at a location of their own.</summary>
        public static readonly TObjectId[] SpatialObjectsArray =
        {
            TObjectId.eNote, TObjectId.eProbe, TObjectId.eRectangle, TObjectId.eLine, TObjectId.eConnectionLine, TObjectId.eBusEntry,
            TObjectId.eArc, TObjectId.eEllipticalArc, TObjectId.eRoundRectangle, TObjectId.eImage, TObjectId.ePie, TObjectId.eTextFrame,
            TObjectId.eRichTextDocument, TObjectId.eEllipse, TObjectId.eJunction, TObjectId.ePolygon, TObjectId.ePolyline, TObjectId.eWire,
            TObjectId.eBus, TObjectId.eBezier, TObjectId.eLabel, TObjectId.eHyperlink, TObjectId.eNetLabel, TObjectId.eDesignator,
            TObjectId.eSchComponent, TObjectId.eParameter, TObjectId.eParameterSet, TObjectId.eSheetName, TObjectId.eSheetFileName,
            TObjectId.eSymbol, TObjectId.eNoERC, TObjectId.eErrorMarker, TObjectId.ePin, TObjectId.ePort, TObjectId.ePowerObject,
            TObjectId.eSheetEntry, TObjectId.eSheetSymbol, TObjectId.eTaskHolder, TObjectId.eCrossSheetConnector, TObjectId.eCompileMask,
            TObjectId.eHarnessConnector, TObjectId.eHarnessEntry, TObjectId.eHarnessConnectorType, TObjectId.eSignalHarness,
            TObjectId.eBlanket, TObjectId.eCommentThread, TObjectId.eReuseSheetSymbol,
        };

        /// <summary>
        /// The multi-vertex kinds. Every one of them is also in SpatialObjectsArray, and the three
        /// kinds in WireObjectsArray are among them.
        /// </summary>
        public static readonly TObjectId[] PolygonObjectsArray = { TObjectId.ePolygon, TObjectId.ePolyline, TObjectId.eWire, TObjectId.eBus, TObjectId.eBezier, TObjectId.eSignalHarness };

        /// <summary>
        /// The three kinds here also appear in both PolygonObjectsArray and ConnectiveObjectsArray.
        /// </summary>
        public static readonly TObjectId[] WireObjectsArray = { TObjectId.eWire, TObjectId.eBus, TObjectId.eSignalHarness };

        /// <summary>
        /// Every kind here is also in SpatialObjectsArray. The set contains all of WireObjectsArray
        /// and all of NetIdentifierObjectsArray.
        /// </summary>
        public static readonly TObjectId[] ConnectiveObjectsArray =
        {
            TObjectId.eWire, TObjectId.eBus, TObjectId.eBusEntry, TObjectId.eJunction, TObjectId.eNetLabel, TObjectId.ePort,
            TObjectId.ePowerObject, TObjectId.eCrossSheetConnector, TObjectId.ePin, TObjectId.eSheetEntry, TObjectId.eHarnessConnector,
            TObjectId.eHarnessEntry, TObjectId.eSignalHarness,
        };

        /// <summary>
        /// A subset of ConnectiveObjectsArray that includes both kinds in EntryObjectsArray.
        /// </summary>
        public static readonly TObjectId[] NetIdentifierObjectsArray =
        {
            TObjectId.eNetLabel, TObjectId.ePort, TObjectId.ePowerObject, TObjectId.eCrossSheetConnector, TObjectId.eSheetEntry, TObjectId.eHarnessEntry,
        };

        /// <summary>The directives and marks that go with the drawing: no-ERCs, probes, compile masks, blankets and parameter sets.</summary>
        public static readonly TObjectId[] AdditionalObjectsArray = { TObjectId.eNoERC, TObjectId.eProbe, TObjectId.eCompileMask, TObjectId.eBlanket, TObjectId.eParameterSet };

        /// <summary>
        /// Both kinds are also in NetIdentifierObjectsArray.
        /// </summary>
        public static readonly TObjectId[] EntryObjectsArray = { TObjectId.eSheetEntry, TObjectId.eHarnessEntry };

        /// <summary>
        /// A one-element subset of EntryObjectsArray.
        /// </summary>
        public static readonly TObjectId[] SheetEntryObjectsArray = { TObjectId.eSheetEntry };

        /// <summary>
        /// Both the plain and the reuse sheet symbol kinds are also in SpatialObjectsArray.
        /// </summary>
        public static readonly TObjectId[] SheetSymbolObjectsArray = { TObjectId.eSheetSymbol, TObjectId.eReuseSheetSymbol };

        /// <summary>The primitives a library component is drawn with.</summary>
        public static readonly TObjectId[] LibPrimitiveArray =
        {
            TObjectId.eRectangle, TObjectId.eLine, TObjectId.eArc, TObjectId.eEllipticalArc, TObjectId.eRoundRectangle, TObjectId.eImage,
            TObjectId.ePie, TObjectId.eTextFrame, TObjectId.eEllipse, TObjectId.ePolygon, TObjectId.ePolyline, TObjectId.eBezier,
            TObjectId.eLabel, TObjectId.ePin, TObjectId.eParameter, TObjectId.eSymbol, TObjectId.eDesignator,
        };

        /// <summary>The objects that may be edited inside a placed reuse block.</summary>
        public static readonly TObjectId[] ReuseBlockEditableObjectsArray = { TObjectId.eDesignator, TObjectId.eParameter, TObjectId.eNetLabel, TObjectId.ePort };

        /// <summary>The objects the user cannot select on their own.</summary>
        public static readonly TObjectId[] cNonSelectableObjects = { TObjectId.eErrorMarker, TObjectId.eTemplate };

        /// <summary>The texts that belong to another object (its designator, parameters and sheet names).</summary>
        public static readonly TObjectId[] cComplexTextObjectSet = { TObjectId.eDesignator, TObjectId.eParameter, TObjectId.eSheetName, TObjectId.eSheetFileName };
    }
}
