/*
 * Compares two accordion (length-tuning) primitives property by property, on top of the shared
 * primitive checks from the base comparer. RegisterProperties adds the tuning-controller settings,
 * the length and end points, and a Geometry property. Geometry is built from the object's own
 * serialization: FixUnionIndex rewrites union indices, GetSerializedString appends the diff-pair
 * flag, and the result is hashed with SHA-256 for comparison while the unhashed string is kept for
 * display.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using TeldeZa.Helpers;
using TeldeZa.Pcb.Helpers;
using RT_PCB;
using RT_PCB.Primitives;

namespace TeldeZa.Pcb.Comparison.Objects;

internal class PcbAccordionComparer<TObj> : PcbPrimitiveComparer<TObj>
    where TObj : PCBInterfaces.IPCB_Accordion2
{
    public PcbAccordionComparer(PcbComparer parent, Contracts.IComparisonContext context)
        : base(parent, context)
    {
    }

    protected override string GetKind(TObj obj) => "Accordion";

    /// <summary>
    /// Returns the same literal as GetKind, so accordions show under the same name they are keyed
    /// by.
    /// </summary>
    protected override string GetDisplayKind(TObj obj)
    {
        return "Accordion";
    }

    /// <summary>
    /// The negative lookahead skips values whose first digit is 0, so "UNIONINDEX=7" with
    /// newUnionIndex 1 becomes "UNIONINDEX=1", while "UNIONINDEX=0" is left alone. Any nonzero
    /// index therefore serializes identically, and only zero and nonzero stay distinguishable.
    /// </summary>
    static string FixUnionIndex(string data, int newUnionIndex)
    {
        const string matchPattern = @"UNIONINDEX=(?!0)\d+";
        var replacement = $"UNIONINDEX={newUnionIndex}";

        return Regex.Replace(data, matchPattern, replacement);
    }

    /// <summary>
    /// The diff-pair state is appended as "|1" or "|0" after the normalized serialization. This
    /// means two accordions that differ only in that flag still get different Geometry hashes.
    /// </summary>
    static string GetSerializedString(TObj obj)
    {
        return FixUnionIndex(obj.Serialize(), 1) + "|" + (obj.GetState_IsDiffPair() ? "1" : "0");
    }

    public override void RegisterProperties()
    {
        // The base registration runs first, so the common primitive properties are registered
        // before the accordion-specific ones.
        base.RegisterProperties();

        RegisterControllerSettings();

        // Length, StartPoint and EndPoint pass no display selector, unlike the controller
        // settings, which supply their own formatted strings.
        RegisterProperty(
            "Length",
            obj => obj.GetState_AccordionLength(),
            Parent.SizeComparer,
            Parent.SizeConverter
        ); // Length
        // GetState_StartPoint is read twice, once for x and once for y, to build a
        // System.Drawing.Point for the coordinate comparer.
        RegisterProperty(
            "StartPoint",
            obj => new Point(obj.GetState_StartPoint().x, obj.GetState_StartPoint().y),
            Parent.CoordPointComparer,
            Parent.CoordPointConverter
        ); // StartPoint
        RegisterProperty(
            "EndPoint",
            obj => new Point(obj.GetState_EndPoint().x, obj.GetState_EndPoint().y),
            Parent.CoordPointComparer,
            Parent.CoordPointConverter
        ); // EndPoint

        // Comparer and converter are null here; the value compared is the SHA-256 hash of the
        // serialized string. The last selector recomputes that full string, so the display shows
        // the readable data rather than the hash.
        RegisterProperty(
            "Geometry",
            obj => GeometryHasher.GetSHA256Hash(GetSerializedString(obj)),
            null,
            null,
            obj => GetSerializedString(obj)
        ); // Geometry
    }

    /// <summary>
    /// Every setting is read through GetState_Settings() on each call. Sizes use SizeComparer with
    /// GetSizeStrFromCoord for display.
    /// </summary>
    void RegisterControllerSettings()
    {
        RegisterProperty(
            "MaxAmplitude",
            obj => obj.GetState_Settings().GetState_Amplitude(),
            Parent.SizeComparer,
            Parent.SizeConverter,
            obj => obj.GetState_Settings().GetState_Amplitude()
                .GetSizeStrFromCoord()
        ); // MaxAmplitude
        RegisterProperty(
            "Tolerance",
            obj => obj.GetState_Settings().GetState_Tolerance(),
            Parent.SizeComparer,
            Parent.SizeConverter,
            obj => obj.GetState_Settings().GetState_Tolerance()
                .GetSizeStrFromCoord()
        ); // Tolerance
        // Mode-like values get a dedicated converter but a null comparer, and are displayed
        // through ToString().
        RegisterProperty(
            "TargetLengthMode",
            obj => obj.GetState_Settings().GetState_TargetLengthMode(),
            null,
            Parent.TargetLengthModeConverter,
            obj => obj.GetState_Settings().GetState_TargetLengthMode().ToString()
        ); // TargetLengthMode
        RegisterProperty(
            "MinAmplitude",
            obj => obj.GetState_Settings().GetState_MinAmplitude(),
            Parent.SizeComparer,
            Parent.SizeConverter,
            obj => obj.GetState_Settings().GetState_MinAmplitude()
                .GetSizeStrFromCoord()
        ); // MinAmplitude
        // The boolean-looking settings pass only a getter and rely on whatever defaults the
        // shorter RegisterProperty overload supplies.
        RegisterProperty(
            "ClipToTargetLength",
            obj => obj.GetState_Settings().GetState_ClipToTargetLength()
        ); // ClipToTargetLength
        RegisterProperty(
            "UseTargetSource",
            obj => obj.GetState_Settings().GetState_UseTargetSource()
        ); // UseTargetSource
        RegisterProperty(
            "AmplitudeIncrement",
            obj => obj.GetState_Settings().GetState_AmplitudeIncrement(),
            Parent.SizeComparer,
            Parent.SizeConverter,
            obj =>
                obj.GetState_Settings().GetState_AmplitudeIncrement().GetSizeStrFromCoord()
        ); // AmplitudeIncrement
        RegisterProperty(
            "Gap",
            obj => obj.GetState_Settings().GetState_Gap(),
            Parent.SizeComparer,
            Parent.SizeConverter,
            obj => obj.GetState_Settings().GetState_Gap().GetSizeStrFromCoord()
        ); // Gap
        RegisterProperty(
            "GapIncrement",
            obj => obj.GetState_Settings().GetState_GapIncrement(),
            Parent.SizeComparer,
            Parent.SizeConverter,
            obj =>
                obj.GetState_Settings().GetState_GapIncrement().GetSizeStrFromCoord()
        ); // GapIncrement
        RegisterProperty(
            "TargetLength",
            obj => obj.GetState_Settings().GetState_TargetLength(),
            Parent.SizeComparer,
            Parent.SizeConverter,
            obj => obj.GetState_Settings().GetState_TargetLength()
                .GetSizeStrFromCoord()
        ); // TargetLength
        // The explicit IPCB_Primitive type argument lets the rule be compared by handle. The
        // display casts to IPCB_Primitive and uses ?. so a missing rule yields null instead of
        // throwing.
        RegisterProperty<IPCB_Primitive>(
            "MatchedLengthRule",
            obj => obj.GetState_Settings().GetState_MatchedLengthRule(),
            Parent.HandleComparer,
            Parent.HandleConverter,
            obj => ((IPCB_Primitive)obj.GetState_Settings().GetState_MatchedLengthRule())
                ?.GetHandle(false)
        ); // MatchedLengthRule
        // The tuned object is compared by handle in the same way, and the null-conditional call
        // again covers an accordion with no tuned object.
        RegisterProperty<IPCB_Primitive>(
            "TunedObject",
            obj => obj.GetState_Settings().GetState_TunedObject(),
            Parent.HandleComparer,
            Parent.HandleConverter,
            obj => obj.GetState_Settings().GetState_TunedObject()
                ?.GetHandle(false)
        ); // TunedObject
        // ToStringInvariant keeps the displayed ratio independent of the current culture's decimal
        // separator.
        RegisterProperty(
            "MitterRadiusRatio",
            obj => obj.GetState_Settings().GetState_MitterRadiusRatio(),
            Parent.DoubleComparer,
            null,
            obj =>
                obj.GetState_Settings().GetState_MitterRadiusRatio().ToStringInvariant()
        ); // MitterRadiusRatio
        RegisterProperty(
            "Style",
            obj => obj.GetState_Settings().GetState_Style(),
            null,
            Parent.AccordionStyleConverter,
            obj => obj.GetState_Settings().GetState_Style().ToString()
        ); // Style
        RegisterProperty(
            "SingleSide",
            obj => obj.GetState_Settings().GetState_SingleSide()
        ); // SingleSide
        // The compared value is normalized with NormalizeAngleDeg, so equivalent angles written
        // differently compare equal. The display string is formatted from the raw, unnormalized
        // angle.
        RegisterProperty(
            "SawtoothAngle",
            obj => obj.GetState_Settings().GetState_SawtoothAngle().NormalizeAngleDeg(),
            Parent.AngleComparer,
            Parent.AngleConverter,
            obj =>
                obj.GetState_Settings().GetState_SawtoothAngle().GetAngleStrFromDeg()
        ); // SawtoothAngle
        RegisterProperty(
            "SawtoothWidth",
            obj => obj.GetState_Settings().GetState_SawtoothWidth(),
            Parent.SizeComparer,
            Parent.SizeConverter,
            obj => obj.GetState_Settings().GetState_SawtoothWidth()
                .GetSizeStrFromCoord()
        ); // SawtoothWidth
        RegisterProperty(
            "SawtoothMinJoint",
            obj => obj.GetState_Settings().GetState_SawtoothMinJoint()
        ); // SawtoothMinJoint
        RegisterProperty(
            "SawtoothMinHeight",
            obj => obj.GetState_Settings().GetState_SawtoothMinHeight(),
            Parent.SizeComparer,
            Parent.SizeConverter,
            obj => obj.GetState_Settings().GetState_SawtoothMinHeight()
                .GetSizeStrFromCoord()
        ); // SawtoothMinHeight
        RegisterProperty(
            "SawtoothFixedSize",
            obj => obj.GetState_Settings().GetState_SawtoothFixedSize()
        ); // SawtoothFixedSize
        // The value comes from GetState_AccordionMode2 but is registered under the name
        // "AccordionMode".
        RegisterProperty(
            "AccordionMode",
            obj => obj.GetState_Settings().GetState_AccordionMode2(),
            null,
            Parent.AccordionModeConverter,
            obj => obj.GetState_Settings().GetState_AccordionMode2().ToString()
        ); // AccordionMode
    }
}
