/*
 * Sets up how two PCB dimension objects are compared, adding to what the base group comparer
 * registers. RegisterProperties calls the base version first and then adds one entry for each
 * dimension setting. Each entry has a name and a getter for the value, may have a comparer and a
 * display converter, and may have a function that turns the value into plain text. Points, sizes
 * and enums each use their own converter taken from the parent comparer. The list of reference
 * points is flattened into a single string by GetReferencesString.
 */
using TeldeZa.Contracts;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Comparison.Objects;
using PCBInterfaces;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TeldeZa.Pcb.Comparison.Dimensions;

/// <summary>
/// Generic over TObj so that subclasses, such as the leader-dimension comparer, can reuse these
/// registrations for narrower dimension interfaces.
/// </summary>
internal class PcbDimensionComparer<TObj>(PcbComparer parent, IComparisonContext context)
     : PcbGroupComparer<TObj>(parent, context) where TObj : IPCB_Dimension
{
    /// <summary>
    /// Set to true for every dimension, whatever TObj is.
    /// </summary>
    protected override bool CompareNetAndLayer => true;

    /// <summary>
    /// Returns the same label for every dimension subtype. The leader subclass overrides GetKind
    /// but not this method, so leader dimensions still show this label.
    /// </summary>
    protected override string GetDisplayKind(TObj obj)
    {
        return "Dimension";
    }

    protected override string GetGroup(TObj obj) => "Dimensions";

    /// <summary>
    /// Flattens all references of a dimension into one string, with the entries joined by ";". Each
    /// entry is the reference point, followed by the anchor and the primitive's handle only when a
    /// primitive is attached. With userRepresentation the point goes through the parent's point
    /// converter and the parts are separated by ", ". Otherwise the point uses DiffHelper's
    /// location text and the separator is "," with no spaces. Zero references give an empty string.
    /// With two references where only the second has a primitive, the raw form is
    /// "P1;P2,anchor,handle".
    /// </summary>
    private string GetReferencesString(IPCB_Dimension obj, bool userRepresentation)
    {
        var references = new List<string>();
        int count = obj.GetState_References_Count();
        for (int i = 0; i < count; i++)
        {
            var reference = obj.GetState_References(i);
            // A reference with no primitive contributes only its point, with no anchor or handle.
            var hasPrimitive = reference.Primitive != null;
            if (userRepresentation)
            {
                var primitiveId = hasPrimitive ? $", {reference.Anchor}, {PcbHandles.GetHandle(reference.Primitive!)}" : "";
                // The user form passes Context to the converter, so its point text can depend on
                // the comparison context, unlike the raw form below.
                references.Add(Parent.CoordPointConverter.ToString(new System.Drawing.Point(reference.Point.x, reference.Point.y), Context) + primitiveId);
            }
            else
            {
                var primitiveId = hasPrimitive ? $",{reference.Anchor},{PcbHandles.GetHandle(reference.Primitive!)}" : "";
                references.Add(DiffHelper.GetLocationStrFromCoord(reference.Point.x, reference.Point.y) + primitiveId);
            }
        }
        return String.Join(";", references);
    }

    /// <summary>
    /// The base registrations run first, so the inherited entries come before the
    /// dimension-specific ones.
    /// </summary>
    public override void RegisterProperties()
    {
        base.RegisterProperties();

        // Enum-valued settings register the value with a null comparer slot, a dedicated converter
        // and ToString as the plain text. Text position, unit, arrow position and style follow the
        // same pattern.
        RegisterProperty(PropertyNames.DimensionKind,
            (obj) => obj.GetState_DimensionKind(),
            null,
            Parent.PcbDimensionKindConverter,
            (obj) => obj.GetState_DimensionKind().ToString());
        // The value is inverted. A dimension whose Moveable state is true is reported as
        // DimensionLocked false, and the other way round.
        RegisterProperty(PropertyNames.DimensionLocked,
            (obj) => !obj.GetState_Moveable());
        
        // X and Y are paired into one Point, so each location is compared as a single value with
        // the parent's point comparer rather than as two separate properties.
        RegisterProperty(PropertyNames.Location,
            (obj) => new System.Drawing.Point(obj.GetState_XLocation(), obj.GetState_YLocation()),
            Parent.CoordPointComparer,
            Parent.CoordPointConverter,
            (obj) => DiffHelper.GetLocationStrFromCoord(obj.GetState_XLocation(), obj.GetState_YLocation()));
        RegisterProperty(PropertyNames.Location1,
            (obj) => new System.Drawing.Point(obj.GetState_X1Location(), obj.GetState_Y1Location()),
            Parent.CoordPointComparer,
            Parent.CoordPointConverter,
            (obj) => DiffHelper.GetLocationStrFromCoord(obj.GetState_X1Location(), obj.GetState_Y1Location()));
        RegisterProperty(PropertyNames.TextLocation,
            (obj) => new System.Drawing.Point(obj.GetState_TextX(), obj.GetState_TextY()),
            Parent.CoordPointComparer,
            Parent.CoordPointConverter,
            (obj) => DiffHelper.GetLocationStrFromCoord(obj.GetState_TextX(), obj.GetState_TextY()));

        // Size-type values are raw coordinates. They are displayed through SizeConverter, and
        // their plain text comes from DiffHelper.GetSizeStrFromCoord.
        RegisterProperty(PropertyNames.Size,
            (obj) => obj.GetState_Size(),
            null,
            Parent.SizeConverter,
            (obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_Size()));
        RegisterProperty(PropertyNames.LineWidth,
            (obj) => obj.GetState_LineWidth(),
            null,
            Parent.SizeConverter,
            (obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_LineWidth()));
        RegisterProperty(PropertyNames.TextHeight,
            (obj) => obj.GetState_TextHeight(),
            null,
            Parent.SizeConverter,
            (obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_TextHeight()));
        RegisterProperty(PropertyNames.TextWidth,
            (obj) => obj.GetState_TextWidth(),
            null,
            Parent.SizeConverter,
            (obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_TextWidth()));
        // Registered with only a getter, like the precision, prefix and suffix entries, so no
        // converter or text function is supplied.
        RegisterProperty("FontId",
            (obj) => obj.GetState_TextFont());
        RegisterProperty(PropertyNames.TextLineWidth,
            (obj) => obj.GetState_TextLineWidth(),
            null,
            Parent.SizeConverter,
            (obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_TextLineWidth()));

        RegisterProperty(PropertyNames.TextPosition,
            (obj) => obj.GetState_TextPosition(),
            null,
            Parent.PcbDimensionTextPositionConverter,
            (obj) => obj.GetState_TextPosition().ToString());
        RegisterProperty(PropertyNames.TextGap,
            (obj) => obj.GetState_TextGap(),
            null,
            Parent.SizeConverter,
            (obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_TextGap()));
        RegisterProperty(PropertyNames.TextFormat,
            (obj) => obj.GetState_TextFormat());
        RegisterProperty(PropertyNames.TextDimensionUnit,
            (obj) => obj.GetState_TextDimensionUnit(),
            null,
            Parent.PcbDimensionUnitConverter,
            (obj) => obj.GetState_TextDimensionUnit().ToString());
        RegisterProperty(PropertyNames.TextPrecision,
            (obj) => obj.GetState_TextPrecision());
        RegisterProperty(PropertyNames.TextPrefix,
            (obj) => obj.GetState_TextPrefix());
        RegisterProperty(PropertyNames.TextSuffix,
            (obj) => obj.GetState_TextSuffix());

        RegisterProperty(PropertyNames.ArrowSize,
            (obj) => obj.GetState_ArrowSize(),
            null,
            Parent.SizeConverter,
            (obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_ArrowSize()));
        RegisterProperty(PropertyNames.ArrowLineWidth,
            (obj) => obj.GetState_ArrowLineWidth(),
            null,
            Parent.SizeConverter,
            (obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_ArrowLineWidth()));
        RegisterProperty(PropertyNames.ArrowLength,
            (obj) => obj.GetState_ArrowLength(),
            null,
            Parent.SizeConverter,
            (obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_ArrowLength()));
        RegisterProperty(PropertyNames.ArrowPosition,
            (obj) => obj.GetState_ArrowPosition(),
            null,
            Parent.PcbDimensionArrowPositionConverter,
            (obj) => obj.GetState_ArrowPosition().ToString());

        RegisterProperty(PropertyNames.ExtensionOffset,
            (obj) => obj.GetState_ExtensionOffset(),
            null,
            Parent.SizeConverter,
            (obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_ExtensionOffset()));
        RegisterProperty(PropertyNames.ExtensionLineWidth,
            (obj) => obj.GetState_ExtensionLineWidth(),
            null,
            Parent.SizeConverter,
            (obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_ExtensionLineWidth()));
        RegisterProperty(PropertyNames.ExtensionPickGap,
            (obj) => obj.GetState_ExtensionPickGap(),
            null,
            Parent.SizeConverter,
            (obj) => DiffHelper.GetSizeStrFromCoord(obj.GetState_ExtensionPickGap()));

        // Style uses the unit-style converter rather than a dimension-specific one.
        RegisterProperty(PropertyNames.Style,
            (obj) => obj.GetState_Style(),
            null,
            Parent.PcbUnitStyleConverter,
            (obj) => obj.GetState_Style().ToString());

        // The value is the user form of the reference list and the plain text is the compact form.
        // A change in any reference point, anchor or attached primitive handle therefore shows up
        // as one change of this property.
        RegisterProperty(PropertyNames.References,
            (obj) => GetReferencesString(obj, true),
            null,
            null,
            (obj) => GetReferencesString(obj, false));


        RegisterProperty(PropertyNames.UseTTFonts,
            (obj) => obj.GetState_UseTTFonts());
        RegisterProperty(PropertyNames.Bold,
            (obj) => obj.GetState_Bold());
        RegisterProperty(PropertyNames.Italic,
            (obj) => obj.GetState_Italic());
        RegisterProperty(PropertyNames.FontName,
            (obj) => obj.GetState_FontName());
        // Read through IPCB_Dimension2, which the TObj constraint does not include, so each
        // compared object must also implement that interface.
        RegisterProperty(PropertyNames.RebuildTTFPoly,
            (obj) => (obj as IPCB_Dimension2)!.GetState_RebuildTTFPoly());
    }
}
