/*
 * Declares a COM-visible interface, keyed by a fixed GUID, through which native code reads and
 * writes a dimension positioner's text, arrow and extension settings and calls its layout
 * operations. Each setting is a GetProperty_/SetProperty_ method pair rather than a .NET property,
 * and indexed settings take the index as an extra argument. The operations take track, arc and
 * text objects and coordinate points and size, place, clip or format them, returning results
 * through ref parameters or BStr strings.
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
/// Because the interface is IUnknown-based, callers bind by slot order, so inserting, removing or
/// reordering members changes the layout that native callers see.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("4FED7706-870D-5044-B17E-D7BB5987DF2C")]
public interface IDatumPositionerImplementation : IPositionerImplementation, IBaseImplementation
{
    #region BaseImplementation

#pragma warning disable CS0108
    /// <summary>
    /// The base-interface members are declared again, with the hiding warning suppressed, so that
    /// they occupy the first slots of this interface's own layout.
    /// </summary>
    IntPtr GetOrCreateNativeWrapper();	// IBaseImplementation
    void SetNativeWrapper(IntPtr argValue);	// IBaseImplementation

    /// <summary>
    /// The returned object is marshalled as a COM interface pointer, not as a variant.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();	// IBaseImplementation

    void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);	// IBaseImplementation

    /// <summary>
    /// The flag is marshalled as a one-byte value, so native code must pass a single-byte boolean
    /// here.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);	// IBaseImplementation
#pragma warning restore CS0108

    #endregion

    /// <summary>
    /// Receives the dimension as a COM interface; the same value type is exposed through the
    /// Dimension get/set pair below.
    /// </summary>
    void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IDimensionImplementation argDimension);

    [return: MarshalAs(UnmanagedType.Interface)]
    IDimensionImplementation GetProperty_Dimension();

    void SetProperty_Dimension([In, MarshalAs(UnmanagedType.Interface)] IDimensionImplementation argValue);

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
    /// Strings in both directions cross as BSTRs, so the interop layer allocates and frees them
    /// with the COM string allocator.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_TextFormat();

    void SetProperty_TextFormat([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    TDimensionUnit GetProperty_TextDimensionUnit();

    void SetProperty_TextDimensionUnit([In] TDimensionUnit argValue);

    int GetProperty_TextPrecision();

    void SetProperty_TextPrecision([In] int argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_TextPrefix();

    void SetProperty_TextPrefix([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_TextSuffix();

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
    /// All boolean settings use one-byte marshalling, like DoDispose, rather than the four-byte
    /// Win32 BOOL.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_UseTTFonts();

    void SetProperty_UseTTFonts([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Bold();

    void SetProperty_Bold([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_Italic();

    void SetProperty_Italic([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_FontName();

    void SetProperty_FontName([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetState_Default();

    void Execute();

    /// <summary>
    /// Passes a track object together with two coordinate pairs and a width in one call.
    /// </summary>
    void SetTrackParameters([In, MarshalAs(UnmanagedType.Interface)] ITrackImplementation argTrack, int argtx1, int argty1, int argtx2, int argty2, int argWidth);

    /// <summary>
    /// Angles are doubles while centre, radius and width are ints, matching the int coordinate
    /// settings above.
    /// </summary>
    void SetArcParameters([In, MarshalAs(UnmanagedType.Interface)] IArcImplementation argrc, int argx, int argy, int argRadius, double argngle1, double argngle2, int argWidth);

    void SetTextParameters([In, MarshalAs(UnmanagedType.Interface)] ITextImplementation argText, [In, MarshalAs(UnmanagedType.BStr)] string args, int argtx, int argty, double argngle);

    /// <summary>
    /// The arrow is described by a head and a tail point, with two separate track objects.
    /// </summary>
    void PositionArrow(
        [In, MarshalAs(UnmanagedType.Interface)] ITrackImplementation argPosTrack,
        [In, MarshalAs(UnmanagedType.Interface)] ITrackImplementation argNegTrack,
        TCoordPointWrapper argHead,
        TCoordPointWrapper argTail);

    void PositionExtension(
        [In, MarshalAs(UnmanagedType.Interface)] ITrackImplementation argTrack,
        TCoordPointWrapper argOffsetEnd,
        TReference argR);

    /// <summary>
    /// The text object is passed as a raw pointer here, unlike the interface-typed text in
    /// ClipLine, so no COM marshalling is applied to it; the two text points are passed by
    /// reference and can be changed by the call.
    /// </summary>
    void AutoPositionText(
        IntPtr argText,
        TCoordPointWrapper argLine_Positive,
        TCoordPointWrapper argLine_Negative,
        ref TCoordPointWrapper argText_Positive,
        ref TCoordPointWrapper argText_Negative,
        TDimensionTextPosition argPosition);

    /// <summary>
    /// Head and tail are both passed by reference, so the callee may rewrite either point.
    /// </summary>
    void ExtendVectorTail(ref TCoordPointWrapper argHead, ref TCoordPointWrapper argTail, int argDistance);

    [return: MarshalAs(UnmanagedType.BStr)]
    string DistanceToFormattedString(int argDistance);

    [return: MarshalAs(UnmanagedType.BStr)]
    string AngleToFormattedString(double argngle);

    int GetMargin(TReference argR);

    /// <summary>
    /// Takes an angle, a minimum, a maximum and a step size, all as doubles, and returns a double.
    /// </summary>
    double ClosestAngleWithinSteppedRange(double argngle, double argMinAngle, double argMaxAngle, double argngleStep);

    void ClipLine(
        [In, MarshalAs(UnmanagedType.Interface)] ITextImplementation argText,
        TCoordPointWrapper argLine_Positive,
        TCoordPointWrapper argLine_Negative,
        ref TCoordPointWrapper argText_Positive,
        ref TCoordPointWrapper argText_Negative);

    /// <summary>
    /// The text start and end angles are ref parameters, so the call can write both back to the
    /// caller.
    /// </summary>
    void ClipArc(
        [In, MarshalAs(UnmanagedType.Interface)] ITextImplementation argText,
        TCoordPointWrapper argCenter,
        int argRadius,
        double argStartAngle,
        double argEndAngle,
        ref double argTextStartAngle,
        ref double argTextEndAngle);

    [return: MarshalAs(UnmanagedType.I1)]
    bool PointInText([In, MarshalAs(UnmanagedType.Interface)] ITextImplementation argText, int argx, int argy);

    /// <summary>
    /// Extensions and reference points are indexed, so each accessor carries an int index ahead of
    /// the value.
    /// </summary>
    TCoordPointWrapper GetProperty_Extensions(int argIndex);
    void SetProperty_Extensions(int argIndex, [In] TCoordPointWrapper argValue);

    TCoordPointWrapper GetProperty_ReferencePoints(int argIndex);
    void SetProperty_ReferencePoints(int argIndex, [In] TCoordPointWrapper argValue);

    TCoordPointWrapper GetProperty_TextPoint();
    void SetProperty_TextPoint([In] TCoordPointWrapper argValue);

    double GetProperty_Angle();
    void SetProperty_Angle([In] double argValue);

    /// <summary>
    /// Neither layout method takes arguments or returns a value.
    /// </summary>
    void PositionText();
    void PositionLines();
}
