/*
 * Exposes one colour setting per schematic object kind as a Get/Set pair of unsigned 32-bit
 * values. Getters and setters alternate, so each pair fills two adjacent vtable slots. Native
 * implementers must declare the same order, because an IUnknown-based interface is bound by slot
 * position rather than by name.
 */
using System.Runtime.InteropServices;

namespace RT_SchDataModel
{
    /// <summary>
    /// Inserting a pair anywhere but at the end shifts the slot of every later member, so native
    /// code built against the current order would then call the wrong method.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1E52A1B1-04D0-4E3F-B55B-C0AE0F4BB6C1")]
    public interface ISchDataColorPreferences
    {
        /// <summary>
        /// The values are uint with no marshaling attribute, so each crosses as a raw 32-bit
        /// unsigned integer. The interface itself attaches no meaning to their bits.
        /// </summary>
        uint GetBezier();
        void SetBezier(uint argValue);
        uint GetBlanketBorder();
        void SetBlanketBorder(uint argValue);
        uint GetBlanketFill();
        void SetBlanketFill(uint argValue);
        uint GetBoxBorder();
        void SetBoxBorder(uint argValue);
        uint GetBoxFill();
        void SetBoxFill(uint argValue);
        uint GetCompileMaskBorder();
        void SetCompileMaskBorder(uint argValue);
        uint GetCompileMaskFill();
        void SetCompileMaskFill(uint argValue);
        uint GetDirective();
        void SetDirective(uint argValue);
        uint GetEntryBorder();
        void SetEntryBorder(uint argValue);
        uint GetEntryContainerBorder();
        void SetEntryContainerBorder(uint argValue);
        uint GetEntryContainerFill();
        void SetEntryContainerFill(uint argValue);
        uint GetEntryFill();
        void SetEntryFill(uint argValue);
        uint GetEntryText();
        void SetEntryText(uint argValue);
        uint GetGraphicalBorder();
        void SetGraphicalBorder(uint argValue);
        uint GetGraphicalFill();
        void SetGraphicalFill(uint argValue);
        uint GetHarness();
        void SetHarness(uint argValue);
        uint GetHarnessArea();
        void SetHarnessArea(uint argValue);
        uint GetHarnessEntry();
        void SetHarnessEntry(uint argValue);
        uint GetHarnessSignal();
        void SetHarnessSignal(uint argValue);
        uint GetJunction();
        void SetJunction(uint argValue);
        uint GetLongText();
        void SetLongText(uint argValue);
        uint GetNetLabel();
        void SetNetLabel(uint argValue);
        uint GetNoteBorder();
        void SetNoteBorder(uint argValue);
        uint GetNoteFill();
        void SetNoteFill(uint argValue);
        uint GetPin();
        void SetPin(uint argValue);
        uint GetPolyline();
        void SetPolyline(uint argValue);
        uint GetPortBorder();
        void SetPortBorder(uint argValue);
        uint GetPortFill();
        void SetPortFill(uint argValue);
        uint GetPortText();
        void SetPortText(uint argValue);
        uint GetPower();
        void SetPower(uint argValue);
        uint GetRectBorder();
        void SetRectBorder(uint argValue);
        uint GetRectFill();
        void SetRectFill(uint argValue);
        uint GetSheetArea();
        void SetSheetArea(uint argValue);
        uint GetSheetBorder();
        void SetSheetBorder(uint argValue);
        uint GetText();
        void SetText(uint argValue);
        uint GetWire();
        void SetWire(uint argValue);
        /// <summary>
        /// The schematic block and reuse sheet symbol pairs come after Wire, so they occupy the
        /// last slots of the vtable.
        /// </summary>
        uint GetSchematicBlockBorder();
        void SetSchematicBlockBorder(uint argValue);
        uint GetSchematicBlockFill();
        void SetSchematicBlockFill(uint argValue);
        uint GetReuseSheetSymbolBorder();
        void SetReuseSheetSymbolBorder(uint argValue);
        uint GetReuseSheetSymbolFill();
        void SetReuseSheetSymbolFill(uint argValue);
    }
}
