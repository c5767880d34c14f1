/*
 * Describes how two PCB text objects are compared. The kind and display name label each text, and
 * RegisterProperties adds one entry per text attribute after the primitive-level properties from
 * the base class. Each entry pairs a value getter with optional comparer, converter and
 * display-string functions taken from the shared parent comparer. Two private predicates decide,
 * for each pair of objects, when the text content or the location is left out of the comparison.
 */
using System;
using TeldeZa.Contracts;
using TeldeZa.Contracts.Helpers;
using TeldeZa.Helpers;
using Melnotro.Edp;
using Basic;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Objects;

internal class PcbTextComparer<TObj>(PcbComparer parent, IComparisonContext context)
    : PcbPrimitiveComparer<TObj>(parent, context)
    where TObj : IPCB_Text
{
    protected override string GetKind(TObj obj) => "Text";

    protected override string GetDisplayName(TObj obj) => obj.GetState_UnderlyingString();

    /// <summary>
    /// Returns true when both sides are null; otherwise it judges only the first non-null side. For
    /// example, an added text (obj1 null) whose obj2 is a designator has its text change ignored.
    /// </summary>
    private bool IgnoreTextCompare(IPCB_Text? obj1, IPCB_Text? obj2)
    {
        // Ignore differences in designator and comment text
        if ((obj1 ?? obj2) is not { } text)
            return true;

        return text.IsDesignator() || text.IsComment();
    }

    /// <summary>
    /// Either side being hidden is enough to skip the location check. A null side counts as not
    /// hidden, so a visible text paired with null is still compared.
    /// </summary>
    private bool IgnoreLocationCompare(IPCB_Text? obj1, IPCB_Text? obj2)
    {
        // Ignore hidden text
        if (obj1 is { } && obj1.IsHidden_IPCB_Text())
            return true;

        if (obj2 is { } && obj2.IsHidden_IPCB_Text())
            return true;

        return false;
    }

    public override void RegisterProperties()
    {
        // Base properties are registered first, so they come before these text entries in
        // registration order.
        base.RegisterProperties();

        RegisterProperty(
            "Text", obj => obj.GetState_UnderlyingString(),
            getIgnoreInCompareFunc: (obj1, obj2) => IgnoreTextCompare(obj1, obj2));

        // Location is compared on the object cast to a primitive, through the parent's shared
        // location comparer and converter, while the display string is built from the absolute X
        // and Y coordinates.
        RegisterProperty(
            "Location", obj => (IPCB_Primitive)obj, Parent.PrimLocationComparer, Parent.PrimLocationConverter,
            obj => DiffHelper.GetLocationStrFromCoord(obj.GetAbsX(), obj.GetAbsY()),
            getIgnoreInCompareFunc: (obj1, obj2) => IgnoreLocationCompare(obj1, obj2));

        // Rotation uses the parent's text-specific rotation comparer and converter and displays
        // the absolute rotation as an angle.
        RegisterProperty(
            "Rotation", obj => (IPCB_Text)obj, Parent.TextRotationComparer, Parent.TextRotationConverter,
            obj => DiffHelper.GetAngleStrFromDeg(obj.GetAbsRotation()));

        RegisterProperty("Mirrored", obj => obj.GetState_Mirror());

        RegisterProperty(
            "IsFrame", obj => obj.GetState_Multiline());

        // Frame width and height have no ignore function, so they are compared even when IsFrame
        // is false.
        RegisterProperty(
            "FrameWidth", obj => obj.GetState_MultilineTextWidth(), Parent.SizeComparer, Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_MultilineTextWidth()));

        RegisterProperty(
            "FrameHeight", obj => obj.GetState_MultilineTextHeight(), Parent.SizeComparer, Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_MultilineTextHeight()));

        RegisterProperty(
            "Height", obj => obj.GetState_Size(), Parent.SizeComparer, Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Size()));

        // Font type and justification pass no comparer, only a converter, and display the value's
        // ToString.
        RegisterProperty(
            "FontType", obj => obj.GetState_TextKind(), null, Parent.TextKindConverter,
            obj => obj.GetState_TextKind().ToString());

        RegisterProperty(
            "Justification", obj => obj.GetRealJustification(), null, Parent.TextAutopositionConverter,
            obj => obj.GetRealJustification().ToString());

        RegisterProperty(
            "FontName", obj => obj.GetState_FontName());

        RegisterProperty(
            "FontId", obj => obj.GetState_FontID());

        RegisterProperty(
            "Bold", obj => obj.GetState_Bold());

        RegisterProperty(
            "Italic", obj => obj.GetState_Italic());

        RegisterProperty(
            "Inverted", obj => obj.GetState_Inverted());

        // Stroke width shares the parent's size comparer and converter with the other size
        // properties.
        RegisterProperty(
            "StrokeWidth", obj => obj.GetState_Width(), Parent.SizeComparer, Parent.SizeConverter,
            obj => DiffHelper.GetSizeStrFromCoord(obj.GetState_Width()));

        // Recorded for display and storage only (listed for an added text); both flags are never
        // compared.
        RegisterProperty(
            "IsDesignator", obj => obj.IsDesignator(), getIgnoreInCompareFunc: (_, _) => true);

        RegisterProperty(
            "IsComment", obj => obj.IsComment(), getIgnoreInCompareFunc: (_, _) => true);
    }
}
