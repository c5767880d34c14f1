/*
 * Declares the COM contract through which native and managed code reach a linear positioner
 * object, on top of IPositionerImplementation and IBaseImplementation. Its members fall into
 * wrapper and lifetime calls that pass raw handles or interface pointers, Get/Set pairs for text,
 * arrow, extension and geometry settings, and helper calls that take coordinate wrappers and hand
 * some results back through ref parameters. Strings cross the boundary as BSTRs, booleans as
 * single bytes and object arguments as interface pointers, so implementers and callers must agree
 * on these layouts. Because the interface is IUnknown-based, callers bind to its methods by slot
 * position, which makes the declaration order part of the contract.
 */
using System;
using System.Runtime.InteropServices;

namespace Dimenobj_intf;

/// <summary>
/// The fixed GUID is the identity that COM QueryInterface requests match against, and
/// InterfaceIsIUnknown gives early-bound vtable dispatch with no IDispatch support. Changing the
/// GUID, or reordering, inserting or removing members below, breaks binary compatibility with
/// callers built against this layout.
/// </summary>
[System.Runtime.InteropServices.Guid("dbfe27d6-349d-52ea-a245-d856d5fe3b65"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
public interface ILinearPositionerImplementation : IPositionerImplementation, BaseImplementation_intf.IBaseImplementation
{
    /// <summary>
    /// IntPtr travels as a plain pointer value, so the interop layer adds no reference counting or
    /// ownership to it. The paired setter lets the two sides exchange the handle directly.
    /// </summary>
    IntPtr GetOrCreateNativeWrapper();
    void SetNativeWrapper(IntPtr argValue);
    /// <summary>
    /// The managed wrapper is marshaled as an interface pointer, so a native caller receives a COM
    /// reference to the object rather than a copy of it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    void SetManagedWrapper([MarshalAs(UnmanagedType.Interface), In] object argValue);
    /// <summary>
    /// UnmanagedType.I1 marshals the flag as one byte instead of the default four-byte Win32 BOOL.
    /// Native callers must pass a single byte here, and the same layout applies to every boolean in
    /// this interface.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    /// <summary>
    /// The In attribute makes the dimension an input-only argument, so nothing is marshaled back to
    /// the caller through it.
    /// </summary>
    void InitAfterCreation([MarshalAs(UnmanagedType.Interface), In] IDimensionImplementation argDimension);
    [return: MarshalAs(UnmanagedType.Interface)]
    IDimensionImplementation GetProperty_Dimension();
    void SetProperty_Dimension([MarshalAs(UnmanagedType.Interface), In] IDimensionImplementation argValue);
    /// <summary>
    /// Each setting is a Get/Set method pair rather than a C# property, so every accessor takes its
    /// own vtable slot in the order shown.
    /// </summary>
    int GetProperty_TextHeight();
    void SetProperty_TextHeight(int argValue);
    short GetProperty_TextFont();
    void SetProperty_TextFont(short argValue);
    int GetProperty_TextLineWidth();
    void SetProperty_TextLineWidth(int argValue);
    /// <summary>
    /// RT_PCB enum values cross the boundary as their underlying integers, so both sides must share
    /// the same numbering.
    /// </summary>
    RT_PCB.TDimensionTextPosition GetProperty_TextPosition();
    void SetProperty_TextPosition(RT_PCB.TDimensionTextPosition argValue);
    int GetProperty_TextGap();
    void SetProperty_TextGap(int argValue);
    /// <summary>
    /// For BStr returns the marshaler turns the COM BSTR into a managed string and frees the BSTR.
    /// Going the other way, the In string arguments are passed as BSTRs allocated for the call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_TextFormat();
    void SetProperty_TextFormat([MarshalAs(UnmanagedType.BStr), In] string argValue);
    RT_PCB.TDimensionUnit GetProperty_TextDimensionUnit();
    void SetProperty_TextDimensionUnit(RT_PCB.TDimensionUnit argValue);
    int GetProperty_TextPrecision();
    void SetProperty_TextPrecision(int argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_TextPrefix();
    void SetProperty_TextPrefix([MarshalAs(UnmanagedType.BStr), In] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_TextSuffix();
    void SetProperty_TextSuffix([MarshalAs(UnmanagedType.BStr), In] string argValue);
    double GetProperty_TextValue();
    void SetProperty_TextValue(double argValue);
    int GetProperty_ArrowSize();
    void SetProperty_ArrowSize(int argValue);
    int GetProperty_ArrowLineWidth();
    void SetProperty_ArrowLineWidth(int argValue);
    int GetProperty_ArrowLength();
    void SetProperty_ArrowLength(int argValue);
    RT_PCB.TDimensionArrowPosition GetProperty_ArrowPosition();
    void SetProperty_ArrowPosition(RT_PCB.TDimensionArrowPosition argValue);
    int GetProperty_ExtensionOffset();
    void SetProperty_ExtensionOffset(int argValue);
    int GetProperty_ExtensionLineWidth();
    void SetProperty_ExtensionLineWidth(int argValue);
    int GetProperty_ExtensionPickGap();
    void SetProperty_ExtensionPickGap(int argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_UseTTFonts();
    void SetProperty_UseTTFonts([MarshalAs(UnmanagedType.I1), In] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Bold();
    void SetProperty_Bold([MarshalAs(UnmanagedType.I1), In] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Italic();
    void SetProperty_Italic([MarshalAs(UnmanagedType.I1), In] bool argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_FontName();
    void SetProperty_FontName([MarshalAs(UnmanagedType.BStr), In] string argValue);
    /// <summary>
    /// This reset takes no arguments, unlike the full SetState overload further down.
    /// </summary>
    void SetState_Default();
    void Execute();
    /// <summary>
    /// The track comes in as an input-only interface pointer next to plain integer coordinates and
    /// width. Any change to the track happens through that reference, not through marshaled output.
    /// </summary>
    void SetTrackParameters([MarshalAs(UnmanagedType.Interface), In] Trackobj_intf.ITrackImplementation argTrack, int argtx1, int argty1, int argtx2, int argty2, int argWidth);
    void SetArcParameters([MarshalAs(UnmanagedType.Interface), In] Arcobj_intf.IArcImplementation argrc, int argx, int argy, int argRadius, double argngle1, double argngle2, int argWidth);
    void SetTextParameters([MarshalAs(UnmanagedType.Interface), In] Textobj_intf.ITextImplementation argText, [MarshalAs(UnmanagedType.BStr), In] string args, int argtx, int argty, double argngle);
    void PositionArrow([MarshalAs(UnmanagedType.Interface), In] Trackobj_intf.ITrackImplementation argPosTrack, [MarshalAs(UnmanagedType.Interface), In] Trackobj_intf.ITrackImplementation argNegTrack, RT_PCB.TCoordPointWrapper argHead, RT_PCB.TCoordPointWrapper argTail);
    void PositionExtension([MarshalAs(UnmanagedType.Interface), In] Trackobj_intf.ITrackImplementation argTrack, RT_PCB.TCoordPointWrapper argOffsetEnd, DimenObjDefs.TReference argR);
    /// <summary>
    /// Unlike ClipLine, the text arrives as a raw IntPtr rather than a marshaled interface, so no
    /// interface conversion or reference counting is applied to it. The two ref points can be
    /// updated by the callee, and the caller sees the new values afterwards.
    /// </summary>
    void AutoPositionText(IntPtr argText, RT_PCB.TCoordPointWrapper argLine_Positive, RT_PCB.TCoordPointWrapper argLine_Negative, ref RT_PCB.TCoordPointWrapper argText_Positive, ref RT_PCB.TCoordPointWrapper argText_Negative, RT_PCB.TDimensionTextPosition argPosition);
    /// <summary>
    /// Head and tail are both ref, so either endpoint may be changed in place by the call.
    /// </summary>
    void ExtendVectorTail(ref RT_PCB.TCoordPointWrapper argHead, ref RT_PCB.TCoordPointWrapper argTail, int argDistance);
    [return: MarshalAs(UnmanagedType.BStr)]
    string DistanceToFormattedString(int argDistance);
    [return: MarshalAs(UnmanagedType.BStr)]
    string AngleToFormattedString(double argngle);
    int GetMargin(DimenObjDefs.TReference argR);
    double ClosestAngleWithinSteppedRange(double argngle, double argMinAngle, double argMaxAngle, double argngleStep);
    /// <summary>
    /// Only the text points are ref; the line endpoints go in as plain arguments and any new text
    /// extent comes back through the two ref slots.
    /// </summary>
    void ClipLine([MarshalAs(UnmanagedType.Interface), In] Textobj_intf.ITextImplementation argText, RT_PCB.TCoordPointWrapper argLine_Positive, RT_PCB.TCoordPointWrapper argLine_Negative, ref RT_PCB.TCoordPointWrapper argText_Positive, ref RT_PCB.TCoordPointWrapper argText_Negative);
    /// <summary>
    /// The arc's start and end angles go in by value, while the text start and end angles are ref.
    /// This lets the callee write new text angles back to the caller.
    /// </summary>
    void ClipArc([MarshalAs(UnmanagedType.Interface), In] Textobj_intf.ITextImplementation argText, RT_PCB.TCoordPointWrapper argCenter, int argRadius, double argStartAngle, double argEndAngle, ref double argTextStartAngle, ref double argTextEndAngle);
    [return: MarshalAs(UnmanagedType.I1)]
    bool PointInText([MarshalAs(UnmanagedType.Interface), In] Textobj_intf.ITextImplementation argText, int argx, int argy);
    /// <summary>
    /// The point properties come in eight Positive/Negative pairs' worth of accessors, covering
    /// line, extension, reference point and text.
    /// </summary>
    RT_PCB.TCoordPointWrapper GetProperty_Line_Positive();
    void SetProperty_Line_Positive(RT_PCB.TCoordPointWrapper argValue);
    RT_PCB.TCoordPointWrapper GetProperty_Line_Negative();
    void SetProperty_Line_Negative(RT_PCB.TCoordPointWrapper argValue);
    RT_PCB.TCoordPointWrapper GetProperty_Extension_Positive();
    void SetProperty_Extension_Positive(RT_PCB.TCoordPointWrapper argValue);
    RT_PCB.TCoordPointWrapper GetProperty_Extension_Negative();
    void SetProperty_Extension_Negative(RT_PCB.TCoordPointWrapper argValue);
    RT_PCB.TCoordPointWrapper GetProperty_ReferencePoint_Positive();
    void SetProperty_ReferencePoint_Positive(RT_PCB.TCoordPointWrapper argValue);
    RT_PCB.TCoordPointWrapper GetProperty_ReferencePoint_Negative();
    void SetProperty_ReferencePoint_Negative(RT_PCB.TCoordPointWrapper argValue);
    RT_PCB.TCoordPointWrapper GetProperty_Text_Positive();
    void SetProperty_Text_Positive(RT_PCB.TCoordPointWrapper argValue);
    RT_PCB.TCoordPointWrapper GetProperty_Text_Negative();
    void SetProperty_Text_Negative(RT_PCB.TCoordPointWrapper argValue);
    double GetProperty_Angle();
    void SetProperty_Angle(double argValue);
    RT_PCB.TDimensionTextPosition GetProperty_Position();
    void SetProperty_Position(RT_PCB.TDimensionTextPosition argValue);
    int GetProperty_LineLength();
    void SetProperty_LineLength(int argValue);
    int GetProperty_Dist();
    void SetProperty_Dist(int argValue);
    /// <summary>
    /// These use DimenObjDefs.TReference, the same type that GetMargin and PositionExtension take.
    /// </summary>
    DimenObjDefs.TReference GetProperty_Reference_Positive();
    void SetProperty_Reference_Positive(DimenObjDefs.TReference argValue);
    DimenObjDefs.TReference GetProperty_Reference_Negative();
    void SetProperty_Reference_Negative(DimenObjDefs.TReference argValue);
    int GetProperty_TextX();
    void SetProperty_TextX(int argValue);
    int GetProperty_TextY();
    void SetProperty_TextY(int argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Textobj_intf.ITextImplementation GetProperty_Text();
    void SetProperty_Text([MarshalAs(UnmanagedType.Interface), In] Textobj_intf.ITextImplementation argValue);
    /// <summary>
    /// Eight track accessors follow: two per arrow, two for the line and one per extension.
    /// SetState accepts the same eight tracks in this same order.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    Trackobj_intf.ITrackImplementation GetProperty_Arrow1_Track1();
    void SetProperty_Arrow1_Track1([MarshalAs(UnmanagedType.Interface), In] Trackobj_intf.ITrackImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Trackobj_intf.ITrackImplementation GetProperty_Arrow1_Track2();
    void SetProperty_Arrow1_Track2([MarshalAs(UnmanagedType.Interface), In] Trackobj_intf.ITrackImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Trackobj_intf.ITrackImplementation GetProperty_Arrow2_Track1();
    void SetProperty_Arrow2_Track1([MarshalAs(UnmanagedType.Interface), In] Trackobj_intf.ITrackImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Trackobj_intf.ITrackImplementation GetProperty_Arrow2_Track2();
    void SetProperty_Arrow2_Track2([MarshalAs(UnmanagedType.Interface), In] Trackobj_intf.ITrackImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Trackobj_intf.ITrackImplementation GetProperty_Line_Track1();
    void SetProperty_Line_Track1([MarshalAs(UnmanagedType.Interface), In] Trackobj_intf.ITrackImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Trackobj_intf.ITrackImplementation GetProperty_Line_Track2();
    void SetProperty_Line_Track2([MarshalAs(UnmanagedType.Interface), In] Trackobj_intf.ITrackImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Trackobj_intf.ITrackImplementation GetProperty_Extension1_Track();
    void SetProperty_Extension1_Track([MarshalAs(UnmanagedType.Interface), In] Trackobj_intf.ITrackImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    Trackobj_intf.ITrackImplementation GetProperty_Extension2_Track();
    void SetProperty_Extension2_Track([MarshalAs(UnmanagedType.Interface), In] Trackobj_intf.ITrackImplementation argValue);
    /// <summary>
    /// Like SetState_Default, this takes no arguments, so any data it uses must already be held by
    /// the implementation.
    /// </summary>
    void SetState_Complete();
    /// <summary>
    /// Supplies in one call the two references, text position and angle, the text object and all
    /// eight tracks that also have separate accessors above. Every interface argument is
    /// input-only, so nothing is marshaled back.
    /// </summary>
    void SetState(DimenObjDefs.TReference argReference_Positive, DimenObjDefs.TReference argReference_Negative, int argTextX, int argTextY, double argngle, [MarshalAs(UnmanagedType.Interface), In] Textobj_intf.ITextImplementation argText, [MarshalAs(UnmanagedType.Interface), In] Trackobj_intf.ITrackImplementation argrrow1_Track1, [MarshalAs(UnmanagedType.Interface), In] Trackobj_intf.ITrackImplementation argrrow1_Track2, [MarshalAs(UnmanagedType.Interface), In] Trackobj_intf.ITrackImplementation argrrow2_Track1, [MarshalAs(UnmanagedType.Interface), In] Trackobj_intf.ITrackImplementation argrrow2_Track2, [MarshalAs(UnmanagedType.Interface), In] Trackobj_intf.ITrackImplementation argLine_Track1, [MarshalAs(UnmanagedType.Interface), In] Trackobj_intf.ITrackImplementation argLine_Track2, [MarshalAs(UnmanagedType.Interface), In] Trackobj_intf.ITrackImplementation argExtension1_Track, [MarshalAs(UnmanagedType.Interface), In] Trackobj_intf.ITrackImplementation argExtension2_Track);
    /// <summary>
    /// These four calls take no arguments and return nothing. Whatever they work from must already
    /// be available to the implementation, for example through the accessors or SetState.
    /// </summary>
    void PositionText();
    void PositionArrowsAndLines();
    void PositionExtensions();
    void PositionDimension();
}
