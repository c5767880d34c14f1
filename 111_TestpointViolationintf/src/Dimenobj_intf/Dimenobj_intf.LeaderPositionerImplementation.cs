namespace Dimenobj_intf
{
    using Melnotro.PCBDataModel.Dxp;
    using Melnotro.Edp;
    using System.Runtime.InteropServices;
    using System;

    // Summary: 
    //     Represents the interface ILeaderPositionerImplementation.
    [Guid("5b3e8039-5b4b-5ae7-b0b4-7fd752bb8530")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface ILeaderPositionerImplementation : IPositionerImplementation, BaseImplementation_intf.IBaseImplementation
    {
        #region Class Methods

        // Summary: 
        //     Gets the property GetOrCreateNativeWrapper.
        IntPtr GetOrCreateNativeWrapper();

        // Summary: 
        //     Sets the property SetNativeWrapper.
        void SetNativeWrapper(IntPtr argValue);

        // Summary: 
        //     Gets the property GetOrCreateManagedWrapper.
        [return: MarshalAs(UnmanagedType.Interface)]
        Object GetOrCreateManagedWrapper();

        // Summary: 
        //     Sets the property SetManagedWrapper.
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] Object argValue);

        // Summary: 
        //     The method DoDispose.
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        // Summary: 
        //     The method InitAfterCreation.
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IDimensionImplementation argDimension);
        #endregion Class Methods

        #region Class Properties

        // Summary: 
        //     Gets the property Dimension.
        //     Gets or Sets the property Dimension
        [return: MarshalAs(UnmanagedType.Interface)]
        IDimensionImplementation GetProperty_Dimension();

        // Summary: 
        //     Sets the property Dimension.
        //     Gets or Sets the property Dimension
        //     The value of the property must be of type IDimensionImplementation
        void SetProperty_Dimension([In, MarshalAs(UnmanagedType.Interface)] IDimensionImplementation argValue);

        // Summary: 
        //     Gets the property TextHeight.
        //     Gets or Sets the property TextHeight
        Int32 GetProperty_TextHeight();

        // Summary: 
        //     Sets the property TextHeight.
        //     Gets or Sets the property TextHeight
        //     The value of the property must be of type Int32
        void SetProperty_TextHeight([In] Int32 argValue);

        // Summary: 
        //     Gets the property TextFont.
        //     Gets or Sets the property TextFont
        Int16 GetProperty_TextFont();

        // Summary: 
        //     Sets the property TextFont.
        //     Gets or Sets the property TextFont
        //     The value of the property must be of type Int16
        void SetProperty_TextFont([In] Int16 argValue);

        // Summary: 
        //     Gets the property TextLineWidth.
        //     Gets or Sets the property TextLineWidth
        Int32 GetProperty_TextLineWidth();

        // Summary: 
        //     Sets the property TextLineWidth.
        //     Gets or Sets the property TextLineWidth
        //     The value of the property must be of type Int32
        void SetProperty_TextLineWidth([In] Int32 argValue);

        // Summary: 
        //     Gets the property TextPosition.
        //     Gets or Sets the property TextPosition
        RT_PCB.TDimensionTextPosition GetProperty_TextPosition();

        // Summary: 
        //     Sets the property TextPosition.
        //     Gets or Sets the property TextPosition
        //     The value of the property must be of type RT_PCB.TDimensionTextPosition
        void SetProperty_TextPosition([In] RT_PCB.TDimensionTextPosition argValue);

        // Summary: 
        //     Gets the property TextGap.
        //     Gets or Sets the property TextGap
        Int32 GetProperty_TextGap();

        // Summary: 
        //     Sets the property TextGap.
        //     Gets or Sets the property TextGap
        //     The value of the property must be of type Int32
        void SetProperty_TextGap([In] Int32 argValue);

        // Summary: 
        //     Gets the property TextFormat.
        //     Gets or Sets the property TextFormat
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_TextFormat();

        // Summary: 
        //     Sets the property TextFormat.
        //     Gets or Sets the property TextFormat
        //     The value of the property must be of type WideString
        void SetProperty_TextFormat([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        // Summary: 
        //     Gets the property TextDimensionUnit.
        //     Gets or Sets the property TextDimensionUnit
        RT_PCB.TDimensionUnit GetProperty_TextDimensionUnit();

        // Summary: 
        //     Sets the property TextDimensionUnit.
        //     Gets or Sets the property TextDimensionUnit
        //     The value of the property must be of type RT_PCB.TDimensionUnit
        void SetProperty_TextDimensionUnit([In] RT_PCB.TDimensionUnit argValue);

        // Summary: 
        //     Gets the property TextPrecision.
        //     Gets or Sets the property TextPrecision
        Int32 GetProperty_TextPrecision();

        // Summary: 
        //     Sets the property TextPrecision.
        //     Gets or Sets the property TextPrecision
        //     The value of the property must be of type Int32
        void SetProperty_TextPrecision([In] Int32 argValue);

        // Summary: 
        //     Gets the property TextPrefix.
        //     Gets or Sets the property TextPrefix
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_TextPrefix();

        // Summary: 
        //     Sets the property TextPrefix.
        //     Gets or Sets the property TextPrefix
        //     The value of the property must be of type WideString
        void SetProperty_TextPrefix([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        // Summary: 
        //     Gets the property TextSuffix.
        //     Gets or Sets the property TextSuffix
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_TextSuffix();

        // Summary: 
        //     Sets the property TextSuffix.
        //     Gets or Sets the property TextSuffix
        //     The value of the property must be of type WideString
        void SetProperty_TextSuffix([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        // Summary: 
        //     Gets the property TextValue.
        //     Gets or Sets the property TextValue
        Double GetProperty_TextValue();

        // Summary: 
        //     Sets the property TextValue.
        //     Gets or Sets the property TextValue
        //     The value of the property must be of type Double
        void SetProperty_TextValue([In] Double argValue);

        // Summary: 
        //     Gets the property ArrowSize.
        //     Gets or Sets the property ArrowSize
        Int32 GetProperty_ArrowSize();

        // Summary: 
        //     Sets the property ArrowSize.
        //     Gets or Sets the property ArrowSize
        //     The value of the property must be of type Int32
        void SetProperty_ArrowSize([In] Int32 argValue);

        // Summary: 
        //     Gets the property ArrowLineWidth.
        //     Gets or Sets the property ArrowLineWidth
        Int32 GetProperty_ArrowLineWidth();

        // Summary: 
        //     Sets the property ArrowLineWidth.
        //     Gets or Sets the property ArrowLineWidth
        //     The value of the property must be of type Int32
        void SetProperty_ArrowLineWidth([In] Int32 argValue);

        // Summary: 
        //     Gets the property ArrowLength.
        //     Gets or Sets the property ArrowLength
        Int32 GetProperty_ArrowLength();

        // Summary: 
        //     Sets the property ArrowLength.
        //     Gets or Sets the property ArrowLength
        //     The value of the property must be of type Int32
        void SetProperty_ArrowLength([In] Int32 argValue);

        // Summary: 
        //     Gets the property ArrowPosition.
        //     Gets or Sets the property ArrowPosition
        RT_PCB.TDimensionArrowPosition GetProperty_ArrowPosition();

        // Summary: 
        //     Sets the property ArrowPosition.
        //     Gets or Sets the property ArrowPosition
        //     The value of the property must be of type RT_PCB.TDimensionArrowPosition
        void SetProperty_ArrowPosition([In] RT_PCB.TDimensionArrowPosition argValue);

        // Summary: 
        //     Gets the property ExtensionOffset.
        //     Gets or Sets the property ExtensionOffset
        Int32 GetProperty_ExtensionOffset();

        // Summary: 
        //     Sets the property ExtensionOffset.
        //     Gets or Sets the property ExtensionOffset
        //     The value of the property must be of type Int32
        void SetProperty_ExtensionOffset([In] Int32 argValue);

        // Summary: 
        //     Gets the property ExtensionLineWidth.
        //     Gets or Sets the property ExtensionLineWidth
        Int32 GetProperty_ExtensionLineWidth();

        // Summary: 
        //     Sets the property ExtensionLineWidth.
        //     Gets or Sets the property ExtensionLineWidth
        //     The value of the property must be of type Int32
        void SetProperty_ExtensionLineWidth([In] Int32 argValue);

        // Summary: 
        //     Gets the property ExtensionPickGap.
        //     Gets or Sets the property ExtensionPickGap
        Int32 GetProperty_ExtensionPickGap();

        // Summary: 
        //     Sets the property ExtensionPickGap.
        //     Gets or Sets the property ExtensionPickGap
        //     The value of the property must be of type Int32
        void SetProperty_ExtensionPickGap([In] Int32 argValue);

        // Summary: 
        //     Gets the property UseTTFonts.
        //     Gets or Sets the property UseTTFonts
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_UseTTFonts();

        // Summary: 
        //     Sets the property UseTTFonts.
        //     Gets or Sets the property UseTTFonts
        //     The value of the property must be of type Boolean
        void SetProperty_UseTTFonts([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        // Summary: 
        //     Gets the property Bold.
        //     Gets or Sets the property Bold
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Bold();

        // Summary: 
        //     Sets the property Bold.
        //     Gets or Sets the property Bold
        //     The value of the property must be of type Boolean
        void SetProperty_Bold([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        // Summary: 
        //     Gets the property Italic.
        //     Gets or Sets the property Italic
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Italic();

        // Summary: 
        //     Sets the property Italic.
        //     Gets or Sets the property Italic
        //     The value of the property must be of type Boolean
        void SetProperty_Italic([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        // Summary: 
        //     Gets the property FontName.
        //     Gets or Sets the property FontName
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_FontName();

        // Summary: 
        //     Sets the property FontName.
        //     Gets or Sets the property FontName
        //     The value of the property must be of type WideString
        void SetProperty_FontName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        #endregion Class Properties

        #region Default Properties

        #endregion Default Properties

        #region Interface Methods

        // Summary: 
        //     The method SetState_Default.
        void SetState_Default();

        // Summary: 
        //     The method Execute.
        void Execute();

        // Summary: 
        //     The method SetTrackParameters.
        void SetTrackParameters([In, MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation argTrack, Int32 argtx1, Int32 argty1, Int32 argtx2, Int32 argty2, Int32 argWidth);

        // Summary: 
        //     The method SetArcParameters.
        void SetArcParameters([In, MarshalAs(UnmanagedType.Interface)] Arcobj_intf.IArcImplementation argrc, Int32 argx, Int32 argy, Int32 argRadius, Double argngle1, Double argngle2, Int32 argWidth);

        // Summary: 
        //     The method SetTextParameters.
        void SetTextParameters([In, MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText, [In, MarshalAs(UnmanagedType.BStr)] string args, Int32 argtx, Int32 argty, Double argngle);

        // Summary: 
        //     The method PositionArrow.
        void PositionArrow([In, MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation argPosTrack, [In, MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation argNegTrack, RT_PCB.TCoordPointWrapper argHead, RT_PCB.TCoordPointWrapper argTail);

        // Summary: 
        //     The method PositionExtension.
        void PositionExtension([In, MarshalAs(UnmanagedType.Interface)] Trackobj_intf.ITrackImplementation argTrack, RT_PCB.TCoordPointWrapper argOffsetEnd, DimenObjDefs.TReference argR);

        // Summary: 
        //     The method AutoPositionText.
        void AutoPositionText(IntPtr argText, RT_PCB.TCoordPointWrapper argLine_Positive, RT_PCB.TCoordPointWrapper argLine_Negative, ref RT_PCB.TCoordPointWrapper argText_Positive, ref RT_PCB.TCoordPointWrapper argText_Negative, RT_PCB.TDimensionTextPosition argPosition);

        // Summary: 
        //     The method ExtendVectorTail.
        void ExtendVectorTail(ref RT_PCB.TCoordPointWrapper argHead, ref RT_PCB.TCoordPointWrapper argTail, Int32 argDistance);

        // Summary: 
        //     The method DistanceToFormattedString.
        [return: MarshalAs(UnmanagedType.BStr)]
        string DistanceToFormattedString(Int32 argDistance);

        // Summary: 
        //     The method AngleToFormattedString.
        [return: MarshalAs(UnmanagedType.BStr)]
        string AngleToFormattedString(Double argngle);

        // Summary: 
        //     The method GetMargin.
        Int32 GetMargin(DimenObjDefs.TReference argR);

        // Summary: 
        //     The method ClosestAngleWithinSteppedRange.
        Double ClosestAngleWithinSteppedRange(Double argngle, Double argMinAngle, Double argMaxAngle, Double argngleStep);

        // Summary: 
        //     The method ClipLine.
        void ClipLine([In, MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText, RT_PCB.TCoordPointWrapper argLine_Positive, RT_PCB.TCoordPointWrapper argLine_Negative, ref RT_PCB.TCoordPointWrapper argText_Positive, ref RT_PCB.TCoordPointWrapper argText_Negative);

        // Summary: 
        //     The method ClipArc.
        void ClipArc([In, MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText, RT_PCB.TCoordPointWrapper argCenter, Int32 argRadius, Double argStartAngle, Double argEndAngle, ref Double argTextStartAngle, ref Double argTextEndAngle);

        // Summary: 
        //     The method PointInText.
        [return: MarshalAs(UnmanagedType.I1)]
        bool PointInText([In, MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText, Int32 argx, Int32 argy);
        #endregion Interface Methods

        #region Interface Properties

        // Summary: 
        //     Gets the property ArrowHead.
        //     Gets or Sets the property ArrowHead
        RT_PCB.TCoordPointWrapper GetProperty_ArrowHead();

        // Summary: 
        //     Sets the property ArrowHead.
        //     Gets or Sets the property ArrowHead
        //     The value of the property must be of type RT_PCB.TCoordPointWrapper
        void SetProperty_ArrowHead([In] RT_PCB.TCoordPointWrapper argValue);

        // Summary: 
        //     Gets the property ArrowTail.
        //     Gets or Sets the property ArrowTail
        RT_PCB.TCoordPointWrapper GetProperty_ArrowTail();

        // Summary: 
        //     Sets the property ArrowTail.
        //     Gets or Sets the property ArrowTail
        //     The value of the property must be of type RT_PCB.TCoordPointWrapper
        void SetProperty_ArrowTail([In] RT_PCB.TCoordPointWrapper argValue);

        // Summary: 
        //     Gets the property PreTail.
        //     Gets or Sets the property PreTail
        RT_PCB.TCoordPointWrapper GetProperty_PreTail();

        // Summary: 
        //     Sets the property PreTail.
        //     Gets or Sets the property PreTail
        //     The value of the property must be of type RT_PCB.TCoordPointWrapper
        void SetProperty_PreTail([In] RT_PCB.TCoordPointWrapper argValue);

        // Summary: 
        //     Gets the property Tail.
        //     Gets or Sets the property Tail
        RT_PCB.TCoordPointWrapper GetProperty_Tail();

        // Summary: 
        //     Sets the property Tail.
        //     Gets or Sets the property Tail
        //     The value of the property must be of type RT_PCB.TCoordPointWrapper
        void SetProperty_Tail([In] RT_PCB.TCoordPointWrapper argValue);

        // Summary: 
        //     Gets the property TextStart.
        //     Gets or Sets the property TextStart
        RT_PCB.TCoordPointWrapper GetProperty_TextStart();

        // Summary: 
        //     Sets the property TextStart.
        //     Gets or Sets the property TextStart
        //     The value of the property must be of type RT_PCB.TCoordPointWrapper
        void SetProperty_TextStart([In] RT_PCB.TCoordPointWrapper argValue);

        // Summary: 
        //     Gets the property TextEnd.
        //     Gets or Sets the property TextEnd
        RT_PCB.TCoordPointWrapper GetProperty_TextEnd();

        // Summary: 
        //     Sets the property TextEnd.
        //     Gets or Sets the property TextEnd
        //     The value of the property must be of type RT_PCB.TCoordPointWrapper
        void SetProperty_TextEnd([In] RT_PCB.TCoordPointWrapper argValue);

        // Summary: 
        //     Gets the property Text_Positive.
        //     Gets or Sets the property Text_Positive
        RT_PCB.TCoordPointWrapper GetProperty_Text_Positive();

        // Summary: 
        //     Sets the property Text_Positive.
        //     Gets or Sets the property Text_Positive
        //     The value of the property must be of type RT_PCB.TCoordPointWrapper
        void SetProperty_Text_Positive([In] RT_PCB.TCoordPointWrapper argValue);

        // Summary: 
        //     Gets the property Text_Negative.
        //     Gets or Sets the property Text_Negative
        RT_PCB.TCoordPointWrapper GetProperty_Text_Negative();

        // Summary: 
        //     Sets the property Text_Negative.
        //     Gets or Sets the property Text_Negative
        //     The value of the property must be of type RT_PCB.TCoordPointWrapper
        void SetProperty_Text_Negative([In] RT_PCB.TCoordPointWrapper argValue);

        // Summary: 
        //     Gets the property Center.
        //     Gets or Sets the property Center
        RT_PCB.TCoordPointWrapper GetProperty_Center();

        // Summary: 
        //     Sets the property Center.
        //     Gets or Sets the property Center
        //     The value of the property must be of type RT_PCB.TCoordPointWrapper
        void SetProperty_Center([In] RT_PCB.TCoordPointWrapper argValue);

        // Summary: 
        //     Gets the property TopLeft.
        //     Gets or Sets the property TopLeft
        RT_PCB.TCoordPointWrapper GetProperty_TopLeft();

        // Summary: 
        //     Sets the property TopLeft.
        //     Gets or Sets the property TopLeft
        //     The value of the property must be of type RT_PCB.TCoordPointWrapper
        void SetProperty_TopLeft([In] RT_PCB.TCoordPointWrapper argValue);

        // Summary: 
        //     Gets the property TopRight.
        //     Gets or Sets the property TopRight
        RT_PCB.TCoordPointWrapper GetProperty_TopRight();

        // Summary: 
        //     Sets the property TopRight.
        //     Gets or Sets the property TopRight
        //     The value of the property must be of type RT_PCB.TCoordPointWrapper
        void SetProperty_TopRight([In] RT_PCB.TCoordPointWrapper argValue);

        // Summary: 
        //     Gets the property BottomLeft.
        //     Gets or Sets the property BottomLeft
        RT_PCB.TCoordPointWrapper GetProperty_BottomLeft();

        // Summary: 
        //     Sets the property BottomLeft.
        //     Gets or Sets the property BottomLeft
        //     The value of the property must be of type RT_PCB.TCoordPointWrapper
        void SetProperty_BottomLeft([In] RT_PCB.TCoordPointWrapper argValue);

        // Summary: 
        //     Gets the property BottomRight.
        //     Gets or Sets the property BottomRight
        RT_PCB.TCoordPointWrapper GetProperty_BottomRight();

        // Summary: 
        //     Sets the property BottomRight.
        //     Gets or Sets the property BottomRight
        //     The value of the property must be of type RT_PCB.TCoordPointWrapper
        void SetProperty_BottomRight([In] RT_PCB.TCoordPointWrapper argValue);

        // Summary: 
        //     Gets the property StringWidth.
        //     Gets or Sets the property StringWidth
        Int32 GetProperty_StringWidth();

        // Summary: 
        //     Sets the property StringWidth.
        //     Gets or Sets the property StringWidth
        //     The value of the property must be of type Int32
        void SetProperty_StringWidth([In] Int32 argValue);

        // Summary: 
        //     Gets the property StringHeight.
        //     Gets or Sets the property StringHeight
        Int32 GetProperty_StringHeight();

        // Summary: 
        //     Sets the property StringHeight.
        //     Gets or Sets the property StringHeight
        //     The value of the property must be of type Int32
        void SetProperty_StringHeight([In] Int32 argValue);

        // Summary: 
        //     Gets the property Radius.
        //     Gets or Sets the property Radius
        Int32 GetProperty_Radius();

        // Summary: 
        //     Sets the property Radius.
        //     Gets or Sets the property Radius
        //     The value of the property must be of type Int32
        void SetProperty_Radius([In] Int32 argValue);

        // Summary: 
        //     Gets the property Points.
        //     Gets or Sets the property Points
        RT_PCB.TCoordPointWrapper GetProperty_Points(Int32 argIndex);

        // Summary: 
        //     Sets the property Points.
        //     Gets or Sets the property Points
        //     The value of the property must be of type RT_PCB.TCoordPointWrapper
        void SetProperty_Points(Int32 argIndex, [In] RT_PCB.TCoordPointWrapper argValue);

        // Summary: 
        //     The method PositionText.
        void PositionText();

        // Summary: 
        //     The method PositionArrows.
        void PositionArrows();

        // Summary: 
        //     The method PositionLines.
        void PositionLines();

        // Summary: 
        //     The method PositionCircle.
        void PositionCircle();

        // Summary: 
        //     The method PositionSquare.
        void PositionSquare();
        #endregion Interface Properties
    }
}
