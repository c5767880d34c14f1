/*
 * Declares a COM-visible, IUnknown-based contract through which other code reads and writes one
 * positioner object's settings and geometry and drives its positioning steps. Every member is a
 * method, so each value appears as a GetProperty_/SetProperty_ pair. Text settings, arrow and
 * extension settings, and coordinate points come first, then helper calls that take tracks, arcs,
 * texts and points. The interface extends IPositionerImplementation and IBaseImplementation. The
 * attributes fix its COM identity and slot layout, so the order of the members below is part of
 * the binary contract.
 */
#nullable disable
using System;
using System.Runtime.InteropServices;

namespace Dimenobj_intf;

/// <summary>
/// InterfaceIsIUnknown gives an early-bound vtable with no IDispatch, so native callers reach each
/// method by its slot, which comes from declaration order. Inserting, removing or moving a member
/// shifts every later slot and breaks callers built against the current layout. The Guid is the IID
/// that QueryInterface is asked for, so a changed layout under the same Guid would be read wrongly.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("356e72fc-d924-5a39-95ee-9dfbb8f5f6e9")]
public interface IRadialPositionerImplementation : IPositionerImplementation, BaseImplementation_intf.IBaseImplementation
{
    /// <summary>
    /// An IntPtr crosses unchanged: the interop layer neither adds a reference to it nor frees it,
    /// so its lifetime is settled between the two sides, not by marshaling.
    /// </summary>
    IntPtr GetOrCreateNativeWrapper();

    void SetNativeWrapper(IntPtr argValue);

    /// <summary>
    /// UnmanagedType.Interface returns a COM interface pointer typed only as object, so the caller
    /// must cast it or query it for a concrete interface before use.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();

