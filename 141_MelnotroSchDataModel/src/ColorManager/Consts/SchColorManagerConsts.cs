/*
 * Holds the default colours of the schematic and harness editors as compile-time uint constants,
 * grouped by area: the sheet, the editor background, selection and handles, drawing objects,
 * harness and layout items, functional blocks and documents. Most values fit in the low 24 bits;
 * HarnessWireNoColor alone fills all 32. Because they are const, their values are copied into each
 * assembly that uses them, so a change reaches a caller only when that caller is rebuilt.
 */
namespace Melnotro.Sch.DataModel.ColorManager.Consts
{
    public static class SchColorManagerConsts
    {
        /// <summary>
        /// The three Classic values equal SheetBorder, SheetArea and VisibleGrid below, but they
        /// are separate names, so changing one group does not move the other.
        /// </summary>
        public const uint ClassicSheetBorder = 0x000000;
        public const uint ClassicSheetArea = 0xF8FCFF;
        public const uint ClassicVisibleGrid = 0xEBF0F0;

        public const uint EditorGradient1 = 0xE3E3E3;
        public const uint EditorGradient2 = 0xC1C1C1;

        public const uint SheetArea = 0xF8FCFF;
        public const uint VisibleGrid = 0xEBF0F0;
        public const uint SheetBorder = 0x000000;
        /// <summary>
        /// ReferenceZone, TitleBlockHeader and TitleBlockData share SheetBorder's value but are
        /// distinct names, so each can be changed on its own.
        /// </summary>
        public const uint ReferenceZone = 0x000000;
        public const uint TitleBlockHeader = 0x000000;
        public const uint TitleBlockData = 0x000000;

        public const uint Cursor = 0x808080;
        /// <summary>
        /// Touching and Inside selections each have a border value and a fill value; the touching
        /// border shares its value with SelectionHandle and Resize.
        /// </summary>
        public const uint SelectionTouchingBorder = 0x00FF00;
        public const uint SelectionTouchingFill = 0xDDFFDD;
        public const uint SelectionInsideBorder = 0xFF9010;
        public const uint SelectionInsideFill = 0xFFF0E0;
        public const uint SelectionHandle = 0x00FF00;
        public const uint MultiSelectionHandle = 0xFFFF00;
        public const uint Resize = 0x00FF00;
        /// <summary>
        /// ActiveSelectionHandle shares its value with Error, Bezier, BlanketBorder,
        /// CompileMaskCollapse, Directive and DirectiveCollapse, so a search by value finds all of
        /// them.
        /// </summary>
        public const uint ActiveSelectionHandle = 0x0000FF;
        public const uint HandleBorder = 0x000000;
        public const uint CompilationMasked = 0xBCBEC0;
        public const uint ShadowBase = 0x000000;
        public const uint GridSpot = 0xA0B4B4;
        public const uint HotSpot = 0x3C74F9;
        public const uint Error = 0x0000FF;
        public const uint Disabled = 0x808080;
        public const uint BoxBorder = 0x000000;
        public const uint BoxFill = 0xFFFFFF;
        public const uint GraphicalBorder = 0xFF0000;
        public const uint GraphicalFill = 0xC0C0C0;
        public const uint Bezier = 0x0000FF;
        public const uint Polyline = 0x000000;
        public const uint Wire = 0x800000;
        public const uint BlanketBorder = 0x0000FF;
        public const uint BlanketFill = 0xFFFFFF;
        public const uint BlanketCollapse = 0xFFFFFF;
        public const uint CompileMaskBorder = 0x000080;
        public const uint CompileMaskFill = 0xFAFAFA;
        public const uint CompileMaskCollapse = 0x0000FF;
        public const uint Text = 0x800000;
        public const uint NetLabel = 0x000080;
        public const uint PowerObject = 0x000080;
        public const uint Harness = 0xC99E8F;
        public const uint HarnessArea = 0xFBF2ED;
        public const uint HarnessEntry = 0x703A00;
        public const uint HarnessSignal = 0xE7BCAD;
        public const uint Directive = 0x0000FF;
        /// <summary>
        /// Apart from EntryContainerFill, the Entry and Port groups use identical border, fill and
        /// text values, yet they stay separate constants.
        /// </summary>
        public const uint EntryContainerBorder = 0x000080;
        public const uint EntryContainerFill = 0x80FF80;
        public const uint EntryBorder = 0x000080;
        public const uint EntryFill = 0x80FFFF;
        public const uint EntryText = 0x000080;
        public const uint DeviceSheet = 0xA6F6C8;
        public const uint PortBorder = 0x000080;
        public const uint PortFill = 0x80FFFF;
        public const uint PortText = 0x000080;
        public const uint Probe = 0x808080;
        public const uint NoteBorder = 0x000000;
        public const uint NoteFill = 0x96FFFF;
        public const uint DirectiveCollapse = 0x0000FF;
        public const uint Pin = 0x000000;
        public const uint RectBorder = 0x000080;
        public const uint RectFill = 0xB0FFFF;
        public const uint ComponentGraphic = 0xFF0000;
        public const uint ComponentComment = 0x800000;
        public const uint Junction = 0x000080;
        public const uint LongText = 0x000000;
        /// <summary>
        /// These four values form text and background pairs for the active and inactive part pin
        /// states.
        /// </summary>
        public const uint ActivePartPinText = 0xE5E5E5;
        public const uint ActivePartPinBackground = 0x3B3B3B;
        public const uint InactivePartPinText = 0xBBBBBB;
        public const uint InactivePartPinBackground = 0x484848;
        public const uint HarnessDocumentColor = 0x202020;
        public const uint HarnessDocumentAreaColor = 0xFADFF2;
        /// <summary>
        /// The layout drawing area and the wiring diagram area share one value.
        /// </summary>
        public const uint HarnessLayoutDrawingAreaColor = 0xFFF3EC;
        public const uint HarnessWiringDiagramAreaColor = 0xFFF3EC;
        public const uint HarnessShieldColor = 0x633707;
        public const uint HarnessTwistColor = 0x3D340C;
        public const uint HarnessSpliceBorder = 0xC0C0C0;
        public const uint HarnessSpliceArea = 0xFFFFFF;
        public const uint HarnessCPBorder = 0xC0C0C0;
        public const uint HarnessCableColor = 0x134E27;
        public const uint NetItemConnectionLineColor = 0xFC2014;
        public const uint PartConnectionLineColor = 0x00C832;
        public const uint HarnessLayoutLabelArea = 0x00E5FF;
        public const uint HarnessLayoutLabelText = 0xFF0000;
        public const uint HarnessCoveringColor = 0x808080;
        public const uint HarnessCoveringBorder = 0x000000;
        public const uint HarnessWireBreakColor = 0x800000;
        public const uint FunctionalBlock = 0xFFFFFF;
        public const uint FunctionalBlockBorder = 0xDEDEE0;
        public const uint FunctionalBlockTextColor = 0x000000;
        public const uint EsdDocumentColor = 0x202020;
        public const uint EsdDocumentAreaColor = 0xF4F4F4;
        public const uint ReadOnlySelectionColor = 0xEB9E6D;
        /// <summary>
        /// This is the only constant above 0xFFFFFF. It sets all 32 bits, so it differs from
        /// BoxFill, HarnessSpliceArea and the other 0xFFFFFF values, and a comparison can tell it
        /// apart from them.
        /// </summary>
        public const uint HarnessWireNoColor = 0xFFFFFFFF;
    }
}
