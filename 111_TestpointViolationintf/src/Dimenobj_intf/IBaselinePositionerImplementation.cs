/*
 * Declares a COM-visible, IUnknown-based interface through which callers on both sides of the
 * interop boundary drive a dimension positioner. It has paired GetProperty_/SetProperty_ accessors
 * for text, arrow, extension and font settings, indexed accessors for positive and negative point
 * arrays, and geometry helpers that take coordinates, angles, and track, arc and text objects. The
 * interface holds no state, and the shown declarations impose no call order; implementations
 * decide behaviour. What the declaration does fix is the vtable slot order, the interface GUID,
 * and how each value crosses the boundary. Most members spell that out with MarshalAs, In and Out.
 */
#nullable disable

namespace Dimenobj_intf
{
  /// <summary>
  /// ComVisible(true) exposes the interface to COM even when the assembly default hides types. The
  /// IUnknown interface type means there is no IDispatch, so callers bind by vtable slot and never
  /// by name. The GUID is the identity that QueryInterface asks for, so changing it makes existing
  /// native callers fail to find the interface.
  /// </summary>
  [System.Runtime.InteropServices.ComVisibleAttribute(true)]
  [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
  [System.Runtime.InteropServices.GuidAttribute("44e1cad2-f9e5-5c8b-8f49-776bafe50e07")]
  public interface IBaselinePositionerImplementation : IPositionerImplementation, BaseImplementation_intf.IBaseImplementation
  {
    /// <summary>
    /// For an IUnknown-based interface, .NET builds the vtable only from the members declared in
    /// this body, in declaration order, after the three IUnknown slots. The base interfaces listed
    /// contribute no slots. This member is slot 3, SetNativeWrapper is slot 4, and so on.
    /// Inserting, removing or reordering any member shifts every later slot and breaks compiled
    /// native callers. The nint result is pointer-sized, 4 bytes in a 32-bit process and 8 in a
    /// 64-bit one, and it passes through unconverted.
    /// </summary>
    nint GetOrCreateNativeWrapper();
    /// <summary>
    /// A raw nint crosses unchanged. The marshaler does no reference counting or lifetime tracking
    /// for it, unlike the interface-typed parameters elsewhere in this interface.
    /// </summary>
    void SetNativeWrapper(nint argValue);
    /// <summary>
    /// Without UnmanagedType.Interface, an object return would marshal as a VARIANT. With it, the
    /// caller receives an IUnknown interface pointer instead.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    /// <summary>
    /// InAttribute makes the interface pointer flow only into the callee. Under COM rules, a callee
    /// that keeps an in-parameter pointer must take its own reference.
    /// </summary>
    void SetManagedWrapper([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
    /// <summary>
    /// UnmanagedType.I1 sends the flag as a single byte. Without it, a bool defaults to the 4-byte
    /// Win32 BOOL, so the other side must read exactly one byte. Any nonzero byte reads back as
    /// true.
    /// </summary>
    void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
    /// <summary>
    /// Only the IDimensionImplementation vtable crosses here. Passing an object that does not
    /// implement that interface fails in the marshaler before the call is made.
    /// </summary>
    void InitAfterCreation([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IDimensionImplementation argDimension);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    IDimensionImplementation GetProperty_Dimension();
    void SetProperty_Dimension([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IDimensionImplementation argValue);
    /// <summary>
    /// Under default interop signatures, each method is seen from COM as returning an HRESULT, with
    /// the declared return moved to a final out parameter. For example, this getter appears as
    /// HRESULT GetProperty_TextHeight(int* result), and a thrown exception becomes a failure
    /// HRESULT. The int values are marshaled as 32-bit I4, so the range is -2147483648 to
    /// 2147483647.
    /// </summary>
    int GetProperty_TextHeight();
    void SetProperty_TextHeight([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    /// <summary>
    /// The font value has no MarshalAs and travels as a plain 16-bit short, limited to -32768 to
    /// 32767. It is narrower than the other integer settings.
    /// </summary>
    short GetProperty_TextFont();
    void SetProperty_TextFont([System.Runtime.InteropServices.InAttribute()] short argValue);
    int GetProperty_TextLineWidth();
    void SetProperty_TextLineWidth([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    /// <summary>
    /// The getter returns the enum with default marshaling. The setter forces it to a 32-bit I4, so
    /// the other side receives only the raw integer value, not a checked enum member.
    /// </summary>
    RT_PCB.TDimensionTextPosition GetProperty_TextPosition();
    void SetProperty_TextPosition([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] RT_PCB.TDimensionTextPosition argValue);
    int GetProperty_TextGap();
    void SetProperty_TextGap([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    /// <summary>
    /// BStr strings are length-prefixed and COM-allocated. For a returned BSTR, the marshaler
    /// copies it into a managed string and frees the native buffer. A null managed string crosses
    /// as a null BSTR.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetProperty_TextFormat();
    void SetProperty_TextFormat([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
    RT_PCB.TDimensionUnit GetProperty_TextDimensionUnit();
    void SetProperty_TextDimensionUnit([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] RT_PCB.TDimensionUnit argValue);
    int GetProperty_TextPrecision();
    void SetProperty_TextPrecision([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetProperty_TextPrefix();
    void SetProperty_TextPrefix([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetProperty_TextSuffix();
    void SetProperty_TextSuffix([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// TextValue is a 64-bit double in both directions, so no precision is lost at the boundary.
    /// </summary>
    double GetProperty_TextValue();
    void SetProperty_TextValue([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double argValue);
    /// <summary>
    /// ArrowSize, ArrowLineWidth and ArrowLength all cross as 32-bit integers, with the same range
    /// as TextHeight.
    /// </summary>
    int GetProperty_ArrowSize();
    void SetProperty_ArrowSize([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    int GetProperty_ArrowLineWidth();
    void SetProperty_ArrowLineWidth([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    int GetProperty_ArrowLength();
    void SetProperty_ArrowLength([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    /// <summary>
    /// ArrowPosition follows the same enum pattern as TextPosition: default marshaling on return
    /// and a forced I4 on set.
    /// </summary>
    RT_PCB.TDimensionArrowPosition GetProperty_ArrowPosition();
    void SetProperty_ArrowPosition([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] RT_PCB.TDimensionArrowPosition argValue);
    /// <summary>
    /// The three extension settings are int get/set pairs marshaled as I4. Like every setter here,
    /// each has a void return, so a failure reaches managed callers only as an exception.
    /// </summary>
    int GetProperty_ExtensionOffset();
    void SetProperty_ExtensionOffset([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    int GetProperty_ExtensionLineWidth();
    void SetProperty_ExtensionLineWidth([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    int GetProperty_ExtensionPickGap();
    void SetProperty_ExtensionPickGap([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
    /// <summary>
    /// The getter's return value is also marshaled as a one-byte I1, so the boolean stays one byte
    /// wide in both directions. The same holds for Bold and Italic below.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_UseTTFonts();
    void SetProperty_UseTTFonts([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_Bold();
    void SetProperty_Bold([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_Italic();
    void SetProperty_Italic([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// FontName follows the BStr rules of TextFormat, with the string copied on each get and set.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetProperty_FontName();
    void SetProperty_FontName([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
    /// <summary>
    /// SetState_Default and Execute take no arguments. They return nothing beyond the implicit
    /// HRESULT, so any result must be read back through the property getters.
    /// </summary>
    void SetState_Default();
    void Execute();
    /// <summary>
    /// The track goes as an interface pointer. The two coordinate pairs (argtx1, argty1) and
    /// (argtx2, argty2) and the width go as five 32-bit integers, in that order.
    /// </summary>
    void SetTrackParameters([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation argTrack, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argtx1, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argty1, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argtx2, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argty2, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argWidth);
    /// <summary>
    /// Position and radius cross as 32-bit integers and the two angles as 64-bit doubles. The
    /// parameter order is the order of the COM signature, so swapping arguments changes meaning
    /// without any marshaling error.
    /// </summary>
    void SetArcParameters([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Arcobj_intf.IArcImplementation argrc, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argy, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argRadius, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double argngle1, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double argngle2, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argWidth);
    /// <summary>
    /// The text content goes as a BSTR alongside integer coordinates and a double angle. The text
    /// object itself goes as an interface pointer.
    /// </summary>
    void SetTextParameters([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string args, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argtx, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argty, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double argngle);
    /// <summary>
    /// argHead and argTail are declared without ref. Unlike the ref points in AutoPositionText,
    /// reassigning them in the callee is never visible to the caller.
    /// </summary>
    void PositionArrow([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation argPosTrack, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation argNegTrack, RT_PCB.TCoordPointWrapper argHead, RT_PCB.TCoordPointWrapper argTail);
    /// <summary>
    /// argR has no MarshalAs here, so it uses default marshaling for its type. GetMargin, by
    /// contrast, forces the same TReference type to I4.
    /// </summary>
    void PositionExtension([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation argTrack, RT_PCB.TCoordPointWrapper argOffsetEnd, DimenObjDefs.TReference argR);
    /// <summary>
    /// argText is a raw nint here, not an ITextImplementation as in ClipLine, so it gets no
    /// interface marshaling or reference counting. The two ref points are In/Out: they are copied
    /// into the call and copied back on return, so the caller's variables may be overwritten.
    /// </summary>
    void AutoPositionText(nint argText, RT_PCB.TCoordPointWrapper argLine_Positive, RT_PCB.TCoordPointWrapper argLine_Negative, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OutAttribute()] ref RT_PCB.TCoordPointWrapper argText_Positive, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OutAttribute()] ref RT_PCB.TCoordPointWrapper argText_Negative, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] RT_PCB.TDimensionTextPosition argPosition);
    /// <summary>
    /// Both endpoints are In/Out refs, so either point may come back changed. The caller's values
    /// are replaced on return, not merely read.
    /// </summary>
    void ExtendVectorTail([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OutAttribute()] ref RT_PCB.TCoordPointWrapper argHead, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OutAttribute()] ref RT_PCB.TCoordPointWrapper argTail, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argDistance);
    /// <summary>
    /// The result is a new BSTR. It is converted into a managed string and its native buffer is
    /// freed by the marshaler, so the caller owns only the managed copy.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string DistanceToFormattedString([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argDistance);
    /// <summary>
    /// The angle goes in as a 64-bit double and comes back as a BSTR, under the same ownership
    /// rules as DistanceToFormattedString.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string AngleToFormattedString([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double argngle);
    /// <summary>
    /// The TReference argument is forced to a 32-bit integer, and the result is a plain int.
    /// </summary>
    int GetMargin([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] DimenObjDefs.TReference argR);
    /// <summary>
    /// All four inputs and the result are explicit 64-bit doubles. Their positional order (angle,
    /// minimum, maximum, step) is fixed by the declaration.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)]
    double ClosestAngleWithinSteppedRange([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double argngle, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double argMinAngle, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double argMaxAngle, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double argngleStep);
    /// <summary>
    /// This method has the same point shape as AutoPositionText, but the text is passed as an
    /// interface pointer. The two text points are again In/Out refs whose values may be replaced.
    /// </summary>
    void ClipLine([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText, RT_PCB.TCoordPointWrapper argLine_Positive, RT_PCB.TCoordPointWrapper argLine_Negative, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OutAttribute()] ref RT_PCB.TCoordPointWrapper argText_Positive, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OutAttribute()] ref RT_PCB.TCoordPointWrapper argText_Negative);
    /// <summary>
    /// argTextStartAngle and argTextEndAngle are In/Out doubles. The caller's initial values reach
    /// the callee, and whatever the callee leaves in them is copied back.
    /// </summary>
    void ClipArc([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText, RT_PCB.TCoordPointWrapper argCenter, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argRadius, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double argStartAngle, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] double argEndAngle, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OutAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] ref double argTextStartAngle, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OutAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.R8)] ref double argTextEndAngle);
    /// <summary>
    /// The bool result is marshaled as a single byte, and the point goes in as two 32-bit integers.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool PointInText([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argy);
    /// <summary>
    /// Each indexed property pair takes a 32-bit index first. In the setter, the index comes first
    /// and the value second, matching the usual COM order for an indexed put.
    /// </summary>
    RT_PCB.TCoordPointWrapper GetProperty_Lines_Positive([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argIndex);
    void SetProperty_Lines_Positive([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argIndex, RT_PCB.TCoordPointWrapper argValue);
    RT_PCB.TCoordPointWrapper GetProperty_Lines_Negative([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argIndex);
    void SetProperty_Lines_Negative([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argIndex, RT_PCB.TCoordPointWrapper argValue);
    /// <summary>
    /// The extension point arrays mirror the Lines_ accessors in signature and marshaling. Only the
    /// names and slots differ.
    /// </summary>
    RT_PCB.TCoordPointWrapper GetProperty_Extensions_Positive([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argIndex);
    void SetProperty_Extensions_Positive([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argIndex, RT_PCB.TCoordPointWrapper argValue);
    RT_PCB.TCoordPointWrapper GetProperty_Extensions_Negative([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argIndex);
    void SetProperty_Extensions_Negative([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] int argIndex, RT_PCB.TCoordPointWrapper argValue);
    /// <summary>
    /// The linear positioner is exchanged as an interface pointer, with COM reference rules
    /// applying to any stored copy.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    ILinearPositionerImplementation GetProperty_LinearPositioner();
    void SetProperty_LinearPositioner([System.Runtime.InteropServices.InAttribute()][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ILinearPositionerImplementation argValue);
    /// <summary>
    /// As the last member, PositionDimension sits at vtable slot 81, after the three IUnknown slots
    /// and 78 earlier members. New members appended after it leave every existing slot unchanged.
    /// </summary>
    void PositionDimension();
  }
}
