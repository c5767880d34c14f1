/*
 * Declares the COM contract that native code and .NET use to reach an object that holds the
 * styling and geometry of an angular dimension. Lifecycle members exchange native and managed
 * wrapper handles, dispose the object and bind it to a dimension. Property accessors carry text,
 * arrow and extension styling, then line endpoints, angles, sector, center, radius and text
 * placement. Helper methods place tracks, arcs, text, arrows and extensions, and parameterless
 * Calculate and Position methods close the list. The declaration itself sets no call order.
 */
using System;
using System.Runtime.InteropServices;
using Arcobj_intf;
using BaseImplementation_intf;
using DimenObjDefs;
using RT_PCB;
using Textobj_intf;
using Trackobj_intf;

namespace Dimenobj_intf;

/// <summary>
/// The interface is IUnknown-only, so late-bound callers through IDispatch cannot use it. The Guid
/// is the interface ID that callers query for, and the order of declared methods fixes the vtable
/// slots, so inserting, removing or reordering members breaks native clients built against this
/// layout.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("852baf87-c64c-5ed8-a211-7f73d752fa31")]
public interface IAngularPositionerImplementation : IPositionerImplementation, IBaseImplementation
{
    /// <summary>
    /// The wrapper is exchanged as a raw IntPtr, so the runtime does no reference counting or
    /// lifetime tracking for it; SetNativeWrapper takes the same kind of value back.
    /// </summary>
    IntPtr GetOrCreateNativeWrapper();

    void SetNativeWrapper(IntPtr argValue);

    /// <summary>
    /// UnmanagedType.Interface makes the returned object cross as a COM interface pointer, not as a
    /// VARIANT.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();

