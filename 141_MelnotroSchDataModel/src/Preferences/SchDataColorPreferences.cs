/*
 * Keeps one process-wide table of default colors, one uint per kind of schematic item, each behind
 * a getter and a setter. Instance creates the single object on first access, and its private
 * constructor calls Initialize, so the built-in values are in place before any getter can be
 * reached. SetDefault methods such as those of SchDataBezier, SchDataBlanket, SchDataCompileMask,
 * SchDataBasicEntry and SchDataBusEntry read these getters when they run, so a setter call changes
 * the defaults of objects defaulted afterwards. Initialize can be called later to put every value
 * back.
 */
using System.Diagnostics.CodeAnalysis;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.Preferences
{
    public class SchDataColorPreferences : ISchDataColorPreferences
    {
        /// <summary>
        /// Null until Instance is first read. Only Instance assigns it, and only while it is still
        /// null.
        /// </summary>
        private static SchDataColorPreferences preferences;

        /// <summary>
        /// Read by SchDataBezier.SetDefault for a new bezier's color.
        /// </summary>
        public uint GetBezier()
        {
            return bezier;
        }

        /// <summary>
        /// SchDataBlanket.SetDefault reads this and GetBlanketFill for a new blanket's outline and
        /// area colors.
        /// </summary>
        public uint GetBlanketBorder()
        {
            return blanketBorder;
        }

        public uint GetBlanketFill()
        {
            return blanketFill;
        }

        public uint GetBoxBorder()
        {
            return boxBorder;
        }

        public uint GetBoxFill()
        {
            return boxFill;
        }

        /// <summary>
        /// SchDataCompileMask.SetDefault takes a new mask's border color from here and its fill
        /// color from GetCompileMaskFill.
        /// </summary>
        public uint GetCompileMaskBorder()
        {
            return compileMaskBorder;
        }

        public uint GetCompileMaskFill()
        {
            return compileMaskFill;
        }

        public uint GetDirective()
        {
            return directive;
        }

        /// <summary>
        /// SchDataBasicEntry.SetDefault uses this for the entry's base color, GetEntryFill for its
        /// area color and GetEntryText for its stored text color.
        /// </summary>
        public uint GetEntryBorder()
        {
            return entryBorder;
        }

        public uint GetEntryContainerBorder()
        {
            return entryContainerBorder;
        }

        public uint GetEntryContainerFill()
        {
            return entryContainerFill;
        }

        /// <summary>
        /// Initialize gives this the same value as portFill, but the two are separate fields and
        /// change independently.
        /// </summary>
        public uint GetEntryFill()
        {
            return entryFill;
        }

        /// <summary>
        /// The uint is copied into the entry's own textColor field, so a later SetEntryText does
        /// not alter entries that were already defaulted.
        /// </summary>
        public uint GetEntryText()
        {
            return entryText;
        }

        public uint GetGraphicalBorder()
        {
            return graphicalBorder;
        }

        public uint GetGraphicalFill()
        {
            return graphicalFill;
        }

        public uint GetHarness()
        {
            return harness;
        }

        public uint GetHarnessArea()
        {
            return harnessArea;
        }

        public uint GetHarnessEntry()
        {
            return harnessEntry;
        }

        public uint GetHarnessSignal()
        {
            return harnessSignal;
        }

        public uint GetJunction()
        {
            return junction;
        }

        public uint GetLongText()
        {
            return longText;
        }

        public uint GetNetLabel()
        {
            return netLabel;
        }

        public uint GetNoteBorder()
        {
            return noteBorder;
        }

        public uint GetNoteFill()
        {
            return noteFill;
        }

        public uint GetPin()
        {
            return pin;
        }

        public uint GetPolyline()
        {
            return polyline;
        }

        public uint GetPortBorder()
        {
            return portBorder;
        }

        public uint GetPortFill()
        {
            return portFill;
        }

        public uint GetPortText()
        {
            return portText;
        }

        public uint GetPower()
        {
            return power;
        }

        public uint GetRectBorder()
        {
            return rectBorder;
        }

        public uint GetRectFill()
        {
            return rectFill;
        }

        public uint GetSheetArea()
        {
            return sheetArea;
        }

        public uint GetSheetBorder()
        {
            return sheetBorder;
        }

        public uint GetSchematicBlockBorder()
        {
            return schematicBlockBorder;
        }

        public uint GetSchematicBlockFill()
        {
            return schematicBlockFill;
        }

        public uint GetReuseSheetSymbolBorder()
        {
            return reuseSheetSymbolBorder;
        }

        public uint GetReuseSheetSymbolFill()
        {
            return reuseSheetSymbolFill;
        }

        public uint GetText()
        {
            return text;
        }

        /// <summary>
        /// SchDataBusEntry.SetDefault reads this, so bus entries default to the wire color rather
        /// than a color of their own.
        /// </summary>
        public uint GetWire()
        {
            return wire;
        }

        /// <summary>
        /// Setters store any uint as given, with no range check. The new value is returned to every
        /// later caller of the matching getter through Instance.
        /// </summary>
        public void SetBezier(uint argValue)
        {
            bezier = argValue;
        }

        public void SetBlanketBorder(uint argValue)
        {
            blanketBorder = argValue;
        }

        public void SetBlanketFill(uint argValue)
        {
            blanketFill = argValue;
        }

        public void SetBoxBorder(uint argValue)
        {
            boxBorder = argValue;
        }

        public void SetBoxFill(uint argValue)
        {
            boxFill = argValue;
        }

        public void SetCompileMaskBorder(uint argValue)
        {
            compileMaskBorder = argValue;
        }

        public void SetCompileMaskFill(uint argValue)
        {
            compileMaskFill = argValue;
        }

        public void SetDirective(uint argValue)
        {
            directive = argValue;
        }

        /// <summary>
        /// The new border applies to entries defaulted after this call; colors already applied to
        /// existing entries are not revisited by this class.
        /// </summary>
        public void SetEntryBorder(uint argValue)
        {
            entryBorder = argValue;
        }

        public void SetEntryContainerBorder(uint argValue)
        {
            entryContainerBorder = argValue;
        }

        public void SetEntryContainerFill(uint argValue)
        {
            entryContainerFill = argValue;
        }

        public void SetEntryFill(uint argValue)
        {
            entryFill = argValue;
        }

        public void SetEntryText(uint argValue)
        {
            entryText = argValue;
        }

        public void SetGraphicalBorder(uint argValue)
        {
            graphicalBorder = argValue;
        }

        public void SetGraphicalFill(uint argValue)
        {
            graphicalFill = argValue;
        }

        public void SetHarness(uint argValue)
        {
            harness = argValue;
        }

        public void SetHarnessArea(uint argValue)
        {
            harnessArea = argValue;
        }

        public void SetHarnessEntry(uint argValue)
        {
            harnessEntry = argValue;
        }

        public void SetHarnessSignal(uint argValue)
        {
            harnessSignal = argValue;
        }

        public void SetJunction(uint argValue)
        {
            junction = argValue;
        }

        public void SetLongText(uint argValue)
        {
            longText = argValue;
        }

        public void SetNetLabel(uint argValue)
        {
            netLabel = argValue;
        }

        public void SetNoteBorder(uint argValue)
        {
            noteBorder = argValue;
        }

        public void SetNoteFill(uint argValue)
        {
            noteFill = argValue;
        }

        public void SetPin(uint argValue)
        {
            pin = argValue;
        }

        public void SetPolyline(uint argValue)
        {
            polyline = argValue;
        }

        public void SetPortBorder(uint argValue)
        {
            portBorder = argValue;
        }

        public void SetPortFill(uint argValue)
        {
            portFill = argValue;
        }

        public void SetPortText(uint argValue)
        {
            portText = argValue;
        }

        public void SetPower(uint argValue)
        {
            power = argValue;
        }

        public void SetRectBorder(uint argValue)
        {
            rectBorder = argValue;
        }

        public void SetRectFill(uint argValue)
        {
            rectFill = argValue;
        }

        public void SetSheetArea(uint argValue)
        {
            sheetArea = argValue;
        }

        public void SetSheetBorder(uint argValue)
        {
            sheetBorder = argValue;
        }

        /// <summary>
        /// Initialize gives text and wire the same value, but changing one here leaves the other
        /// untouched because each color is stored in its own field.
        /// </summary>
        public void SetText(uint argValue)
        {
            text = argValue;
        }

        public void SetWire(uint argValue)
        {
            wire = argValue;
        }

        /// <summary>
        /// Schematic block and reuse sheet symbol colors start equal in Initialize, but they are
        /// separate fields, so setting one pair does not move the other.
        /// </summary>
        public void SetSchematicBlockBorder(uint argValue)
        {
            schematicBlockBorder = argValue;
        }

        public void SetSchematicBlockFill(uint argValue)
        {
            schematicBlockFill = argValue;
        }

        public void SetReuseSheetSymbolBorder(uint argValue)
        {
            reuseSheetSymbolBorder = argValue;
        }

        public void SetReuseSheetSymbolFill(uint argValue)
        {
            reuseSheetSymbolFill = argValue;
        }

        /// <summary>
        /// Lazy creation through ??=: the first read constructs the object, which runs Initialize,
        /// and every later read returns that same object.
        /// </summary>
        public static SchDataColorPreferences Instance => preferences ??= new SchDataColorPreferences();

        /// <summary>
        /// Assigns all 40 colors and overwrites anything set through the setters. The same number
        /// is used for several items; for example, schematicBlockBorder and reuseSheetSymbolBorder
        /// share one value, as do schematicBlockFill and reuseSheetSymbolFill.
        /// </summary>
        public void Initialize()
        {
            bezier = 255;
            blanketBorder = 255;
            blanketFill = 16777215;
            boxBorder = 0;
            boxFill = 16777215;
            compileMaskBorder = 128;
            compileMaskFill = 16448250;
            directive = 255;
            entryBorder = 128;
            entryContainerBorder = 128;
            entryContainerFill = 8454016;
            entryFill = 8454143;
            entryText = 128;
            graphicalBorder = 16711680;
            graphicalFill = 12632256;
            harness = 13213327;
            harnessArea = 16511725;
            harnessEntry = 7354880;
            harnessSignal = 15187117;
            junction = 128;
            longText = 0;
            netLabel = 128;
            noteBorder = 0;
            noteFill = 9895935;
            pin = 0;
            polyline = 0;
            portBorder = 128;
            portFill = 8454143;
            portText = 128;
            power = 128;
            rectBorder = 128;
            rectFill = 11599871;
            sheetArea = 16317695;
            sheetBorder = 0;
            schematicBlockBorder = 14729852;
            schematicBlockFill = 11400910;
            reuseSheetSymbolBorder = 14729852;
            reuseSheetSymbolFill = 11400910;
            text = 8388608;
            wire = 8388608;
        }

        /// <summary>
        /// Private, so Instance is the only way to obtain an object. Calling Initialize here means
        /// a fresh instance already holds the built-in colors.
        /// </summary>
        private SchDataColorPreferences()
        {
            Initialize();
        }

        /// <summary>
        /// One field per getter/setter pair, declared in a different order from the assignments in
        /// Initialize, so match them by name. A new color needs a field, a getter, a setter and a
        /// line in Initialize, or it starts at the uint default of zero.
        /// </summary>
        private uint bezier;
        private uint blanketBorder;
        private uint blanketFill;
        private uint boxBorder;
        private uint boxFill;
        private uint compileMaskBorder;
        private uint compileMaskFill;
        private uint directive;
        private uint entryBorder;
        private uint entryContainerBorder;
        private uint entryContainerFill;
        private uint entryFill;
        private uint entryText;
        private uint graphicalBorder;
        private uint graphicalFill;
        private uint harness;
        private uint harnessArea;
        private uint harnessEntry;
        private uint harnessSignal;
        private uint junction;
        private uint longText;
        private uint netLabel;
        private uint noteBorder;
        private uint noteFill;
        private uint pin;
        private uint polyline;
        private uint portBorder;
        private uint portFill;
        private uint portText;
        private uint power;
        private uint rectBorder;
        private uint rectFill;
        private uint sheetArea;
        private uint sheetBorder;
        private uint text;
        private uint wire;
        private uint schematicBlockBorder;
        private uint schematicBlockFill;
        private uint reuseSheetSymbolBorder;
        private uint reuseSheetSymbolFill;
    }
}