    void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);

    /// <summary>
    /// MarshalAs(I1) sends the bool as a single byte (0 means false) instead of the two-byte
    /// VARIANT_BOOL that COM method signatures use by default. The native side must agree on this,
    /// and the same holds for every I1 member below.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

    void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] IDimensionImplementation argDimension);

    [return: MarshalAs(UnmanagedType.Interface)]
    IDimensionImplementation GetProperty_Dimension();

    void SetProperty_Dimension([In] [MarshalAs(UnmanagedType.Interface)] IDimensionImplementation argValue);

    int GetProperty_TextHeight();

    void SetProperty_TextHeight([In] int argValue);

    short GetProperty_TextFont();

    void SetProperty_TextFont([In] short argValue);

    int GetProperty_TextLineWidth();

    void SetProperty_TextLineWidth([In] int argValue);

    RT_PCB.TDimensionTextPosition GetProperty_TextPosition();

    void SetProperty_TextPosition([In] RT_PCB.TDimensionTextPosition argValue);

    int GetProperty_TextGap();

    void SetProperty_TextGap([In] int argValue);

    /// <summary>
    /// BStr strings cross as BSTRs. For a return value the marshaler converts the BSTR to a managed
    /// string and then frees it, so the callee hands over ownership of what it returns.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_TextFormat();

    void SetProperty_TextFormat([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

    RT_PCB.TDimensionUnit GetProperty_TextDimensionUnit();

    void SetProperty_TextDimensionUnit([In] RT_PCB.TDimensionUnit argValue);

    int GetProperty_TextPrecision();

    void SetProperty_TextPrecision([In] int argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_TextPrefix();

    void SetProperty_TextPrefix([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_TextSuffix();

    void SetProperty_TextSuffix([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

    /// <summary>
    /// A double is blittable and crosses as its 8-byte IEEE value with no conversion.
    /// </summary>
    double GetProperty_TextValue();

    void SetProperty_TextValue([In] double argValue);

    int GetProperty_ArrowSize();

    void SetProperty_ArrowSize([In] int argValue);

    int GetProperty_ArrowLineWidth();

    void SetProperty_ArrowLineWidth([In] int argValue);

    int GetProperty_ArrowLength();

    void SetProperty_ArrowLength([In] int argValue);

    RT_PCB.TDimensionArrowPosition GetProperty_ArrowPosition();

    void SetProperty_ArrowPosition([In] RT_PCB.TDimensionArrowPosition argValue);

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

    void SetTrackParameters([In] [MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation argTrack, int argtx1, int argty1, int argtx2, int argty2, int argWidth);

    void SetArcParameters([In] [MarshalAs(UnmanagedType.Interface)] Arcobj_intf.IArcImplementation argrc, int argx, int argy, int argRadius, double argngle1, double argngle2, int argWidth);

    void SetTextParameters([In] [MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText, [In] [MarshalAs(UnmanagedType.BStr)] string args, int argtx, int argty, double argngle);

    void PositionArrow([In] [MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation argPosTrack, [In] [MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation argNegTrack, RT_PCB.TCoordPointWrapper argHead, RT_PCB.TCoordPointWrapper argTail);

    void PositionExtension([In] [MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation argTrack, RT_PCB.TCoordPointWrapper argOffsetEnd, DimenObjDefs.TReference argR);

    /// <summary>
    /// argText is a raw IntPtr here, while ClipLine and ClipArc take an ITextImplementation.
    /// Nothing is marshaled or reference-counted for it, so it must stay valid for the whole call.
    /// The two ref points are in/out: values the callee writes are copied back into the caller's
    /// variables.
    /// </summary>
    void AutoPositionText(IntPtr argText, RT_PCB.TCoordPointWrapper argLine_Positive, RT_PCB.TCoordPointWrapper argLine_Negative, ref RT_PCB.TCoordPointWrapper argText_Positive, ref RT_PCB.TCoordPointWrapper argText_Negative, RT_PCB.TDimensionTextPosition argPosition);

    /// <summary>
    /// Both points are passed by ref, so the callee may rewrite head and tail in place. Callers
    /// must read them again after the call rather than rely on the values they passed.
    /// </summary>
    void ExtendVectorTail(ref RT_PCB.TCoordPointWrapper argHead, ref RT_PCB.TCoordPointWrapper argTail, int argDistance);

    [return: MarshalAs(UnmanagedType.BStr)]
    string DistanceToFormattedString(int argDistance);

    [return: MarshalAs(UnmanagedType.BStr)]
    string AngleToFormattedString(double argngle);

    int GetMargin(DimenObjDefs.TReference argR);

    double ClosestAngleWithinSteppedRange(double argngle, double argMinAngle, double argMaxAngle, double argngleStep);

    void ClipLine([In] [MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText, RT_PCB.TCoordPointWrapper argLine_Positive, RT_PCB.TCoordPointWrapper argLine_Negative, ref RT_PCB.TCoordPointWrapper argText_Positive, ref RT_PCB.TCoordPointWrapper argText_Negative);

    /// <summary>
    /// argTextStartAngle and argTextEndAngle are the in/out results of the call. The arc itself
    /// (centre, radius, start and end angles) is passed by value and is left unchanged for the
    /// caller.
    /// </summary>
    void ClipArc([In] [MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText, RT_PCB.TCoordPointWrapper argCenter, int argRadius, double argStartAngle, double argEndAngle, ref double argTextStartAngle, ref double argTextEndAngle);

    [return: MarshalAs(UnmanagedType.I1)]
    bool PointInText([In] [MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText, int argx, int argy);

    RT_PCB.TCoordPointWrapper GetProperty_Anchor_Positive();

    void SetProperty_Anchor_Positive([In] RT_PCB.TCoordPointWrapper argValue);

    RT_PCB.TCoordPointWrapper GetProperty_Anchor_Negative();

    void SetProperty_Anchor_Negative([In] RT_PCB.TCoordPointWrapper argValue);

    RT_PCB.TCoordPointWrapper GetProperty_Tail_Positive();

    void SetProperty_Tail_Positive([In] RT_PCB.TCoordPointWrapper argValue);

    RT_PCB.TCoordPointWrapper GetProperty_Tail_Negative();

    void SetProperty_Tail_Negative([In] RT_PCB.TCoordPointWrapper argValue);

    RT_PCB.TCoordPointWrapper GetProperty_PreTail();

    void SetProperty_PreTail([In] RT_PCB.TCoordPointWrapper argValue);

    RT_PCB.TCoordPointWrapper GetProperty_Tail();

    void SetProperty_Tail([In] RT_PCB.TCoordPointWrapper argValue);

    RT_PCB.TCoordPointWrapper GetProperty_Kink();

    void SetProperty_Kink([In] RT_PCB.TCoordPointWrapper argValue);

    RT_PCB.TCoordPointWrapper GetProperty_Line_Positive();

    void SetProperty_Line_Positive([In] RT_PCB.TCoordPointWrapper argValue);

    RT_PCB.TCoordPointWrapper GetProperty_Line_Negative();

    void SetProperty_Line_Negative([In] RT_PCB.TCoordPointWrapper argValue);

    double GetProperty_KinkAngle();

    void SetProperty_KinkAngle([In] double argValue);

    int GetProperty_KinkDist();

    void SetProperty_KinkDist([In] int argValue);

    RT_PCB.TCoordPointWrapper GetProperty_TextPoint();

    void SetProperty_TextPoint([In] RT_PCB.TCoordPointWrapper argValue);

    double GetProperty_TextAngle();

    void SetProperty_TextAngle([In] double argValue);

    int GetProperty_TextDist();

    void SetProperty_TextDist([In] int argValue);

    RT_PCB.TCoordPointWrapper GetProperty_Center();

    void SetProperty_Center([In] RT_PCB.TCoordPointWrapper argValue);

    double GetProperty_Angle();

    void SetProperty_Angle([In] double argValue);

    int GetProperty_Radius();

    void SetProperty_Radius([In] int argValue);

    double GetProperty_MinAngle();

    void SetProperty_MinAngle([In] double argValue);

    double GetProperty_MaxAngle();

    void SetProperty_MaxAngle([In] double argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_InCircle();

    void SetProperty_InCircle([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

    RT_PCB.TCoordPointWrapper GetProperty_OldKink();

    void SetProperty_OldKink([In] RT_PCB.TCoordPointWrapper argValue);

    /// <summary>
    /// These three calls take no arguments and return nothing. They can act only on state the
    /// object holds or reaches through its members, such as the points and angles set through the
    /// setters above.
    /// </summary>
    void PositionText();

    void PositionArrows();

    void PositionLines();

    /// <summary>
    /// argPoint and argngle are in/out and may both be overwritten. argCenter, argMinAngle and
    /// argMaxAngle are passed by value and are only read.
    /// </summary>
    void AlignPointToClosestAngle(ref RT_PCB.TCoordPointWrapper argPoint, RT_PCB.TCoordPointWrapper argCenter, ref double argngle, double argMinAngle, double argMaxAngle);
}