    void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);

    /// <summary>
    /// The bool is marshaled as one byte (I1), so the native side must declare a one-byte bool
    /// here; without the attribute the runtime's default bool marshaling would use a wider type.
    /// The same holds for every I1 bool below.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

    /// <summary>
    /// [In] means the dimension reference flows only into the callee; nothing is copied back to the
    /// caller.
    /// </summary>
    void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] IDimensionImplementation argDimension);

    [return: MarshalAs(UnmanagedType.Interface)]
    IDimensionImplementation GetProperty_Dimension();

    void SetProperty_Dimension([In] [MarshalAs(UnmanagedType.Interface)] IDimensionImplementation argValue);

    /// <summary>
    /// Int, short, double and enum values need no MarshalAs because they are blittable and cross
    /// unchanged.
    /// </summary>
    int GetProperty_TextHeight();

    void SetProperty_TextHeight([In] int argValue);

    short GetProperty_TextFont();

    void SetProperty_TextFont([In] short argValue);

    int GetProperty_TextLineWidth();

    void SetProperty_TextLineWidth([In] int argValue);

    TDimensionTextPosition GetProperty_TextPosition();

    void SetProperty_TextPosition([In] TDimensionTextPosition argValue);

    int GetProperty_TextGap();

    void SetProperty_TextGap([In] int argValue);

    /// <summary>
    /// Strings cross as BSTRs, which the interop marshaler allocates and frees on each call; a null
    /// string crosses as a null BSTR.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_TextFormat();

    void SetProperty_TextFormat([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

    TDimensionUnit GetProperty_TextDimensionUnit();

    void SetProperty_TextDimensionUnit([In] TDimensionUnit argValue);

    int GetProperty_TextPrecision();

    void SetProperty_TextPrecision([In] int argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_TextPrefix();

    void SetProperty_TextPrefix([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_TextSuffix();

    void SetProperty_TextSuffix([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

    double GetProperty_TextValue();

    void SetProperty_TextValue([In] double argValue);

    int GetProperty_ArrowSize();

    void SetProperty_ArrowSize([In] int argValue);

    int GetProperty_ArrowLineWidth();

    void SetProperty_ArrowLineWidth([In] int argValue);

    int GetProperty_ArrowLength();

    void SetProperty_ArrowLength([In] int argValue);

    TDimensionArrowPosition GetProperty_ArrowPosition();

    void SetProperty_ArrowPosition([In] TDimensionArrowPosition argValue);

    int GetProperty_ExtensionOffset();

    void SetProperty_ExtensionOffset([In] int argValue);

    int GetProperty_ExtensionLineWidth();

    void SetProperty_ExtensionLineWidth([In] int argValue);

    int GetProperty_ExtensionPickGap();

    void SetProperty_ExtensionPickGap([In] int argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_UseTTFonts();

    void SetProperty_UseTTFonts([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Bold();

    void SetProperty_Bold([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Italic();

    void SetProperty_Italic([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_FontName();

    void SetProperty_FontName([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetState_Default();

    void Execute();

    /// <summary>
    /// Coordinates, width and radius are plain ints passed by value, and angles are doubles, so no
    /// conversion happens at the boundary.
    /// </summary>
    void SetTrackParameters([In] [MarshalAs(UnmanagedType.Interface)] ITrackImplementation argTrack, int argtx1, int argty1, int argtx2, int argty2, int argWidth);

    void SetArcParameters([In] [MarshalAs(UnmanagedType.Interface)] IArcImplementation argrc, int argx, int argy, int argRadius, double argngle1, double argngle2, int argWidth);

    void SetTextParameters([In] [MarshalAs(UnmanagedType.Interface)] ITextImplementation argText, [In] [MarshalAs(UnmanagedType.BStr)] string args, int argtx, int argty, double argngle);

    /// <summary>
    /// The two tracks go in as interface references, while head and tail go in by value, so the
    /// callee's changes to those points do not reach the caller.
    /// </summary>
    void PositionArrow([In] [MarshalAs(UnmanagedType.Interface)] ITrackImplementation argPosTrack, [In] [MarshalAs(UnmanagedType.Interface)] ITrackImplementation argNegTrack, TCoordPointWrapper argHead, TCoordPointWrapper argTail);

    void PositionExtension([In] [MarshalAs(UnmanagedType.Interface)] ITrackImplementation argTrack, TCoordPointWrapper argOffsetEnd, TReference argR);

    /// <summary>
    /// Unlike ClipLine, the text is passed as a raw IntPtr, so the marshaler does no interface
    /// conversion or reference counting for it. Only the two ref text points can carry results
    /// back.
    /// </summary>
    void AutoPositionText(IntPtr argText, TCoordPointWrapper argLine_Positive, TCoordPointWrapper argLine_Negative, ref TCoordPointWrapper argText_Positive, ref TCoordPointWrapper argText_Negative, TDimensionTextPosition argPosition);

    /// <summary>
    /// Both points are passed by ref, so the callee may rewrite either one, not just the tail.
    /// </summary>
    void ExtendVectorTail(ref TCoordPointWrapper argHead, ref TCoordPointWrapper argTail, int argDistance);

    [return: MarshalAs(UnmanagedType.BStr)]
    string DistanceToFormattedString(int argDistance);

    [return: MarshalAs(UnmanagedType.BStr)]
    string AngleToFormattedString(double argngle);

    int GetMargin(TReference argR);

    double ClosestAngleWithinSteppedRange(double argngle, double argMinAngle, double argMaxAngle, double argngleStep);

    /// <summary>
    /// The line endpoints are inputs by value, and the two text points are ref, which is the only
    /// way the clip result returns to the caller.
    /// </summary>
    void ClipLine([In] [MarshalAs(UnmanagedType.Interface)] ITextImplementation argText, TCoordPointWrapper argLine_Positive, TCoordPointWrapper argLine_Negative, ref TCoordPointWrapper argText_Positive, ref TCoordPointWrapper argText_Negative);

    /// <summary>
    /// The start and end angles go in by value, and the two ref doubles receive the computed text
    /// angles.
    /// </summary>
    void ClipArc([In] [MarshalAs(UnmanagedType.Interface)] ITextImplementation argText, TCoordPointWrapper argCenter, int argRadius, double argStartAngle, double argEndAngle, ref double argTextStartAngle, ref double argTextEndAngle);

    /// <summary>
    /// The result is a one-byte bool, matching the I1 convention above.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool PointInText([In] [MarshalAs(UnmanagedType.Interface)] ITextImplementation argText, int argx, int argy);

    /// <summary>
    /// From here to Swap, each Get/Set pair exposes one piece of stored geometry. Setters mark
    /// their argument [In], so values flow only into the implementation, and callers must call the
    /// getter again to see any later change.
    /// </summary>
    TCoordPointWrapper GetProperty_Line1_Positive();

    void SetProperty_Line1_Positive([In] TCoordPointWrapper argValue);

    TCoordPointWrapper GetProperty_Line1_Negative();

    void SetProperty_Line1_Negative([In] TCoordPointWrapper argValue);

    TCoordPointWrapper GetProperty_Line2_Positive();

    void SetProperty_Line2_Positive([In] TCoordPointWrapper argValue);

    TCoordPointWrapper GetProperty_Line2_Negative();

    void SetProperty_Line2_Negative([In] TCoordPointWrapper argValue);

    double GetProperty_Angle1();

    void SetProperty_Angle1([In] double argValue);

    double GetProperty_Angle2();

    void SetProperty_Angle2([In] double argValue);

    double GetProperty_Angle3();

    void SetProperty_Angle3([In] double argValue);

    double GetProperty_Angle4();

    void SetProperty_Angle4([In] double argValue);

    TCoordPointWrapper GetProperty_A1();

    void SetProperty_A1([In] TCoordPointWrapper argValue);

    TCoordPointWrapper GetProperty_A2();

    void SetProperty_A2([In] TCoordPointWrapper argValue);

    TCoordPointWrapper GetProperty_A3();

    void SetProperty_A3([In] TCoordPointWrapper argValue);

    TCoordPointWrapper GetProperty_A4();

    void SetProperty_A4([In] TCoordPointWrapper argValue);

    /// <summary>
    /// Sector is an int with no enum type, so the interface does not limit its range.
    /// </summary>
    int GetProperty_Sector();

    void SetProperty_Sector([In] int argValue);

    TCoordPointWrapper GetProperty_SectorStart();

    void SetProperty_SectorStart([In] TCoordPointWrapper argValue);

    TCoordPointWrapper GetProperty_SectorEnd();

    void SetProperty_SectorEnd([In] TCoordPointWrapper argValue);

    double GetProperty_SectorStart_Angle();

    void SetProperty_SectorStart_Angle([In] double argValue);

    double GetProperty_SectorEnd_Angle();

    void SetProperty_SectorEnd_Angle([In] double argValue);

    TCoordPointWrapper GetProperty_Start_Extension_Outter();

    void SetProperty_Start_Extension_Outter([In] TCoordPointWrapper argValue);

    TCoordPointWrapper GetProperty_End_Extension_Outter();

    void SetProperty_End_Extension_Outter([In] TCoordPointWrapper argValue);

    TCoordPointWrapper GetProperty_Start_Extension_Inner();

    void SetProperty_Start_Extension_Inner([In] TCoordPointWrapper argValue);

    TCoordPointWrapper GetProperty_End_Extension_Inner();

    void SetProperty_End_Extension_Inner([In] TCoordPointWrapper argValue);

    TCoordPointWrapper GetProperty_Start_ArrowTail();

    void SetProperty_Start_ArrowTail([In] TCoordPointWrapper argValue);

    TCoordPointWrapper GetProperty_End_ArrowTail();

    void SetProperty_End_ArrowTail([In] TCoordPointWrapper argValue);

    /// <summary>
    /// The references are exchanged as ints here, while PositionExtension and GetMargin take a
    /// TReference, so callers must convert between the two themselves.
    /// </summary>
    int GetProperty_Start_Reference();

    void SetProperty_Start_Reference([In] int argValue);

    int GetProperty_End_Reference();

    void SetProperty_End_Reference([In] int argValue);

    int GetProperty_Radius();

    void SetProperty_Radius([In] int argValue);

    TCoordPointWrapper GetProperty_Center();

    void SetProperty_Center([In] TCoordPointWrapper argValue);

    TCoordPointWrapper GetProperty_TextPoint();

    void SetProperty_TextPoint([In] TCoordPointWrapper argValue);

    double GetProperty_TextAngle();

    void SetProperty_TextAngle([In] double argValue);

    double GetProperty_DiffAngle();

    void SetProperty_DiffAngle([In] double argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Swap();

    void SetProperty_Swap([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// These methods take no arguments and return nothing, so they can only read inputs from, and
    /// leave results in, state reachable from the implementation, such as the properties above.
    /// </summary>
    void CalculateAngles();

    void CalculateSectorAndRadius();

    void PositionText();

    void PositionArrows();

    void PositionExtensions();

    void PositionArc();
}
