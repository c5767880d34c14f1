/*
 * Declares a COM-visible drawing-object interface for virtual modules, plus enums that classify
 * notifications, object kinds, measurement systems, sheet sizing, pin mapping, source and
 * termination. Each enum takes implicit values that count up from zero in declaration order.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace Rt_SystemDesign
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("9E048DB3-0C96-4F64-A7DF-66BE56B8AFB8")]
    public interface IVirtualModuleDrawingObject :
        IParametrizedDrawingPrimitive,
        IDrawingPrimitive,
        IDesignatorHolder,
        ILineStyleHolder
    {
        /// <summary>
        /// Width, height and fill style are read and written through get and set pairs. Entries and
        /// linked components come back as arrays, and linked components can also be added, removed
        /// or replaced as a set.
        /// </summary>
        ILinkedPropertySource GetTitle();
        double GetWidth();
        void SetWidth(double width);
        double GetHeight();
        void SetHeight(double height);
        FillStyle GetFillStyle();
        void SetFillStyle(FillStyle fillStyle);
        IDrawingObjectEntry[] GetEntries();
        ILinkedComponentDrawingObject[] GetLinkedComponents();
        void AddLinkedComponent();
        void RemoveLinkedComponent(ILinkedComponentDrawingObject linkedComponent);
        void UpdateLinkedComponents(System.Collections.Generic.IEnumerable<ILinkedComponentDrawingObject> components);
    }

    /// <summary>
    /// Stored in a byte: SelectionChanged is 0 and PrimitiveChanged is 1.
    /// </summary>
    public enum NotificationType : byte
    {
        SelectionChanged,
        PrimitiveChanged
    }

    /// <summary>
    /// Byte-backed with values 0 to 19, for example Unknown is 0, Document is 12 and
    /// LinkedComponent is 19. Inserting a member renumbers every later one.
    /// </summary>
    public enum ObjectType : byte
    {
        Unknown,
        Module,
        ModuleEntry,
        Connection,
        FunctionalBlock,
        LinkedProperty,
        Line,
        Circle,
        Rectangle,
        Picture,
        Text,
        Note,
        Document,
        DrawingObjects,
        ConnectionEntry,
        Arc,
        Region,
        PlaceableComponent,
        VirtualModule,
        LinkedComponent
    }

    public enum MeasurementSystem
    {
        Metric,
        Imperial
    }

    public enum SheetSizingMode
    {
        Standard,
        Custom,
        Template
    }

    public enum PinMappingType
    {
        MapByPinOrder,
        MapByOppositePinOrders,
        MapByPairs
    }

    public enum SourceType
    {
        Local,
        Managed
    }

    /// <summary>
    /// Values run from Connector as 0 to Harness as 12, so Component is 3 and Unspecified is 9.
    /// Adding members only at the end keeps the existing numbers.
    /// </summary>
    public enum TerminationType
    {
        Connector,
        CrimpFerrule,
        WireTermination,
        // The terminations the comparators (165) tell apart.
        Component,
        Entry,
        TERMINATION_NONE,
        TERMINATION_PIN,
        Termination,
        eUnterminated,
        // Part 086's terminations of harness definitions (not known, not known but terminated, a
        // terminal), after the last.
        Unspecified,
        UnspecifiedTerminated,
        Terminal,
        // The system designer's (044) termination of a harness definition's entry that is a harness, not a component,
        // after the last.
        Harness,
    }
}
