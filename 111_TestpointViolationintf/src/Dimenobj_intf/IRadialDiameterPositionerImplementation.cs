/*
 * Declares a COM-visible, IUnknown-based interface that extends IRadialPositionerImplementation
 * and exposes a radial diameter positioner across the managed and native boundary. It has three
 * groups of members: calls that manage native and managed wrappers and their disposal, a long run
 * of paired Get/Set property accessors, and geometry routines that take track, arc and text
 * objects together with TCoordPointWrapper points. Because the interface is IUnknown-based, native
 * callers bind to each method by its vtable slot rather than by name, so the order of declarations
 * is part of the binary contract and inserting or moving a member shifts every slot after it.
 */
using System.Runtime.InteropServices;
using RT_PCB;
using DimenObjDefs;
using BaseImplementation_intf;


namespace Dimenobj_intf
{

/// <summary>
/// The Guid is the interface identifier used by QueryInterface, so changing it stops native callers
/// that ask for the existing identifier from finding this interface.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("8f85c26b-9706-5642-9459-4872062ed67f")]
public interface IRadialDiameterPositionerImplementation : Dimenobj_intf.IRadialPositionerImplementation    {
    /// <summary>
    /// The handle travels as a raw pointer-sized integer rather than as a marshaled interface, so
    /// COM reference counting does not apply to it and its lifetime is the caller's concern.
    /// </summary>
    nint GetOrCreateNativeWrapper();
    /// <summary>
    /// Takes the same kind of raw pointer-sized value that GetOrCreateNativeWrapper returns, passed
    /// by value with no marshaling.
    /// </summary>
    void SetNativeWrapper(nint argValue);

    /// <summary>
    /// The object is returned as a COM interface pointer, so the caller receives a
    /// reference-counted object rather than a copied value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)] object GetOrCreateManagedWrapper();
    
    /// <summary>
    /// The argument is marshaled as an interface pointer, so any COM object can be passed.
    /// </summary>
    void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
    
    /// <summary>
    /// The UnmanagedType.I1 attribute marshals the flag as a single byte instead of the default
    /// four-byte Win32 BOOL, so the native signature must use a one-byte boolean.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    
    
    /// <summary>
    /// The dimension arrives as a COM interface pointer and not as a copy, so the callee works on
    /// the caller's object.
    /// </summary>
    void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IDimensionImplementation argDimension);
    
    [return: MarshalAs(UnmanagedType.Interface)] IDimensionImplementation GetProperty_Dimension();
    
    void SetProperty_Dimension([In, MarshalAs(UnmanagedType.Interface)] IDimensionImplementation argValue);
    
    int GetProperty_TextHeight();
    
    void SetProperty_TextHeight([In] int argValue);
    
    short GetProperty_TextFont();
    
    void SetProperty_TextFont([In] short argValue);
    
    int GetProperty_TextLineWidth();
    
    void SetProperty_TextLineWidth([In] int argValue);
    
    /// <summary>
    /// Enum values from DimenObjDefs cross the boundary as their underlying integers, so both sides
    /// must agree on the numbering.
    /// </summary>
    TDimensionTextPosition GetProperty_TextPosition();
    
    void SetProperty_TextPosition([In] TDimensionTextPosition argValue);
    
    int GetProperty_TextGap();
    
    void SetProperty_TextGap([In] int argValue);
    
    /// <summary>
    /// Strings are marshaled as BSTRs. The returned one is allocated with the COM allocator and
    /// freed by the receiving side under standard marshaling.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_TextFormat();
    
