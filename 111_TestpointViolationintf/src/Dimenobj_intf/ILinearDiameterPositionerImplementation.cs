/*
 * Declares the COM contract through which managed code and a native positioner object exchange a
 * linear diameter dimension's state: text and arrow styling, computed geometry points, the text
 * and track primitives it lays out, and a center and radius. The interface is IUnknown-based, and
 * .NET does not carry base-interface members into a derived COM interface's vtable. So the
 * inherited layers are redeclared here in slot order under the section comments, and the
 * diameter-specific members come last. Properties appear as paired GetProperty_/SetProperty_
 * methods, each taking its own vtable slot. Strings cross as BSTRs, booleans as one-byte values,
 * and object references as COM interface pointers.
 */
using System;
using System.Runtime.InteropServices;
using Arcobj_intf;
using RT_PCB;
using Textobj_intf;
using Trackobj_intf;

namespace Dimenobj_intf;

/// <summary>
/// The Guid fixes the interface ID that the native side must request through QueryInterface, so
/// changing it breaks that lookup. InterfaceIsIUnknown means slots start right after the three
/// IUnknown methods with no IDispatch, so only early-bound callers can use it, and inserting or
/// reordering any member below shifts every later slot.
/// </summary>
[ComVisible(true)]
[Guid("e87f6f30-cc00-5cac-9e89-3a31831269f5")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ILinearDiameterPositionerImplementation : ILinearPositionerImplementation
{
	// IBaseImplementation
	nint GetOrCreateNativeWrapper();
	/// <summary>
	/// The nint argument is pointer-sized, so it is 8 bytes in a 64-bit process and 4 in a 32-bit
	/// one, matching a raw native pointer on either side.
	/// </summary>
	void SetNativeWrapper (nint argValue);
	/// <summary>
	/// The Object result is marshalled as a bare interface pointer rather than a VARIANT, so the
	/// native side must return a COM object here.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	Object GetOrCreateManagedWrapper ();
	void SetManagedWrapper ([MarshalAs(UnmanagedType.Interface), In]
		Object argValue);
	/// <summary>
	/// UnmanagedType.I1 sends the flag as a single byte instead of the default four-byte Win32
	/// BOOL, and the native signature must use a one-byte type to match.
	/// </summary>
	void DoDispose ([MarshalAs(UnmanagedType.I1)] Boolean argDestroyNativeWrapper);

	// IPositionerImplementation

	void InitAfterCreation ([MarshalAs(UnmanagedType.Interface), In] IDimensionImplementation argDimension);
	/// <summary>
	/// Interface-typed results and arguments cross as COM pointers that the runtime wraps. A null
	/// reference passes as a null pointer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IDimensionImplementation GetProperty_Dimension ();
	void SetProperty_Dimension ([MarshalAs(UnmanagedType.Interface), In] IDimensionImplementation argValue);
	int GetProperty_TextHeight ();
	void SetProperty_TextHeight ([In] int argValue);
	short GetProperty_TextFont ();
	void SetProperty_TextFont ([In] short argValue);
	int GetProperty_TextLineWidth ();
	void SetProperty_TextLineWidth ([In] int argValue);
	TDimensionTextPosition GetProperty_TextPosition ();
	void SetProperty_TextPosition ([In] TDimensionTextPosition argValue);
	int GetProperty_TextGap ();
	void SetProperty_TextGap ([In] int argValue);
	/// <summary>
	/// A BSTR result is allocated by the callee and freed by the interop marshaller after
	/// conversion to a managed String. A null String crosses as a null BSTR.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	String GetProperty_TextFormat ();
	void SetProperty_TextFormat ([MarshalAs(UnmanagedType.BStr), In]
		String argValue);
	TDimensionUnit GetProperty_TextDimensionUnit ();
	void SetProperty_TextDimensionUnit ([In] TDimensionUnit argValue);
	int GetProperty_TextPrecision ();
	void SetProperty_TextPrecision ([In] int argValue);
	[return: MarshalAs(UnmanagedType.BStr)]
	String GetProperty_TextPrefix ();
	void SetProperty_TextPrefix ([MarshalAs(UnmanagedType.BStr), In] String argValue);
	[return: MarshalAs(UnmanagedType.BStr)]
	String GetProperty_TextSuffix ();
	void SetProperty_TextSuffix ([MarshalAs(UnmanagedType.BStr), In] String argValue);
	Double GetProperty_TextValue ();
	void SetProperty_TextValue ([In] Double argValue);
	int GetProperty_ArrowSize ();
	void SetProperty_ArrowSize ([In] int argValue);
	int GetProperty_ArrowLineWidth ();
	void SetProperty_ArrowLineWidth ([In] int argValue);
	int GetProperty_ArrowLength ();
	void SetProperty_ArrowLength ([In] int argValue);
	TDimensionArrowPosition GetProperty_ArrowPosition ();
	void SetProperty_ArrowPosition ([In] TDimensionArrowPosition argValue);
	int GetProperty_ExtensionOffset ();
	void SetProperty_ExtensionOffset ([In] int argValue);
	int GetProperty_ExtensionLineWidth ();
	void SetProperty_ExtensionLineWidth ([In] int argValue);
	int GetProperty_ExtensionPickGap ();
	void SetProperty_ExtensionPickGap ([In] int argValue);
	/// <summary>
	/// Each boolean in the styling group uses the same one-byte I1 convention as DoDispose, for
	/// both the getter result and the setter argument.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	Boolean GetProperty_UseTTFonts ();
	void SetProperty_UseTTFonts ([MarshalAs(UnmanagedType.I1), In] Boolean argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	Boolean GetProperty_Bold ();
	void SetProperty_Bold ([MarshalAs(UnmanagedType.I1), In] Boolean argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	Boolean GetProperty_Italic ();
	void SetProperty_Italic ([MarshalAs(UnmanagedType.I1), In] Boolean argValue);
	[return: MarshalAs(UnmanagedType.BStr)]
	String GetProperty_FontName ();
	void SetProperty_FontName ([MarshalAs(UnmanagedType.BStr), In] String argValue);
	/// <summary>
	/// Takes no arguments, so any values it applies come from the implementing object itself.
	/// </summary>
	void SetState_Default ();

	/// <summary>
	/// Parameterless and void, so a caller sees its effects only through the property getters or
	/// through the objects passed in earlier.
	/// </summary>
	void Execute ();


	/// <summary>
	/// Track endpoints and width are whole integers, while SetArcParameters below takes its two
	/// angles as Double. Callers must not pass fractional coordinates through these calls.
	/// </summary>
	void SetTrackParameters ([MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argTrack, int argtx1,
		int argty1, int argtx2, int argty2, int argWidth);
	void SetArcParameters ([MarshalAs(UnmanagedType.Interface), In] IArcImplementation argrc, int argx, int argy,
		int argRadius, Double argngle1, Double argngle2, int argWidth);
	/// <summary>
	/// The string argument is a BSTR, so its length travels with it and embedded nulls survive the
	/// call.
	/// </summary>
	void SetTextParameters ([MarshalAs(UnmanagedType.Interface), In] ITextImplementation argText, [MarshalAs(UnmanagedType.BStr), In] String args, int argtx, int argty, Double argngle);
	/// <summary>
	/// TCoordPointWrapper arguments carry no MarshalAs attribute, so they use the default
	/// marshalling for that type. Here they are passed in only.
	/// </summary>
	void PositionArrow ([MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argPosTrack, [MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argNegTrack, TCoordPointWrapper argHead, TCoordPointWrapper argTail);
	void PositionExtension ([MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argTrack, TCoordPointWrapper argOffsetEnd, DimenObjDefs.TReference argR);
	/// <summary>
	/// The text argument is a raw nint, unlike ClipLine and PointInText, which take an
	/// ITextImplementation. The two ref points are in/out, and the callee's values are copied back
	/// to the caller's variables on return.
	/// </summary>
	void AutoPositionText (nint argText, TCoordPointWrapper argLine_Positive, TCoordPointWrapper argLine_Negative, ref TCoordPointWrapper argText_Positive, ref TCoordPointWrapper argText_Negative, TDimensionTextPosition argPosition);
	/// <summary>
	/// Both points are ref, so the callee may rewrite the head as well as the tail. The distance is
	/// an integer in the same units as the coordinates.
	/// </summary>
	void ExtendVectorTail (ref TCoordPointWrapper argHead, ref TCoordPointWrapper argTail, int argDistance);
	[return: MarshalAs(UnmanagedType.BStr)]
	String DistanceToFormattedString (int argDistance);
	[return: MarshalAs(UnmanagedType.BStr)]
	String AngleToFormattedString (Double argngle);
	int GetMargin (DimenObjDefs.TReference argR);
	/// <summary>
	/// All four arguments and the result are Double, so unlike the integer coordinate methods,
	/// angle arithmetic here keeps fractions.
	/// </summary>
	Double ClosestAngleWithinSteppedRange (Double argngle, Double argMinAngle, Double argMaxAngle, Double argngleStep);
	/// <summary>
	/// The two text points are ref outputs. The line points are passed by value and are not written
	/// back.
	/// </summary>
	void ClipLine ([MarshalAs(UnmanagedType.Interface), In] ITextImplementation argText, TCoordPointWrapper argLine_Positive, TCoordPointWrapper argLine_Negative, ref TCoordPointWrapper argText_Positive, ref TCoordPointWrapper argText_Negative);
	/// <summary>
	/// Only the two text angles are returned through ref. The center, radius and start/end angles
	/// are inputs.
	/// </summary>
	void ClipArc ([MarshalAs(UnmanagedType.Interface), In] ITextImplementation argText, TCoordPointWrapper argCenter, int argRadius, Double argStartAngle, Double argEndAngle, ref Double argTextStartAngle, ref Double argTextEndAngle);
	[return: MarshalAs(UnmanagedType.I1)]
	Boolean PointInText ([MarshalAs(UnmanagedType.Interface), In] ITextImplementation argText, int argx, int argy);
	/// <summary>
	/// Line, Extension, ReferencePoint and Text each expose a Positive/Negative point pair, and
	/// each pair's getters and setters sit in adjacent slots.
	/// </summary>
	TCoordPointWrapper GetProperty_Line_Positive ();
	void SetProperty_Line_Positive ([In] TCoordPointWrapper argValue);
	TCoordPointWrapper GetProperty_Line_Negative ();
	void SetProperty_Line_Negative ([In] TCoordPointWrapper argValue);
	TCoordPointWrapper GetProperty_Extension_Positive ();
	void SetProperty_Extension_Positive ([In] TCoordPointWrapper argValue);
	TCoordPointWrapper GetProperty_Extension_Negative ();
	void SetProperty_Extension_Negative ([In] TCoordPointWrapper argValue);
	TCoordPointWrapper GetProperty_ReferencePoint_Positive ();
	void SetProperty_ReferencePoint_Positive ([In] TCoordPointWrapper argValue);
	TCoordPointWrapper GetProperty_ReferencePoint_Negative ();
	void SetProperty_ReferencePoint_Negative ([In] TCoordPointWrapper argValue);
	TCoordPointWrapper GetProperty_Text_Positive ();
	void SetProperty_Text_Positive ([In] TCoordPointWrapper argValue);
	TCoordPointWrapper GetProperty_Text_Negative ();
	void SetProperty_Text_Negative ([In] TCoordPointWrapper argValue);
	Double GetProperty_Angle ();
	void SetProperty_Angle ([In] Double argValue);
	TDimensionTextPosition GetProperty_Position ();
	void SetProperty_Position ([In] TDimensionTextPosition argValue);
	int GetProperty_LineLength ();
	void SetProperty_LineLength ([In] int argValue);
	int GetProperty_Dist ();
	void SetProperty_Dist ([In] int argValue);
	DimenObjDefs.TReference GetProperty_Reference_Positive ();
	void SetProperty_Reference_Positive ([In] DimenObjDefs.TReference argValue);
	DimenObjDefs.TReference GetProperty_Reference_Negative ();
	void SetProperty_Reference_Negative ([In] DimenObjDefs.TReference argValue);
	int GetProperty_TextX ();
	void SetProperty_TextX ([In] int argValue);
	int GetProperty_TextY ();
	void SetProperty_TextY ([In] int argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	ITextImplementation GetProperty_Text ();
	void SetProperty_Text ([MarshalAs(UnmanagedType.Interface), In]
		ITextImplementation argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	ITrackImplementation GetProperty_Arrow1_Track1 ();
	void SetProperty_Arrow1_Track1 ([MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	ITrackImplementation GetProperty_Arrow1_Track2 ();
	void SetProperty_Arrow1_Track2 ([MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	ITrackImplementation GetProperty_Arrow2_Track1 ();
	void SetProperty_Arrow2_Track1 ([MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	ITrackImplementation GetProperty_Arrow2_Track2 ();
	void SetProperty_Arrow2_Track2 ([MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	ITrackImplementation GetProperty_Line_Track1 ();
	void SetProperty_Line_Track1 ([MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	ITrackImplementation GetProperty_Line_Track2 ();
	void SetProperty_Line_Track2 ([MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	ITrackImplementation GetProperty_Extension1_Track ();
	void SetProperty_Extension1_Track ([MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argValue);
	[return: MarshalAs(UnmanagedType.Interface)]
	ITrackImplementation GetProperty_Extension2_Track ();
	void SetProperty_Extension2_Track ([MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argValue);
	/// <summary>
	/// SetState_Complete has no arguments, unlike SetState below, which sets references, text
	/// position, angle and all eight primitives in one call.
	/// </summary>
	void SetState_Complete ();
	/// <summary>
	/// The fourteen arguments are matched by position across the COM boundary, so the eight track
	/// parameters must keep this order.
	/// </summary>
	void SetState (DimenObjDefs.TReference argReference_Positive, DimenObjDefs.TReference argReference_Negative, int argTextX, int argTextY, Double argngle, [MarshalAs(UnmanagedType.Interface), In] ITextImplementation argText, [MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argrrow1_Track1, [MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argrrow1_Track2, [MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argrrow2_Track1, [MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argrrow2_Track2, [MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argLine_Track1, [MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argLine_Track2, [MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argExtension1_Track, [MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argExtension2_Track);
	void PositionText ();
	void PositionArrowsAndLines ();
	void PositionExtensions ();
	void PositionDimension ();

	// ILinearDiameterPositioner
	TCoordPointWrapper GetProperty_Center ();
	/// <summary>
	/// Center and Radius are the only accessors this interface adds beyond the redeclared layers,
	/// so they occupy the final slots.
	/// </summary>
	void SetProperty_Center ([In] TCoordPointWrapper argValue);
	int GetProperty_Radius ();
	void SetProperty_Radius ([In] int argValue);
	/// <summary>
	/// The suffix keeps this slot distinct from SetState_Complete above. An interface cannot
	/// declare two parameterless methods with the same name, so both slots remain callable.
	/// </summary>
	void SetState_Complete_ILinearDiameterPositionerImplementation ();
}
