/*
 * Declares a COM-visible contract that native code uses to reach a managed positioner object
 * attached to a dimension. It exposes paired getters and setters for text, arrow and
 * extension-line settings, and methods that take track, arc and text objects plus coordinate
 * wrappers for placement and clipping. It extends the base implementation contract by redeclaring
 * the wrapper and disposal members first, so that they come first in this interface's slot layout.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;
using Arcobj_intf;
using Trackobj_intf;
using Textobj_intf;
using BaseImplementation_intf;

namespace Dimenobj_intf
{
        /// <summary>
        /// Because the interface derives from IUnknown rather than IDispatch, native callers bind
        /// by slot position in declaration order. Reordering, inserting or removing members shifts
        /// every later slot and breaks existing native clients. The GUID is the identity that
        /// callers request through QueryInterface.
        /// </summary>
        [ComVisibleAttribute(true), System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), GuidAttribute("0af45b15-c33e-5059-9d41-15d6bfd2a688")]
    public interface IPositionerImplementation : IBaseImplementation
        {
        /// <summary>
        /// COM interop does not carry base-interface members into a derived interface's layout.
        /// That is why these members are redeclared with new, which gives them slots at the start
        /// of this interface.
        /// </summary>
        new System.IntPtr GetOrCreateNativeWrapper();
        new void SetNativeWrapper(System.IntPtr argValue);

        /// <summary>
        /// The returned object crosses the boundary as an interface pointer rather than a variant.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new object GetOrCreateManagedWrapper();
        new void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The flag is marshaled as a one-byte value, so native code must pass a single byte rather
        /// than a four-byte boolean.
        /// </summary>
        new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// The dimension arrives as a COM interface pointer, in the same form that
        /// GetProperty_Dimension returns.
        /// </summary>
        void InitAfterCreation([MarshalAs(UnmanagedType.Interface), In] IDimensionImplementation argDimension);
        [return: MarshalAs(UnmanagedType.Interface)] IDimensionImplementation GetProperty_Dimension();
        void SetProperty_Dimension([MarshalAs(UnmanagedType.Interface), In] IDimensionImplementation argValue);
        /// <summary>
        /// Each setting uses an explicit Get and Set method pair rather than a C# property, so each
        /// accessor has its own fixed slot.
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
        /// String settings cross the boundary as BSTRs, which native callers allocate and free
        /// through the COM string functions.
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
        /// Every boolean in this interface is marshaled as one byte, in both return values and
        /// arguments.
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
        void SetTrackParameters([MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argTrack, int argtx1, int argty1, int argtx2, int argty2, int argWidth);
        void SetArcParameters([MarshalAs(UnmanagedType.Interface), In] IArcImplementation argrc, int argx, int argy, int argRadius, double argngle1, double argngle2, int argWidth);
        void SetTextParameters([MarshalAs(UnmanagedType.Interface), In] ITextImplementation argText, [MarshalAs(UnmanagedType.BStr), In] string args, int argtx, int argty, double argngle);
        /// <summary>
        /// The coordinate wrappers here are passed by value, so any change the callee makes to them
        /// is not seen by the caller.
        /// </summary>
        void PositionArrow([MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argPosTrack, [MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argNegTrack, TCoordPointWrapper argHead, TCoordPointWrapper argTail);
        void PositionExtension([MarshalAs(UnmanagedType.Interface), In] ITrackImplementation argTrack, TCoordPointWrapper argOffsetEnd, DimenObjDefs.TReference argR);
        /// <summary>
        /// Unlike ClipLine, this method receives the text as a raw pointer instead of a marshaled
        /// interface. The two text points are passed by reference and carry results back to the
        /// caller.
        /// </summary>
        void AutoPositionText(System.IntPtr argText, TCoordPointWrapper argLine_Positive, TCoordPointWrapper argLine_Negative, ref TCoordPointWrapper argText_Positive, ref TCoordPointWrapper argText_Negative, TDimensionTextPosition argPosition);
        /// <summary>
        /// Both points are passed by reference, so either one may be changed in place.
        /// </summary>
        void ExtendVectorTail(ref TCoordPointWrapper argHead, ref TCoordPointWrapper argTail, int argDistance);
        [return: MarshalAs(UnmanagedType.BStr)] string DistanceToFormattedString(int argDistance);
        [return: MarshalAs(UnmanagedType.BStr)] string AngleToFormattedString(double argngle);
        int GetMargin(DimenObjDefs.TReference argR);
        double ClosestAngleWithinSteppedRange(double argngle, double argMinAngle, double argMaxAngle, double argngleStep);
        void ClipLine([MarshalAs(UnmanagedType.Interface), In] ITextImplementation argText, TCoordPointWrapper argLine_Positive, TCoordPointWrapper argLine_Negative, ref TCoordPointWrapper argText_Positive, ref TCoordPointWrapper argText_Negative);
        /// <summary>
        /// The two text angles are passed by reference and carry results back, while the arc itself
        /// is described by value arguments.
        /// </summary>
        void ClipArc([MarshalAs(UnmanagedType.Interface), In] ITextImplementation argText, TCoordPointWrapper argCenter, int argRadius, double argStartAngle, double argEndAngle, ref double argTextStartAngle, ref double argTextEndAngle);
        /// <summary>
        /// The result comes back as a one-byte boolean for the integer point tested against the
        /// given text.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool PointInText([MarshalAs(UnmanagedType.Interface), In] ITextImplementation argText, int argx, int argy);
    }
}