    void SetProperty_TextFormat([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    
    TDimensionUnit GetProperty_TextDimensionUnit();
    
    void SetProperty_TextDimensionUnit([In] TDimensionUnit argValue);
    
    int GetProperty_TextPrecision();
    
    void SetProperty_TextPrecision([In] int argValue);
    
    [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_TextPrefix();
    
    void SetProperty_TextPrefix([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    
    [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_TextSuffix();
    
    void SetProperty_TextSuffix([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    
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
    
    /// <summary>
    /// The return value also uses the one-byte I1 boolean layout.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_UseTTFonts();
    
    void SetProperty_UseTTFonts([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    
    [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Bold();
    
    void SetProperty_Bold([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    
    [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Italic();
    
    void SetProperty_Italic([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    
    [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_FontName();
    
    void SetProperty_FontName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    
    void SetState_Default();
    
    void Execute();
    
    /// <summary>
    /// The coordinates and width are plain 32-bit integers passed by value. Only the track crosses
    /// as an interface pointer.
    /// </summary>
    void SetTrackParameters([In, MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation argTrack,
        int argtx1,
        int argty1,
        int argtx2,
        int argty2,
        int argWidth);
    
    /// <summary>
    /// Angles are doubles and the position, radius and width are ints, so callers must keep the two
    /// numeric types apart when filling these arguments.
    /// </summary>
    void SetArcParameters([In, MarshalAs(UnmanagedType.Interface)] Arcobj_intf.IArcImplementation argrc,
        int argx,
        int argy,
        int argRadius,
        double argngle1,
        double argngle2,
        int argWidth);
    
    void SetTextParameters([In, MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText,
        [In, MarshalAs(UnmanagedType.BStr)] string args,
        int argtx,
        int argty,
        double argngle);
    
    /// <summary>
    /// The head and tail points are passed by value, so changes the callee makes to them do not
    /// reach the caller.
    /// </summary>
    void PositionArrow([In, MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation argPosTrack,
        [In, MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation argNegTrack,
        TCoordPointWrapper argHead,
        TCoordPointWrapper argTail);
    
    void PositionExtension([In, MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation argTrack,
        TCoordPointWrapper argOffsetEnd,
        DimenObjDefs.TReference argR);
    
    /// <summary>
    /// Unlike the other text-taking methods, this one receives the text as a raw nint handle. Its
    /// two ref points are in/out, so the callee may overwrite the caller's values.
    /// </summary>
    void AutoPositionText(nint argText,
        TCoordPointWrapper argLine_Positive,
        TCoordPointWrapper argLine_Negative,
        ref TCoordPointWrapper argText_Positive,
        ref TCoordPointWrapper argText_Negative,
        TDimensionTextPosition argPosition);
    
    /// <summary>
    /// Both points are passed by reference and may be updated in place, so the caller's variables
    /// can hold new coordinates after the call.
    /// </summary>
    void ExtendVectorTail(ref TCoordPointWrapper argHead,
        ref TCoordPointWrapper argTail,
        int argDistance);
    
    /// <summary>
    /// An int distance goes in and a BSTR comes out. The caller takes ownership of the returned
    /// string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)] string DistanceToFormattedString(int argDistance);
    
    [return: MarshalAs(UnmanagedType.BStr)] string AngleToFormattedString(double argngle);
    
    int GetMargin(DimenObjDefs.TReference argR);
    
    /// <summary>
    /// Four doubles are passed by value and a single double is returned. No argument is written
    /// back.
    /// </summary>
    double ClosestAngleWithinSteppedRange(double argngle,
        double argMinAngle,
        double argMaxAngle,
        double argngleStep);
    
    /// <summary>
    /// The line endpoints are read only. The two text points are ref, so their values on entry may
    /// be replaced.
    /// </summary>
    void ClipLine([In, MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText,
        TCoordPointWrapper argLine_Positive,
        TCoordPointWrapper argLine_Negative,
        ref TCoordPointWrapper argText_Positive,
        ref TCoordPointWrapper argText_Negative);
    
    /// <summary>
    /// The start and end angles of the text are ref doubles that the callee may write, while the
    /// center, radius and arc angles are inputs only.
    /// </summary>
    void ClipArc([In, MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText,
        TCoordPointWrapper argCenter,
        int argRadius,
        double argStartAngle,
        double argEndAngle,
        ref double argTextStartAngle,
        ref double argTextEndAngle);
    
    /// <summary>
    /// The result crosses as a one-byte boolean, matching the other I1-marshaled flags.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)] bool PointInText([In, MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText,
        int argx,
        int argy);
    
    /// <summary>
    /// Coordinate points cross as TCoordPointWrapper values rather than interface pointers, so
    /// getters hand out copies and setters take copies.
    /// </summary>
    TCoordPointWrapper GetProperty_Anchor_Positive();
    
    void SetProperty_Anchor_Positive([In] TCoordPointWrapper argValue);
    
    TCoordPointWrapper GetProperty_Anchor_Negative();
    
    void SetProperty_Anchor_Negative([In] TCoordPointWrapper argValue);
    
    TCoordPointWrapper GetProperty_Tail_Positive();
    
    void SetProperty_Tail_Positive([In] TCoordPointWrapper argValue);
    
    TCoordPointWrapper GetProperty_Tail_Negative();
    
    void SetProperty_Tail_Negative([In] TCoordPointWrapper argValue);
    
    TCoordPointWrapper GetProperty_PreTail();
    
    void SetProperty_PreTail([In] TCoordPointWrapper argValue);
    
    TCoordPointWrapper GetProperty_Tail();
    
    void SetProperty_Tail([In] TCoordPointWrapper argValue);
    
    TCoordPointWrapper GetProperty_Kink();
    
    void SetProperty_Kink([In] TCoordPointWrapper argValue);
    
    TCoordPointWrapper GetProperty_Line_Positive();
    
    void SetProperty_Line_Positive([In] TCoordPointWrapper argValue);
    
    TCoordPointWrapper GetProperty_Line_Negative();
    
    void SetProperty_Line_Negative([In] TCoordPointWrapper argValue);
    
    /// <summary>
    /// The angle properties are doubles and the distance properties are ints, which follows the
    /// split used in the geometry routines.
    /// </summary>
    double GetProperty_KinkAngle();
    
    void SetProperty_KinkAngle([In] double argValue);
    
    int GetProperty_KinkDist();
    
    void SetProperty_KinkDist([In] int argValue);
    
    TCoordPointWrapper GetProperty_TextPoint();
    
    void SetProperty_TextPoint([In] TCoordPointWrapper argValue);
    
    double GetProperty_TextAngle();
    
    void SetProperty_TextAngle([In] double argValue);
    
    int GetProperty_TextDist();
    
    void SetProperty_TextDist([In] int argValue);
    
    TCoordPointWrapper GetProperty_Center();
    
    void SetProperty_Center([In] TCoordPointWrapper argValue);
    
    double GetProperty_Angle();
    
    void SetProperty_Angle([In] double argValue);
    
    int GetProperty_Radius();
    
    void SetProperty_Radius([In] int argValue);
    
    double GetProperty_MinAngle();
    
    void SetProperty_MinAngle([In] double argValue);
    
    double GetProperty_MaxAngle();
    
    void SetProperty_MaxAngle([In] double argValue);
    
    /// <summary>
    /// This flag uses the same one-byte I1 marshaling in both the getter and the setter.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_InCircle();
    
    void SetProperty_InCircle([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    
    TCoordPointWrapper GetProperty_OldKink();
    
    void SetProperty_OldKink([In] TCoordPointWrapper argValue);
    
    /// <summary>
    /// Takes no arguments and returns nothing, so any effect of this call can only be seen through
    /// the object's properties.
    /// </summary>
    void PositionText();
    
    void PositionArrows();
    
    void PositionLines();
    
    /// <summary>
    /// The point and the angle are both ref and can be rewritten. The center and the minimum and
    /// maximum angles are inputs only.
    /// </summary>
    void AlignPointToClosestAngle(ref TCoordPointWrapper argPoint,
        TCoordPointWrapper argCenter,
        ref double argngle,
        double argMinAngle,
        double argMaxAngle);
}
}
