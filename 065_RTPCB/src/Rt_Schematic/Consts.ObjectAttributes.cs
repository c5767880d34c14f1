namespace Rt_Schematic
{
    /// <summary>
    /// The attributes the object inspector offers for each kind of schematic object: those its
    /// typed getters answer for the kind's interfaces (the name of the interface they test, or its
    /// base: entries, rectangles, labels, arcs, polylines, parametrized groups, entry containers),
    /// and those every object answers.
    /// </summary>
    public partial class Consts
    {
        public static readonly TObjectAttribute[] cAttributes_Note =
        {
            TObjectAttribute.TObjectAttribute_Corner1X, TObjectAttribute.TObjectAttribute_Corner1Y, TObjectAttribute.TObjectAttribute_GraphicallyLocked,
            TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.TObjectAttribute_Width_1,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_NOTEAUTHOR, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Author, TObjectAttribute.eObjectAttribute_Collapsed,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineStyle,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Solid,
            TObjectAttribute.eObjectAttribute_Transparent, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaLineWidth2, TObjectAttribute.oaOwner, TObjectAttribute.oaStartLocationX,
            TObjectAttribute.oaStartLocationY,
        };

        public static readonly TObjectAttribute[] cAttributes_Probe =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_Rectangle =
        {
            TObjectAttribute.TObjectAttribute_Corner1X, TObjectAttribute.TObjectAttribute_Corner1Y, TObjectAttribute.TObjectAttribute_GraphicallyLocked,
            TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.TObjectAttribute_Width_1,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineStyle,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Solid,
            TObjectAttribute.eObjectAttribute_Transparent, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaLineWidth2, TObjectAttribute.oaOwner, TObjectAttribute.oaStartLocationX,
            TObjectAttribute.oaStartLocationY,
        };

        public static readonly TObjectAttribute[] cAttributes_Line =
        {
            TObjectAttribute.TObjectAttribute_Corner1X, TObjectAttribute.TObjectAttribute_Corner1Y, TObjectAttribute.TObjectAttribute_GraphicallyLocked,
            TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.TObjectAttribute_Width_2,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineStyle,
            TObjectAttribute.eObjectAttribute_LineWidth, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner,
            TObjectAttribute.oaStartLocationX, TObjectAttribute.oaStartLocationY,
        };

        public static readonly TObjectAttribute[] cAttributes_BusEntry =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_Arc =
        {
            TObjectAttribute.ARC_ENDANGLE, TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive,
            TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.TObjectAttribute_Width_2, TObjectAttribute.cSCHID_NAME,
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_EndAngle, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineWidth,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Radius,
            TObjectAttribute.eObjectAttribute_StartAngle, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_EllipticalArc =
        {
            TObjectAttribute.ARC_ENDANGLE, TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive,
            TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.TObjectAttribute_Width_2, TObjectAttribute.cSCHID_NAME,
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_EndAngle, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineWidth,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Radius,
            TObjectAttribute.eObjectAttribute_SecondaryRadius, TObjectAttribute.eObjectAttribute_StartAngle, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_RoundRectangle =
        {
            TObjectAttribute.TObjectAttribute_Corner1X, TObjectAttribute.TObjectAttribute_Corner1Y, TObjectAttribute.TObjectAttribute_GraphicallyLocked,
            TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.TObjectAttribute_Width_1,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineStyle,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_RoundRectangleCornerRadiusX,
            TObjectAttribute.eObjectAttribute_RoundRectangleCornerRadiusY, TObjectAttribute.eObjectAttribute_Solid, TObjectAttribute.eObjectAttribute_Transparent,
            TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaLineWidth2,
            TObjectAttribute.oaOwner, TObjectAttribute.oaStartLocationX, TObjectAttribute.oaStartLocationY,
        };

        public static readonly TObjectAttribute[] cAttributes_Image =
        {
            TObjectAttribute.TObjectAttribute_Corner1X, TObjectAttribute.TObjectAttribute_Corner1Y, TObjectAttribute.TObjectAttribute_GraphicallyLocked,
            TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.TObjectAttribute_Width_1,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_FILENAME_WITH_SEMICOLON, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_FileName, TObjectAttribute.eObjectAttribute_ImageEmbed, TObjectAttribute.eObjectAttribute_ImageKeepAspect,
            TObjectAttribute.eObjectAttribute_LineStyle, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_Orientation, TObjectAttribute.eObjectAttribute_Solid, TObjectAttribute.eObjectAttribute_TextFrameShowBorder,
            TObjectAttribute.eObjectAttribute_Transparent, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaLineWidth2, TObjectAttribute.oaOwner, TObjectAttribute.oaStartLocationX,
            TObjectAttribute.oaStartLocationY,
        };

        public static readonly TObjectAttribute[] cAttributes_Pie =
        {
            TObjectAttribute.ARC_ENDANGLE, TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive,
            TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.TObjectAttribute_Width_1, TObjectAttribute.TObjectAttribute_Width_2,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_EndAngle, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_LineWidth, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_Radius, TObjectAttribute.eObjectAttribute_Solid, TObjectAttribute.eObjectAttribute_StartAngle,
            TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaLineWidth2,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_TextFrame =
        {
            TObjectAttribute.TObjectAttribute_Corner1X, TObjectAttribute.TObjectAttribute_Corner1Y, TObjectAttribute.TObjectAttribute_GraphicallyLocked,
            TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.TObjectAttribute_Width_1,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_FONTPROPERTIES, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_Alignment, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineStyle, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Solid, TObjectAttribute.eObjectAttribute_TextColor,
            TObjectAttribute.eObjectAttribute_TextFrameClipToRect, TObjectAttribute.eObjectAttribute_TextFrameShowBorder, TObjectAttribute.eObjectAttribute_TextFrameWordWrap,
            TObjectAttribute.eObjectAttribute_Transparent, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaFont,
            TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaLineWidth2, TObjectAttribute.oaOwner,
            TObjectAttribute.oaStartLocationX, TObjectAttribute.oaStartLocationY, TObjectAttribute.oaText2,
        };

        public static readonly TObjectAttribute[] cAttributes_RichTextDocument =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_Ellipse =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.TObjectAttribute_Width_2, TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_LineWidth, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_Radius, TObjectAttribute.eObjectAttribute_SecondaryRadius, TObjectAttribute.eObjectAttribute_Solid,
            TObjectAttribute.eObjectAttribute_Transparent, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_Junction =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.TObjectAttribute_Size, TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner, TObjectAttribute.oaStyle,
        };

        public static readonly TObjectAttribute[] cAttributes_Polygon =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_JumpVertex2X,
            TObjectAttribute.TObjectAttribute_JumpVertex2Y, TObjectAttribute.TObjectAttribute_JumpVertexX, TObjectAttribute.TObjectAttribute_JumpVertexY,
            TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.TObjectAttribute_Width_2, TObjectAttribute.cSCHID_NAME,
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineStyle, TObjectAttribute.eObjectAttribute_LineWidth,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_SelectedVertex2_X,
            TObjectAttribute.eObjectAttribute_SelectedVertex2_Y, TObjectAttribute.eObjectAttribute_Solid, TObjectAttribute.eObjectAttribute_Transparent,
            TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner,
            TObjectAttribute.oaVertex1X, TObjectAttribute.oaVertex1Y,
        };

        public static readonly TObjectAttribute[] cAttributes_Polyline =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_EndLineShape, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_LineShapeSize, TObjectAttribute.eObjectAttribute_LineStyle, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_StartLineShape, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner, TObjectAttribute.oaPlShapeSize,
        };

        public static readonly TObjectAttribute[] cAttributes_Wire =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_HARNESSWIRE_ASSIGNEDINTERFACE, TObjectAttribute.cSCHOBJECTATTRIBUTE_HARNESSWIRE_ASSIGNEDINTERFACESIGNAL,
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineStyle, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_Bus =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineStyle,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_Bezier =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineStyle,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_Label =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_Justification,
            TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_ERC_MESSAGETEXT,
            TObjectAttribute.cSCHOBJECTATTRIBUTE_FONTPROPERTIES, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_IsMirrored,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Orientation,
            TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.eObjectAttribute_VerticalJustification, TObjectAttribute.oaAlignmentHorizontal,
            TObjectAttribute.oaAlignmentVertical, TObjectAttribute.oaFont, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaMirror, TObjectAttribute.oaOwner, TObjectAttribute.oaText,
        };

        public static readonly TObjectAttribute[] cAttributes_Hyperlink =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_HYPERLINK, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.eObjectAttribute_Url, TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_NetLabel =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_Justification,
            TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_ERC_MESSAGETEXT,
            TObjectAttribute.cSCHOBJECTATTRIBUTE_FONTPROPERTIES, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_IsMirrored,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Orientation,
            TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.eObjectAttribute_VerticalJustification, TObjectAttribute.oaAlignmentHorizontal,
            TObjectAttribute.oaAlignmentVertical, TObjectAttribute.oaFont, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaMirror, TObjectAttribute.oaOwner, TObjectAttribute.oaText,
        };

        public static readonly TObjectAttribute[] cAttributes_Designator =
        {
            TObjectAttribute.PIN_DEFINITION, TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive,
            TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_NETNAME,
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_TextAutoposition, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaAutoPosition,
            TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner, TObjectAttribute.oaVisible,
        };

        public static readonly TObjectAttribute[] cAttributes_SchComponent =
        {
            TObjectAttribute.TObjectAttribute_AllPins, TObjectAttribute.TObjectAttribute_CurrentPartId, TObjectAttribute.TObjectAttribute_DisplayMode,
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_IsDesignatorVisible,
            TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.TObjectAttribute_PartUseLocalColors, TObjectAttribute.TObjectAttribute_PinsMovable,
            TObjectAttribute.TObjectAttribute_ShowHidden, TObjectAttribute.TObjectAttribute_UseDatabaseTableName, TObjectAttribute.cSCHID_NAME,
            TObjectAttribute.cSCHOBJECTATTRIBUTE_COMP_DESIGNATOR, TObjectAttribute.cSCHOBJECTATTRIBUTE_DBTABLE_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_FILENAME_WITH_SEMICOLON,
            TObjectAttribute.cSCHOBJECTATTRIBUTE_FOOTPRINTISFOUND, TObjectAttribute.cSCHOBJECTATTRIBUTE_LIBRARYNAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_OWNERDESIGNATOR,
            TObjectAttribute.cSCHOBJECTATTRIBUTE_PARAMETERLIST, TObjectAttribute.cSCHOBJECTATTRIBUTE_PIN_OR_ALTERNATE_DESCRIPTION, TObjectAttribute.cSCHOBJECTATTRIBUTE_SHEETPARTFILENAME,
            TObjectAttribute.cSCHOBJECTATTRIBUTE_SYMBOL_ITEM_REVISIONID, TObjectAttribute.cSCHOBJECTATTRIBUTE_SYMBOL_ITEM_VAULT, TObjectAttribute.cSCHOBJECTATTRIBUTE_USERNOTE_DESIGNITEMID,
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_AssignedKeyComponent,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_Comment, TObjectAttribute.eObjectAttribute_DatabaseTableName,
            TObjectAttribute.eObjectAttribute_Description, TObjectAttribute.eObjectAttribute_Designator, TObjectAttribute.eObjectAttribute_DesignatorLocked,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_FileName, TObjectAttribute.eObjectAttribute_IsMirrored,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_ObjectId,
            TObjectAttribute.eObjectAttribute_Orientation, TObjectAttribute.eObjectAttribute_OwnerName, TObjectAttribute.eObjectAttribute_PartIdLocked,
            TObjectAttribute.eObjectAttribute_Revision, TObjectAttribute.eObjectAttribute_SchComponentComment, TObjectAttribute.eObjectAttribute_SchComponentDesignator,
            TObjectAttribute.eObjectAttribute_SchComponentKind, TObjectAttribute.eObjectAttribute_SchComponentUseLibraryName, TObjectAttribute.eObjectAttribute_ShowHiddenPins,
            TObjectAttribute.eObjectAttribute_SymbolItem, TObjectAttribute.eObjectAttribute_TargetFileName, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.eObjectAttribute_UseLibraryName, TObjectAttribute.eObjectAttribute_Vault, TObjectAttribute.kObjectAttribute_ItemGUID,
            TObjectAttribute.kObjectAttribute_SourceLibraryItemRevisionGUID, TObjectAttribute.kObjectAttribute_SymbolItemGUID, TObjectAttribute.kObjectAttribute_SymbolItemRevisionGUID,
            TObjectAttribute.kObjectAttribute_SymbolVaultGUID, TObjectAttribute.kObjectAttribute_VaultSourceLibraryGUID, TObjectAttribute.oaComment2,
            TObjectAttribute.oaComponentDesignItemId, TObjectAttribute.oaComponentItemGUID, TObjectAttribute.oaComponentRevisionGUID,
            TObjectAttribute.oaComponentVaultGUID, TObjectAttribute.oaCurrentPartId, TObjectAttribute.oaDesignatorVisible,
            TObjectAttribute.oaDisplayMode, TObjectAttribute.oaDisplayName, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaLibraryDatabaseTableName, TObjectAttribute.oaLibraryFootprintName, TObjectAttribute.oaLibraryPartReference,
            TObjectAttribute.oaLibraryUseComponentLibraryName, TObjectAttribute.oaMirror, TObjectAttribute.oaOwner,
            TObjectAttribute.oaParameterList, TObjectAttribute.oaPinsLocked, TObjectAttribute.oaSheetPartItemGUID,
            TObjectAttribute.oaSheetPartRevisionGUID, TObjectAttribute.oaSheetPartVaultGUID, TObjectAttribute.oaSourceLibraryName,
        };

        public static readonly TObjectAttribute[] cAttributes_Parameter =
        {
            TObjectAttribute.PIN_DEFINITION, TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive,
            TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.TObjectAttribute_ShapeAlignments, TObjectAttribute.TObjectAttribute_TextHorzAnchor,
            TObjectAttribute.TObjectAttribute_TextParameterType, TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_NAME,
            TObjectAttribute.cSCHOBJECTATTRIBUTE_NETNAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_IsHidden,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_ParameterAllowDatabaseSynchronize,
            TObjectAttribute.eObjectAttribute_ParameterAllowLibrarySynchronize, TObjectAttribute.eObjectAttribute_ParameterName, TObjectAttribute.eObjectAttribute_ParameterReadOnlyState,
            TObjectAttribute.eObjectAttribute_ParameterType, TObjectAttribute.eObjectAttribute_ParameterValue, TObjectAttribute.eObjectAttribute_ShowName,
            TObjectAttribute.eObjectAttribute_TextAutoposition, TObjectAttribute.eObjectAttribute_TextVerticalAnchor, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.oaAllowDatabaseSynch, TObjectAttribute.oaAutoPosition, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaLibraryAllowLibrarySynch, TObjectAttribute.oaOwner, TObjectAttribute.oaTextHorzAnchor,
            TObjectAttribute.oaValue, TObjectAttribute.oaVisible,
        };

        public static readonly TObjectAttribute[] cAttributes_ParameterSet =
        {
            TObjectAttribute.TObjectAttribute_CamEntityStyle, TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive,
            TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Name,
            TObjectAttribute.eObjectAttribute_Orientation, TObjectAttribute.eObjectAttribute_OwnerName, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner, TObjectAttribute.oaStyle2,
        };

        public static readonly TObjectAttribute[] cAttributes_SheetName =
        {
            TObjectAttribute.PIN_DEFINITION, TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive,
            TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.TObjectAttribute_ShapeAlignments, TObjectAttribute.TObjectAttribute_TextHorzAnchor,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_NETNAME, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_IsHidden, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_TextAutoposition, TObjectAttribute.eObjectAttribute_TextVerticalAnchor, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.oaAutoPosition, TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner,
            TObjectAttribute.oaTextHorzAnchor, TObjectAttribute.oaVisible,
        };

        public static readonly TObjectAttribute[] cAttributes_SheetFileName =
        {
            TObjectAttribute.PIN_DEFINITION, TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive,
            TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.TObjectAttribute_ShapeAlignments, TObjectAttribute.TObjectAttribute_TextHorzAnchor,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_FILENAME_WITH_SEMICOLON, TObjectAttribute.cSCHOBJECTATTRIBUTE_NETNAME,
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_FileName, TObjectAttribute.eObjectAttribute_IsHidden,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_TextAutoposition,
            TObjectAttribute.eObjectAttribute_TextVerticalAnchor, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaAutoPosition,
            TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner, TObjectAttribute.oaTextHorzAnchor,
            TObjectAttribute.oaVisible,
        };

        public static readonly TObjectAttribute[] cAttributes_Sheet =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_SchLib =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_Symbol =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.TObjectAttribute_Width_2, TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_IeeeSymbol, TObjectAttribute.eObjectAttribute_IsMirrored, TObjectAttribute.eObjectAttribute_LineWidth,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Orientation,
            TObjectAttribute.eObjectAttribute_SymbolScaleFactor, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaMirror, TObjectAttribute.oaOwner, TObjectAttribute.oaSymbolType,
        };

        public static readonly TObjectAttribute[] cAttributes_NoERC =
        {
            TObjectAttribute.TObjectAttribute_Active, TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive,
            TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.TObjectAttribute_Upgraded, TObjectAttribute.cSCHID_NAME,
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_NoERCSymbol, TObjectAttribute.eObjectAttribute_Orientation, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaIsActive, TObjectAttribute.oaOwner,
            TObjectAttribute.oaShape1, TObjectAttribute.oaSuppressAll,
        };

        public static readonly TObjectAttribute[] cAttributes_ErrorMarker =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_ERC_MESSAGETEXT, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner, TObjectAttribute.oaText,
        };

        public static readonly TObjectAttribute[] cAttributes_Pin =
        {
            TObjectAttribute.PIN_DEFINITION, TObjectAttribute.TObjectAttribute_Designator_CustomPosition_HorizontalMargin, TObjectAttribute.TObjectAttribute_GraphicallyLocked,
            TObjectAttribute.TObjectAttribute_InternalDesignatorIndex, TObjectAttribute.TObjectAttribute_InternalPinIndex, TObjectAttribute.TObjectAttribute_IsActive,
            TObjectAttribute.TObjectAttribute_Name_CustomPosition_HorizontalMargin, TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.TObjectAttribute_Symbol_Inner,
            TObjectAttribute.TObjectAttribute_Symbol_Outer, TObjectAttribute.TObjectAttribute_Width_5, TObjectAttribute.cSCHID_NAME,
            TObjectAttribute.cSCHOBJECTATTRIBUTE_NETNAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_PARAMETERLIST, TObjectAttribute.cSCHOBJECTATTRIBUTE_PARTSWAPPINNUM,
            TObjectAttribute.cSCHOBJECTATTRIBUTE_PINALLFUNCTIONS, TObjectAttribute.cSCHOBJECTATTRIBUTE_PINCUSTOMFONT, TObjectAttribute.cSCHOBJECTATTRIBUTE_PINDESEGNATORCUSTOMFONT,
            TObjectAttribute.cSCHOBJECTATTRIBUTE_PINNET, TObjectAttribute.cSCHOBJECTATTRIBUTE_PINNUM, TObjectAttribute.cSCHOBJECTATTRIBUTE_PINSELECTEDFUNCTIONS,
            TObjectAttribute.cSCHOBJECTATTRIBUTE_PINSWAPGROUPID, TObjectAttribute.cSCHOBJECTATTRIBUTE_PINSWAPID, TObjectAttribute.cSCHOBJECTATTRIBUTE_PIN_OR_ALTERNATE_DESCRIPTION,
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_Description, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_IsHidden,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Name,
            TObjectAttribute.eObjectAttribute_Orientation, TObjectAttribute.eObjectAttribute_OwnerName, TObjectAttribute.eObjectAttribute_ParameterReadOnlyState,
            TObjectAttribute.eObjectAttribute_PinDefaultValue, TObjectAttribute.eObjectAttribute_PinDesignator_CustomColor, TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_RotationAnchor,
            TObjectAttribute.eObjectAttribute_PinDesignator_CustomPosition_RotationRelative, TObjectAttribute.eObjectAttribute_PinDesignator_FontMode, TObjectAttribute.eObjectAttribute_PinDesignator_PositionMode,
            TObjectAttribute.eObjectAttribute_PinElectrical, TObjectAttribute.eObjectAttribute_PinFormalType, TObjectAttribute.eObjectAttribute_PinHiddenNetName,
            TObjectAttribute.eObjectAttribute_PinIeeeSymbolInnerEdge, TObjectAttribute.eObjectAttribute_PinIeeeSymbolLineWidth, TObjectAttribute.eObjectAttribute_PinIeeeSymbolOuterEdge,
            TObjectAttribute.eObjectAttribute_PinLength, TObjectAttribute.eObjectAttribute_PinName_CustomColor, TObjectAttribute.eObjectAttribute_PinName_CustomPosition_RotationAnchor,
            TObjectAttribute.eObjectAttribute_PinName_CustomPosition_RotationRelative, TObjectAttribute.eObjectAttribute_PinName_FontMode, TObjectAttribute.eObjectAttribute_PinName_PositionMode,
            TObjectAttribute.eObjectAttribute_PinPackageLength, TObjectAttribute.eObjectAttribute_PinPropagationDelay, TObjectAttribute.eObjectAttribute_PinSwapId_Pin,
            TObjectAttribute.eObjectAttribute_ShowDesignator, TObjectAttribute.eObjectAttribute_ShowName, TObjectAttribute.eObjectAttribute_TextAutoposition,
            TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.eObjectAttribute_Width, TObjectAttribute.oaAutoPosition,
            TObjectAttribute.oaDesignator1, TObjectAttribute.oaDesignatorFontName, TObjectAttribute.oaDesignatorForeMode,
            TObjectAttribute.oaDesignatorMarginVal, TObjectAttribute.oaDesignatorRotation, TObjectAttribute.oaDesignatorRotationMode,
            TObjectAttribute.oaDesignatorVMarginVal, TObjectAttribute.oaDir, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaNameColor, TObjectAttribute.oaNameFontName, TObjectAttribute.oaNameForeMode,
            TObjectAttribute.oaNameMarginVal, TObjectAttribute.oaNameRotation, TObjectAttribute.oaNameRotationMode,
            TObjectAttribute.oaNameVMarginVal, TObjectAttribute.oaOwner, TObjectAttribute.oaParameterList,
            TObjectAttribute.oaShowPinNumber, TObjectAttribute.oaSwapIdGate, TObjectAttribute.oaSwapIdPart,
            TObjectAttribute.oaSymbolInner, TObjectAttribute.oaSymbolOuter, TObjectAttribute.oaVisible,
        };

        public static readonly TObjectAttribute[] cAttributes_Port =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.TObjectAttribute_Style, TObjectAttribute.TObjectAttribute_Width_1, TObjectAttribute.cSCHID_NAME,
            TObjectAttribute.cSCHOBJECTATTRIBUTE_FONTPROPERTIES, TObjectAttribute.cSCHOBJECTATTRIBUTE_PARAMETERLIST, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_Alignment, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_AutoSize,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_HarnessType,
            TObjectAttribute.eObjectAttribute_Height, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_Name, TObjectAttribute.eObjectAttribute_OwnerName, TObjectAttribute.eObjectAttribute_PortIOType,
            TObjectAttribute.eObjectAttribute_TextColor, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.eObjectAttribute_Width,
            TObjectAttribute.oaFont, TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaLineWidth2,
            TObjectAttribute.oaOwner, TObjectAttribute.oaParameterList, TObjectAttribute.oaStyle3,
            TObjectAttribute.oaType, TObjectAttribute.oaWidth2,
        };

        public static readonly TObjectAttribute[] cAttributes_PowerObject =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_PowerObjectShowNetName, TObjectAttribute.eObjectAttribute_PowerObjectStyle,
            TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_SheetEntry =
        {
            TObjectAttribute.PIN_DEFINITION, TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_HarnessSide,
            TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.TObjectAttribute_Style,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_FONTPROPERTIES, TObjectAttribute.cSCHOBJECTATTRIBUTE_NETNAME,
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_ArrowKind,
            TObjectAttribute.eObjectAttribute_BusTextStyle, TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_HarnessType, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_Name, TObjectAttribute.eObjectAttribute_OwnerName, TObjectAttribute.eObjectAttribute_PortIOType,
            TObjectAttribute.eObjectAttribute_SheetEntryDistanceFromTop, TObjectAttribute.eObjectAttribute_TextColor, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.oaEntryKind, TObjectAttribute.oaFont, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner, TObjectAttribute.oaSide1, TObjectAttribute.oaStyle3,
            TObjectAttribute.oaType, TObjectAttribute.oaVisible,
        };

        public static readonly TObjectAttribute[] cAttributes_SheetSymbol =
        {
            TObjectAttribute.HARNESSDEFINITION_FILENAME, TObjectAttribute.HARNESSDEFINITION_NAME, TObjectAttribute.TObjectAttribute_Corner1X,
            TObjectAttribute.TObjectAttribute_Corner1Y, TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive,
            TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.TObjectAttribute_ShowHidden, TObjectAttribute.TObjectAttribute_Width_1,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_CHILD_SHEET_TO_OPEN, TObjectAttribute.cSCHOBJECTATTRIBUTE_PARAMETERLIST,
            TObjectAttribute.cSCHOBJECTATTRIBUTE_SHEETSYMBOLTITLE, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_ObjectId, TObjectAttribute.eObjectAttribute_OwnerName,
            TObjectAttribute.eObjectAttribute_Revision, TObjectAttribute.eObjectAttribute_SheetFileName, TObjectAttribute.eObjectAttribute_SheetName,
            TObjectAttribute.eObjectAttribute_ShowHiddenFields, TObjectAttribute.eObjectAttribute_Solid, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.eObjectAttribute_Vault, TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaLineWidth2,
            TObjectAttribute.oaOwner, TObjectAttribute.oaParameterList, TObjectAttribute.oaSheetPartItemGUID,
            TObjectAttribute.oaSheetPartRevisionGUID, TObjectAttribute.oaSheetPartVaultGUID, TObjectAttribute.oaStartLocationX,
            TObjectAttribute.oaStartLocationY,
        };

        public static readonly TObjectAttribute[] cAttributes_TaskHolder =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_CrossSheetConnector =
        {
            TObjectAttribute.TObjectAttribute_CrossSheetConnectorKind, TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive,
            TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOutputStyleKind, TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_CompileMask =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessConnector =
        {
            TObjectAttribute.TObjectAttribute_Corner1X, TObjectAttribute.TObjectAttribute_Corner1Y, TObjectAttribute.TObjectAttribute_GraphicallyLocked,
            TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.TObjectAttribute_Width_1,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_HARNESS_COMPONENT_INSTANCES, TObjectAttribute.cSCHOBJECTATTRIBUTE_PARAMETERLIST,
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_HarnessConnectorSide, TObjectAttribute.eObjectAttribute_HarnessType,
            TObjectAttribute.eObjectAttribute_HideHarnessConnectorType, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.eobjectAttribute_PrimaryConnectionPosition, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaLineWidth2, TObjectAttribute.oaOwner, TObjectAttribute.oaParameterList,
            TObjectAttribute.oaSide, TObjectAttribute.oaStartLocationX, TObjectAttribute.oaStartLocationY,
            TObjectAttribute.oaType,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessEntry =
        {
            TObjectAttribute.PIN_DEFINITION, TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_HarnessSide,
            TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.cSCHID_NAME,
            TObjectAttribute.cSCHOBJECTATTRIBUTE_FONTPROPERTIES, TObjectAttribute.cSCHOBJECTATTRIBUTE_NETNAME, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_BusTextStyle, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_HarnessType, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Name, TObjectAttribute.eObjectAttribute_OwnerName,
            TObjectAttribute.eObjectAttribute_SheetEntryDistanceFromTop, TObjectAttribute.eObjectAttribute_TextColor, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.oaFont, TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner,
            TObjectAttribute.oaSide1, TObjectAttribute.oaType, TObjectAttribute.oaVisible,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessConnectorType =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.TObjectAttribute_ShapeAlignments, TObjectAttribute.TObjectAttribute_TextHorzAnchor, TObjectAttribute.cSCHID_NAME,
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_HarnessType, TObjectAttribute.eObjectAttribute_IsHidden,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_TextAutoposition,
            TObjectAttribute.eObjectAttribute_TextVerticalAnchor, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaAutoPosition,
            TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner, TObjectAttribute.oaTextHorzAnchor,
            TObjectAttribute.oaType,
        };

        public static readonly TObjectAttribute[] cAttributes_Harness =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_Blanket =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.TObjectAttribute_Width_1, TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Collapsed, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineStyle, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaLineWidth2, TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_RTFLink =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessWiringDiagram =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessLayoutDrawing =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessComponent =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_IsDesignatorVisible,
            TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_BUNDLE_COMPONENT_INSTANCES,
            TObjectAttribute.cSCHOBJECTATTRIBUTE_HARNESS_COMPONENT_INSTANCES, TObjectAttribute.cSCHOBJECTATTRIBUTE_OWNERDESIGNATOR, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_Designator,
            TObjectAttribute.eObjectAttribute_DesignatorLocked, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_OwnerName, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.oaDesignatorVisible, TObjectAttribute.oaDisplayName, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessWire =
        {
            TObjectAttribute.HARNESSDEFINITION_NAME_COMPOSITE, TObjectAttribute.HARNESSDEFINITION_NAME_COMPOSITE_TYPE, TObjectAttribute.TObjectAttribute_GraphicallyLocked,
            TObjectAttribute.TObjectAttribute_InverseWireColor, TObjectAttribute.TObjectAttribute_InversetWireLengthColor, TObjectAttribute.TObjectAttribute_IsActive,
            TObjectAttribute.TObjectAttribute_IsDesignatorVisible, TObjectAttribute.TObjectAttribute_OutlineView, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_COMMENTTEXT, TObjectAttribute.cSCHOBJECTATTRIBUTE_HARNESSWIRE_ASSIGNEDINTERFACESIGNAL,
            TObjectAttribute.cSCHOBJECTATTRIBUTE_OWNERDESIGNATOR, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_Comment, TObjectAttribute.eObjectAttribute_Designator,
            TObjectAttribute.eObjectAttribute_DesignatorLocked, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LineStyle,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_OwnerName,
            TObjectAttribute.eObjectAttribute_SchComponentKind, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaDesignatorVisible,
            TObjectAttribute.oaDisplayName, TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessSplice =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutlineView,
            TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_HarnessSpliceStyle, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessLayoutLabel =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_ERC_MESSAGETEXT, TObjectAttribute.cSCHOBJECTATTRIBUTE_FONTPROPERTIES,
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_Alignment, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_SchComponentKind, TObjectAttribute.eObjectAttribute_ShowOnlyFirstLine,
            TObjectAttribute.eObjectAttribute_TextColor, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner, TObjectAttribute.oaText2,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessBundle =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_ASSIGNMENTS, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_IsLengthSetManually, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_ShowBreakSymbol, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessLogicalSignal =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_CONN1_COMP, TObjectAttribute.cSCHOBJECTATTRIBUTE_CONN1_PIN,
            TObjectAttribute.cSCHOBJECTATTRIBUTE_CONN2_COMP, TObjectAttribute.cSCHOBJECTATTRIBUTE_CONN2_PIN, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Name,
            TObjectAttribute.eObjectAttribute_OwnerName, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessPin =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessWireLabel =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessWireData =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_COMMENTTEXT, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_Comment,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_OwnerName, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessSpliceData =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessShield =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_HarnessShieldStyle,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Orientation,
            TObjectAttribute.eObjectAttribute_SchComponentKind, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessTwist =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Orientation, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessNoConnect =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_HarnessNoConnectStyle,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Name,
            TObjectAttribute.eObjectAttribute_OwnerName, TObjectAttribute.eObjectAttribute_ParameterReadOnlyState, TObjectAttribute.eObjectAttribute_ShowName,
            TObjectAttribute.eObjectAttribute_TextColor, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner, TObjectAttribute.oaShape,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessNoConnectData =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_OWNERDESIGNATOR, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessShieldData =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessTwistData =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessCable =
        {
            TObjectAttribute.HARNESSDEFINITION_NAME_COMPOSITE, TObjectAttribute.HARNESSDEFINITION_NAME_COMPOSITE_TYPE, TObjectAttribute.TObjectAttribute_GraphicallyLocked,
            TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_IsDesignatorVisible, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_COMMENTTEXT, TObjectAttribute.cSCHOBJECTATTRIBUTE_OWNERDESIGNATOR,
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_Comment, TObjectAttribute.eObjectAttribute_Designator, TObjectAttribute.eObjectAttribute_DesignatorLocked,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_OwnerName, TObjectAttribute.eObjectAttribute_SchComponentKind, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.oaDesignatorVisible, TObjectAttribute.oaDisplayName, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessCableData =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_COMMENTTEXT, TObjectAttribute.cSCHOBJECTATTRIBUTE_OWNERDESIGNATOR,
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_ImageParameter =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_BasicContainer =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Orientation, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessCovering =
        {
            TObjectAttribute.TObjectAttribute_CoveringThickness, TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive,
            TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.TObjectAttribute_Width_1, TObjectAttribute.cSCHID_NAME,
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_HarnessBrush, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_SchComponentKind, TObjectAttribute.eObjectAttribute_Transparent,
            TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaHarnessBrushIndex,
            TObjectAttribute.oaHarnessBrushSize, TObjectAttribute.oaLineWidth2, TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessWireBreak =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_InverseWireColor, TObjectAttribute.TObjectAttribute_InversetWireLengthColor,
            TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutlineView, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_HARNESSWIREBREAK_BORDERCOLOR, TObjectAttribute.cSCHOBJECTATTRIBUTE_HARNESSWIREBREAK_PRIMARYCOLOR,
            TObjectAttribute.cSCHOBJECTATTRIBUTE_HARNESSWIREBREAK_SECONDARYCOLOR, TObjectAttribute.cSCHOBJECTATTRIBUTE_HARNESSWIREBREAK_TERTIARYSCOLOR, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_FunctionalBlock =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_TextColor, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_FunctionalTextFrame =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_SchematicBlock =
        {
            TObjectAttribute.TObjectAttribute_Corner1X, TObjectAttribute.TObjectAttribute_Corner1Y, TObjectAttribute.TObjectAttribute_GraphicallyLocked,
            TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.TObjectAttribute_Width_1,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_USERNOTE_DESIGNITEMID, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_LineStyle, TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY,
            TObjectAttribute.eObjectAttribute_Orientation, TObjectAttribute.eObjectAttribute_Solid, TObjectAttribute.eObjectAttribute_Transparent,
            TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaComponentDesignItemId, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaLineWidth2, TObjectAttribute.oaOwner, TObjectAttribute.oaStartLocationX,
            TObjectAttribute.oaStartLocationY,
        };

        public static readonly TObjectAttribute[] cAttributes_HarnessLayoutConnectionPoint =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutlineView,
            TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_CONNECTORASSIGNMENT,
            TObjectAttribute.cSCHOBJECTATTRIBUTE_HARNESS_CONNECTORS, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_HarnessConnectionPointStyle,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_Name,
            TObjectAttribute.eObjectAttribute_OwnerName, TObjectAttribute.eObjectAttribute_ShowName, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_ElectronicsSystemDesignDocument =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor,
            TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_FunctionalConnectionLine =
        {
            TObjectAttribute.TObjectAttribute_GraphicallyLocked, TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_LINE_LABEL, TObjectAttribute.eObjectAttribute_Accessible,
            TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color, TObjectAttribute.eObjectAttribute_ErrorKind,
            TObjectAttribute.eObjectAttribute_LocationX, TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_UnionIndex,
            TObjectAttribute.oaGraphicallyLocked, TObjectAttribute.oaOwner,
        };

        public static readonly TObjectAttribute[] cAttributes_ReuseSheetSymbol =
        {
            TObjectAttribute.TObjectAttribute_Corner1X, TObjectAttribute.TObjectAttribute_Corner1Y, TObjectAttribute.TObjectAttribute_GraphicallyLocked,
            TObjectAttribute.TObjectAttribute_IsActive, TObjectAttribute.TObjectAttribute_OutputError, TObjectAttribute.TObjectAttribute_Width_1,
            TObjectAttribute.cSCHID_NAME, TObjectAttribute.cSCHOBJECTATTRIBUTE_PARAMETERLIST, TObjectAttribute.cSCHOBJECTATTRIBUTE_PIN_OR_ALTERNATE_DESCRIPTION,
            TObjectAttribute.eObjectAttribute_Accessible, TObjectAttribute.eObjectAttribute_AreaColor, TObjectAttribute.eObjectAttribute_Color,
            TObjectAttribute.eObjectAttribute_Description, TObjectAttribute.eObjectAttribute_ErrorKind, TObjectAttribute.eObjectAttribute_LocationX,
            TObjectAttribute.eObjectAttribute_LocationY, TObjectAttribute.eObjectAttribute_ObjectId, TObjectAttribute.eObjectAttribute_Revision,
            TObjectAttribute.eObjectAttribute_UnionIndex, TObjectAttribute.eObjectAttribute_Vault, TObjectAttribute.oaGraphicallyLocked,
            TObjectAttribute.oaLineWidth2, TObjectAttribute.oaOwner, TObjectAttribute.oaParameterList,
            TObjectAttribute.oaStartLocationX, TObjectAttribute.oaStartLocationY,
        };
    }
}
