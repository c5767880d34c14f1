namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TObjectAttribute type.
/// </summary>
/// <remarks>
/// TOA_ObjectId identifies what is the object type.
/// TOA_DocumentName contains the UTF8-String path to the document containing the object.
/// TOA_Color is the border whole border color of the object then other color attributes will take the object border color.
/// TOA_TextColor, TOA_AreaColor is text color and the object whole interior (area) color.
/// TOA_LocationX, TOA_LocationY is the position of the object.
/// TOA_CornerLocationX, TOA_CornerLocationY is the corner position of an rectangle base type of object.
/// TOA_OwnerPartId is the current displayed part of the owner component.
/// TOA_OwnerPartDisplayMode is the current displayed representation of the display component.
/// TOA_AutoSize sets or gets whether the object will do dynamically change of it surface depending of contained elements
/// TOA_Width is the horizontal size of the object typically when regarding the closed rectangle containing it.
/// TOA_Height is the vertical size of the object typically when regarding the closed rectangle containing it.
/// TOA_Radius is the radius of a circle.
/// TOA_Solid sets or gets if the object has transparent interior area or when it is opaque.
/// TOA_Transparent sets or gets if the object will show underlying objects that are covered by it's interior or not.
/// TOA_StartAngle is the starting angle of an angle swept object, ie a pie or an arc.
/// TOA_EndAngle is the ending angle of an angle swept object, ie a pie or an arc.
/// TOA_SecondaryRadius is the second radius of an angle swept object, ie a pie or an arc.
/// TOA_StringText is the string to be displayed in the object.  May contain NULL bytes which are converted to question marks for display.
/// TOA_LongStringText is the third party data stored in the object.
/// TOA_LineStyle sets or gets if the outline of the object is as in the TLineStyle enum.
/// TOA_StartLineShape sets or gets the line shape at the beginning of a line object, ie an arrow head at the beginning of a line.
/// TOA_EndLineShape sets or gets the line shape at the end of a line object, ie an arrow head at the end of a line.
/// TOA_LineShapeSize is the size of te line shape drawn either at the start or at the end of a line object (not the main line size, see other LineSize).
/// TOA_IsHidden sets or gets the visibility of the object "show hidden" in the schematic.
/// TOA_FontId sets or gets the font of the text, known as an font id.
/// TOA_Font is the description of the font.
/// TOA_Orientation sets or gets the orientation of several other objects.
/// TOA_HorizontalJustification is the horizontal alignment of the text contained in the object.
/// TOA_VerticalJustification is the vertical alignment of the text contained in the object.
/// TOA_TextHorizontalAnchor is the Horizontal Justification Anchor to to define horizontal alignment of the text contained in the object.
/// TOA_TextVerticalAnchor is the Vertical Justification Anchor to to define vertical alignment of the text contained in the object.
/// TOA_Alignment is the alignment of most drawn objects, TextFrames and erroMarkers e.g.
/// TOA_BorderWidth is the thickness of the border of shape like objects.
/// TOA_LineWidth is the thickness of line like objects.
/// TOA_JunctionSize is the size of the junction.
/// TOA_Locked sets or gets whether the object supports updates from source libraries.
/// TOA_Accessible sets or gets whether the object is accessible for eg cut/copy operations.
/// TOA_Name is name of of some objects like Designator and Net Label.
/// TOA_OwnerName of an object is the owner of a sub parts or alias.
/// TOA_Description of an object is like a comment depending of the object type.
/// TOA_ShowName sets or gets if the name is displayed (or hidden) for an object.
/// TOA_IsMirrored sets or gets if the object is mirrored (ie flipped) around vertical axis in x mode.
/// TOA_DesignatorLocked is if the designator is to be preserved from source library updates.
/// TOA_PartIdLocked is if the current displayed part id of the component is to be preserved from source libraries updates.
/// TOA_PinsMoveable is if the pins position in a component should be preserved or not.
/// TOA_FileName is a saving or loading file name of objects like image and RTF file.
/// TOA_FileNameRTF is a UTF-8 base64 coded saving of RTF files
/// TOA_TargetFileName is a UTF8 path string to a source library or a document.
/// TOA_ImageKeepAspect sets or gets whether or not an image shall keep its aspect ratio (ie not distord) while resizing.
/// TOA_ImageEmbed sets or gets wether the image will be embedded into the containing document or externally linked.
/// TOA_ParametersList is the list of all parameters handles of an object.
/// TOA_ParameterValue is a string contener for the parameter value.
/// TOA_ParameterName is a string contener for the parameter name.
/// TOA_ParameterType is the type of the parameter which indicates what type of data is TOA_ParameterValue; as in TParameterType.
/// TOA_ParameterReadOnlyState sets or gets if the parameters can be editied by the user or not.
/// TOA_ParameterAllowLibrarySynchronize sets or gets if the parameter can be updated from source libraries or not.
/// TOA_ParameterAllowDatabaseSynchronize sets or gets if the parameter can be updated from source databases or not.
/// TOA_TextAutoposition sets or gets whether the text is automatically positionned depending of the owner orientation.
/// TOA_PinWidth is the line length of the pin and is not related to the pin body.
/// TOA_PinFormalType sets or gets the the formal type as in IEEE normalization (hidden indicator).
/// TOA_PinDefaultValue sets or gets the default value (used for NET label to determine the default net name to use)
/// TOA_PinDesignator sets or gets the display note next to the pin.
/// TOA_PinHiddenNetName in connector (most commonly used to denote shield connection)
/// TOA_PinShowDesignator sets or gets whether the pin designator will be displayed.
/// TOA_PinElectrical sets or gets the electrical type of the pin (same as Pin Function).
/// TOA_PinLength sets or gets the length of the pin body.
/// TOA_PinIeeeSymbolInner sets or gets the symbol drawn on the pin's inner edge (the edge closet to the body origin).
/// TOA_PinIeeeSymbolOuter sets or gets the symbol drawn on the pin's outer edge (the edge farthest from the body origin).
/// TOA_PinIeeeSymbolInnerEdge sets or gets the symbol drawn on the pin's inner edge (the edge closet to the body origin).
/// TOA_PinIeeeSymbolOuterEdge sets or gets the symbol drawn on the pin's outer edge (the edge farthest from the body origin).
/// TOA_PinSwapId_Pin sets or gets component pin swapping characteristics.
/// TOA_PinSwapId_Part sets or gets component pin swapping characteristics.
/// TOA_PinSwapId_PartPin sets or gets component pin swapping characteristics.
/// TOA_PinName_PositionMode sets or gets the positionning mode of the pin name.
/// TOA_PinName_CustomPosition_Margin sets or gets the position of the pin name if in custom position mode.
/// TOA_PinName_CustomPosition_RotationRelative sets or gets the position of the pin name if in custom position mode.
/// TOA_PinName_CustomPosition_RotationAnchor sets or gets the position of the pin name if in custom position mode.
/// TOA_PinName_FontMode sets or gets the font of the pin name.
/// TOA_PinName_CustomFontID sets or gets the font of the pin name.
/// TOA_PinName_CustomFont sets or gets the font of the pin name.
/// TOA_PinName_CustomColor sets or gets the color of the pin name.
/// TOA_PinDesignator_PositionMode sets or gets the positionning mode of the text
/// TOA_PinDesignator_CustomPosition_Margin sets or gets the positionning mode of the pin designator inside component plot.
/// TOA_PinDesignator_CustomPosition_RotationRelative sets or gets how the pin designator rotate with pin or component
/// TOA_PinDesignator_CustomPosition_RotationAnchor sets or gets how the pin designator rotate with pin or component
/// TOA_PinDesignator_FontMode sets or gets the font of the pin designator.
/// TOA_PinDesignator_CustomFontID sets or gets the font of the pin designator.
/// TOA_PinDesignator_CustomFont sets or gets the font of the pin designator.
/// TOA_PinDesignator_CustomColor sets or gets the color of the pin designator.
/// TOA_PinFunctions_Selected sets or gets user selection of pin functions association.
/// TOA_PinFunctions_Defined sets or gets pin functions possibilities contain in the pin text field.
/// TOA_PortArrowStyle sets or gets the port arrow style.
/// TOA_PortIOType sets or gets the electrical interface.
/// TOA_PowerObjectStyle sets or gets the power object symbol style.
/// TOA_PowerObjectShowNetName sets or gets whether to display the net name of the power object.
/// TOA_CrossSheetConnectorStyle sets or gets the style of the cross sheet connector (the type of the connected network).
/// TOA_RoundRectangleCornerRadiusX sets or gets the horizontal corner radius for a round rectangle object.
/// TOA_RoundRectangleCornerRadiusY sets or gets the vertical corner radius for a round rectangle object.
/// TOA_SchComponentLibraryName is the name of the schematic component as seen in the reuse (ie containing .schlib) schematic library (a kind of hidden indicator).
/// TOA_SchComponentLibReference is the name of the library reference of the schematic component.
/// TOA_SchComponentDesignator sets or gets the reference designating the component instance in the board (eg. "U100").
/// TOA_SchComponentDisplayMode sets or gets the component display mode indicator, ie the graphical representation.
/// TOA_SchComponentPartId sets or gets the current displayed part of a sub-parts components.
/// TOA_SchComponentComment is the comment corresponding to the Comment field in the component properties.
/// TOA_SchComponentFootprint is the footprint corresponding to the Footprint field in the component properties.
/// TOA_SchComponentKind is kind of symbol as in TSchSymbolKind enum.
/// TOA_ShowHiddenFields sets or get the hidden fields status, ie show or not.
/// TOA_ShowHiddenPins sets or get the hidden pins status, ie show or not.
/// TOA_ShowDesignator sets or gets the visibility of the component's designator in the schematic.
/// TOA_SheetFileName sets or gets the name of the sub-sheet.
/// TOA_SheetName sets or gets the name of the sheet.
/// TOA_SheetEntrySide sets or gets the relative edge of the sheet symbol, ie on which edge is the sheet entry located
/// TOA_SheetEntryDistanceFromTop sets or gets the distance of the sheet symbol's edge relative to origin, ie on which position is the sheet entry located
/// TOA_IeeeSymbol sets or gets the IEEE symbol type.
/// TOA_SymbolScaleFactor sets or gets the symbol scale factor used to display graphics in eg component or sheet symbol.
/// TOA_TaskHolderProcess sets or gets the process of a task holder.
/// TOA_TaskHolderInstanceName sets or gets the instance name of a task holder.
/// TOA_TaskHolderConfiguration sets or gets the configuration of a task holder.
/// TOA_TextFrameWordWrap sets or gets whether words too long to fit will be wrapped or not.
/// TOA_TextFrameShowBorder sets or gets whether the text frame will display a border or not.
/// TOA_TextFrameClipToRect sets or gets whether text contained in a text frame will be clipped to the text frame well-defined area.
/// TOA_RichTextStream is the RTF source of the text contained in the text frame.
/// TOA_Author is a blanket's comment's author UTF-8 string
/// TOA_Collapsed sets or gets whether  a blanket is collapsed or not
/// TOA_ErrorKind is the type of an error marker as in TErrorKind enum .
/// TOA_SelectedVertex_X X coordinate of the vertex (in mils) while doing a line insert.
/// TOA_SelectedVertex_Y Y coordinate of the vertex (in mils) while doing a line insert.
/// TOA_SelectedVertex2_X X coordinate of the vertex 2 (in mils) while doing a line insert.
/// TOA_SelectedVertex2_Y Y coordinate of the vertex 2 (in mils) while doing a line insert.
/// TOA_UnionIndex Index of the union the object belongs to.
/// TOA_DatabaseTableName is the database table corresponding to the Database Tbl Name field in the component properties.
/// TOA_SchComponentUseLibraryName sets or gets whether the component is locked by library name or by library reference.
/// TOA_SchComponentUseDBTableName sets or gets whether the component is locked by DB Table name or by library reference.
/// TOA_DesignItemID Design Item Id indicates the design item corresponding to this symbol, for part swapping.
/// TOA_OpenBusComponentKind sets or gets the OpenBus component kind
/// TOA_PrimaryConnectionPosition sets or gets the primary position of the harness connector body in schematic
/// TOA_HarnessConnectorSide sets or gets the side of the harness connector that physical pins on
/// TOA_HarnessType sets or gets the type of the harness connectorwhich is used for matching with signal harnesses.
/// TOA_HideHarnessConnectorType sets or gets whether showing or hiding the harness type in the harness connector.
/// TOA_BusTextStyle sets or gets how the bus ordering is displayed.
/// TOA_ArrowKind sets or gets the arrow drawn at the beginning of a bus entry.
/// TOA_OpenBusPortType sets or gets the type of OpenBus port
/// TOA_OpenBusPortLink sets or gets the linked peer port for OpenBus port
/// TOA_OpenBusLinkMasterPort sets or gets the link master port for OpenBus link label
/// TOA_OpenBusLinkSlavePort sets or gets the link slave port for OpenBus link label
/// TOA_CodeSymbolExportedRoutineName sets or gets the routine name for a code symbol
/// TOA_CodeEntryName sets or gets the code entry name
/// TOA_OpenBusComponentInterfaceType sets or gets the interface type of the OpenBus component deprecated since 23.9
/// TOA_ParameterSetStyle sets or gets the style of the parameter set
/// TOA_Vault sets or gets the vault id
/// TOA_Item sets or gets the item uniqueId
/// TOA_Revision Revision unique id, to keep track of the version used to load the document.
/// TOA_SymbolVault sets or gets the symbol vault id
/// TOA_SymbolItem sets or gets the symbol item uniqueId
/// TOA_SymbolRevision Revision unique id of the symbol, to keep track of the version used to load the symbol.
/// TOA_SuppressSpecific Suppress specific ERC specific error code per net or instance.
/// TOA_NoErcActive NO ERC is active or not for a NoERC object instance
/// TOA_NoErcSymbol sets or gets the type of symbol to is displayed for a NoERC object instance
/// TOA_Url optional url that can be specified for the port in the schematic, that designer can click on to open hyperlink
/// TOA_PinIeeeSymbolLineWidth sets or gets the line width for the ieee symbols attached to the pin
/// TOA_FSMStateShape sets or gets the finite state machine states: bubble or rectangle.
/// TOA_FSMTransitionShape sets or gets the finite state machine transition shape style: arc or line.
/// TOA_FSMTransitionFromState sets or gets the finite state machine transition depart unique id.
/// TOA_FSMTransitionToState sets or gets the finite state machine transition arrival unique id.
/// TOA_FSMStateAction sets or gets the finite state machine state action.
/// TOA_FSMStateDefault sets or gets the finite state machine state default.
/// TOA_FSMTransitionCondition sets or gets the finite state machine transition condition.
/// TOA_PinPackageLength sets or gets the pin package length in unit of miles
/// TOA_PinPropagationDelay sets or gets the pin propagation delay in unit of miles(ps/m)
/// TOA_HarnessShieldStyle sets or gets the style of the harness shield
/// TOA_HarnessConnectionPointStyle sets or gets the style of wiring connection point
/// TOA_HarnessSpliceStyle sets or gets the style of the harness splice
/// TOA_BorderColor is the border color of an object without impacting other color of the object like TOA_Color impacts everything
/// TOA_BundleToGoThroughAssignments sets or gets the harness connector bundle to go through assignment
/// TOA_ConnectionPointConnectorsAssignment sets or gets the harness connector to connection point assignment
/// TOA_HarnessNoConnectStyle sets or gets the style of the no-connect marker
/// TOA_Designator sets or gets the designator of a harness component
/// TOA_Comment sets or gets the comment of a harness component
/// TOA_EndVertex1ConnectedObjectUniqueId Gets the unique ID of the object that is connected to the starting point of the line.
/// TOA_EndVertex2ConnectedObjectUniqueId Gets the unique ID of the object that is connected to the ending point of the line.
/// TOA_Crimps sets or gets the crimps of the wires
/// TOA_AssociatedParts sets or gets the associated parts, such as hardware, of a harness component in the catalog
/// TOA_AssignedObjects Assigned objects. Blocks passed to cross reference function as array of id's in another cross reference document.
/// TOA_HarnessBrush sets or gets the brush style of a harness component symbol
/// TOA_Thickness sets or gets the thickness of the harness cable
/// TOA_Connection1Comp sets or gets the name of the component that comes first in the connection description
/// TOA_Connection2Comp sets or gets the name of the component that comes second in the connection description
/// TOA_Connection1Pin sets or gets the name of the pin related to the first component in the connection description
/// TOA_Connection2Pin sets or gets the name of the pin related to the second component in the connection description
/// TOA_ShowOnlyFirstLine sets or gets whether the first row should be displayed in a multiline text object or not
/// TOA_UseLibraryName sets or gets whether the cable's entity is identified by library name or by library reference.
/// TOA_SecondaryColor sets or gets the secondary color of an object
/// TOA_TertiaryColor sets or gets the tertiary color of an object
/// TOA_InstanceLabel sets or gets the instance label of a component or part
/// TOA_AssignedKeyComponent Holds the unique id of the assigned keyword component.
/// TOA_AssignedInterface Holds the unique id of the assigned interface.
/// TOA_AssignedInterfaceSignal Holds the unique id of the assigned interface signal.
/// TOA_PrimaryColorName The primary color name, not valid if TOA_Color is valid and vice-versa
/// TOA_SecondaryColorName The secondary color name, not valid if TOA_SecondaryColor is valid and vice-versa
/// TOA_TertiaryColorName The tertiary color name, not valid if TOA_TertiaryColor is valid and vice-versa
/// TOA_BorderColorName The border color name, not valid if TOA_BorderColor is valid and vice-versa
/// TOA_IsLengthSetManually sets or gets whether a harness signal length is manually set
/// TOA_ShowBreakSymbol sets or gets whether a pin should display the break symbol
/// TOA_PinName_CustomPosition_VerticalMargin sets or gets the pin name vertical position distance from pin inner edge or body
/// TOA_PinDesignator_CustomPosition_VerticalMargin sets or gets the pin designator vertical position distance from pin outer edge or body
/// </remarks>
public enum TObjectAttribute
{
	/// <summary>
	/// Each value is pinned explicitly, so inserting a new member in the middle changes nothing;
	/// append new attributes after the current last value and move TObjectAttributeConsts.Last with
	/// them.
	/// </summary>
	eObjectAttribute_ObjectId = 0,
	/// <summary>
	/// Carries a UTF-8 path to the document holding the object.
	/// </summary>
	eObjectAttribute_DocumentName = 1,
	/// <summary>
	/// Setting the overall color also drives the other color attributes to this value; use
	/// eObjectAttribute_BorderColor to change only the border.
	/// </summary>
	eObjectAttribute_Color = 2,
	eObjectAttribute_TextColor = 3,
	eObjectAttribute_AreaColor = 4,
	eObjectAttribute_LocationX = 5,
	eObjectAttribute_LocationY = 6,
	eObjectAttribute_CornerLocationX = 7,
	eObjectAttribute_CornerLocationY = 8,
	eObjectAttribute_OwnerPartId = 9,
	eObjectAttribute_OwnerPartDisplayMode = 10,
	eObjectAttribute_AutoSize = 11,
	eObjectAttribute_Width = 12,
	eObjectAttribute_Height = 13,
	eObjectAttribute_Radius = 14,
	eObjectAttribute_Solid = 15,
	eObjectAttribute_Transparent = 16,
	eObjectAttribute_StartAngle = 17,
	eObjectAttribute_EndAngle = 18,
	eObjectAttribute_SecondaryRadius = 19,
	/// <summary>
	/// The text may contain NULL bytes, which are shown as question marks.
	/// </summary>
	eObjectAttribute_StringText = 20,
	eObjectAttribute_LongStringText = 21,
	eObjectAttribute_LineStyle = 22,
	eObjectAttribute_StartLineShape = 23,
	eObjectAttribute_EndLineShape = 24,
	eObjectAttribute_LineShapeSize = 25,
	eObjectAttribute_IsHidden = 26,
	eObjectAttribute_FontId = 27,
	eObjectAttribute_Font = 28,
	eObjectAttribute_Orientation = 29,
	eObjectAttribute_HorizontalJustification = 30,
	eObjectAttribute_VerticalJustification = 31,
	eObjectAttribute_TextHorizontalAnchor = 32,
	eObjectAttribute_TextVerticalAnchor = 33,
	eObjectAttribute_Alignment = 34,
	eObjectAttribute_BorderWidth = 35,
	eObjectAttribute_LineWidth = 36,
	eObjectAttribute_JunctionSize = 37,
	eObjectAttribute_Locked = 38,
	eObjectAttribute_Accessible = 39,
	eObjectAttribute_Name = 40,
	eObjectAttribute_OwnerName = 41,
	eObjectAttribute_Description = 42,
	eObjectAttribute_ShowName = 43,
	eObjectAttribute_IsMirrored = 44,
	eObjectAttribute_DesignatorLocked = 45,
	eObjectAttribute_PartIdLocked = 46,
	eObjectAttribute_PinsMoveable = 47,
	eObjectAttribute_FileName = 48,
	eObjectAttribute_FileNameRTF = 49,
	eObjectAttribute_TargetFileName = 50,
	eObjectAttribute_ImageKeepAspect = 51,
	eObjectAttribute_ImageEmbed = 52,
	eObjectAttribute_ParametersList = 53,
	eObjectAttribute_ParameterValue = 54,
	eObjectAttribute_ParameterName = 55,
	eObjectAttribute_ParameterType = 56,
	eObjectAttribute_ParameterReadOnlyState = 57,
	eObjectAttribute_ParameterAllowLibrarySynchronize = 58,
	eObjectAttribute_ParameterAllowDatabaseSynchronize = 59,
	eObjectAttribute_TextAutoposition = 60,
	eObjectAttribute_PinWidth = 61,
	eObjectAttribute_PinFormalType = 62,
	eObjectAttribute_PinDefaultValue = 63,
	eObjectAttribute_PinDesignator = 64,
	eObjectAttribute_PinHiddenNetName = 65,
	eObjectAttribute_PinShowDesignator = 66,
	eObjectAttribute_PinElectrical = 67,
	eObjectAttribute_PinLength = 68,
	/// <summary>
	/// The inner symbol sits on the edge closest to the body origin and the outer symbol on the
	/// edge farthest from it.
	/// </summary>
	eObjectAttribute_PinIeeeSymbolInner = 69,
	eObjectAttribute_PinIeeeSymbolOuter = 70,
	/// <summary>
	/// These edge values describe the same inner and outer edges as the two values above, but they
	/// are separate attribute slots.
	/// </summary>
	eObjectAttribute_PinIeeeSymbolInnerEdge = 71,
	eObjectAttribute_PinIeeeSymbolOuterEdge = 72,
	eObjectAttribute_PinSwapId_Pin = 73,
	eObjectAttribute_PinSwapId_Part = 74,
	eObjectAttribute_PinSwapId_PartPin = 75,
	eObjectAttribute_PinName_PositionMode = 76,
	eObjectAttribute_PinName_CustomPosition_Margin = 77,
	eObjectAttribute_PinName_CustomPosition_RotationRelative = 78,
	eObjectAttribute_PinName_CustomPosition_RotationAnchor = 79,
	eObjectAttribute_PinName_FontMode = 80,
	eObjectAttribute_PinName_CustomFontID = 81,
	eObjectAttribute_PinName_CustomFont = 82,
	eObjectAttribute_PinName_CustomColor = 83,
	eObjectAttribute_PinDesignator_PositionMode = 84,
	eObjectAttribute_PinDesignator_CustomPosition_Margin = 85,
	eObjectAttribute_PinDesignator_CustomPosition_RotationRelative = 86,
	eObjectAttribute_PinDesignator_CustomPosition_RotationAnchor = 87,
	eObjectAttribute_PinDesignator_FontMode = 88,
	eObjectAttribute_PinDesignator_CustomFontID = 89,
	eObjectAttribute_PinDesignator_CustomFont = 90,
	eObjectAttribute_PinDesignator_CustomColor = 91,
	eObjectAttribute_PinFunctions_Selected = 92,
	eObjectAttribute_PinFunctions_Defined = 93,
	eObjectAttribute_PortArrowStyle = 94,
	eObjectAttribute_PortIOType = 95,
	eObjectAttribute_PowerObjectStyle = 96,
	eObjectAttribute_PowerObjectShowNetName = 97,
	eObjectAttribute_CrossSheetConnectorStyle = 98,
	eObjectAttribute_RoundRectangleCornerRadiusX = 99,
	eObjectAttribute_RoundRectangleCornerRadiusY = 100,
	eObjectAttribute_SchComponentLibraryName = 101,
	eObjectAttribute_SchComponentLibReference = 102,
	eObjectAttribute_SchComponentDesignator = 103,
	eObjectAttribute_SchComponentDisplayMode = 104,
	eObjectAttribute_SchComponentPartId = 105,
	eObjectAttribute_SchComponentComment = 106,
	eObjectAttribute_SchComponentFootprint = 107,
	eObjectAttribute_SchComponentKind = 108,
	eObjectAttribute_ShowHiddenFields = 109,
	eObjectAttribute_ShowHiddenPins = 110,
	eObjectAttribute_ShowDesignator = 111,
	eObjectAttribute_SheetFileName = 112,
	eObjectAttribute_SheetName = 113,
	eObjectAttribute_SheetEntrySide = 114,
	eObjectAttribute_SheetEntryDistanceFromTop = 115,
	eObjectAttribute_IeeeSymbol = 116,
	eObjectAttribute_SymbolScaleFactor = 117,
	eObjectAttribute_TaskHolderProcess = 118,
	eObjectAttribute_TaskHolderInstanceName = 119,
	eObjectAttribute_TaskHolderConfiguration = 120,
	eObjectAttribute_TextFrameWordWrap = 121,
	eObjectAttribute_TextFrameShowBorder = 122,
	eObjectAttribute_TextFrameClipToRect = 123,
	eObjectAttribute_RichTextStream = 124,
	eObjectAttribute_Author = 125,
	eObjectAttribute_Collapsed = 126,
	eObjectAttribute_ErrorKind = 127,
	eObjectAttribute_SelectedVertex_X = 128,
	eObjectAttribute_SelectedVertex_Y = 129,
	eObjectAttribute_SelectedVertex2_X = 130,
	eObjectAttribute_SelectedVertex2_Y = 131,
	eObjectAttribute_UnionIndex = 132,
	eObjectAttribute_DatabaseTableName = 133,
	eObjectAttribute_SchComponentUseLibraryName = 134,
	eObjectAttribute_SchComponentUseDBTableName = 135,
	eObjectAttribute_DesignItemID = 136,
	eObjectAttribute_OpenBusComponentKind = 137,
	/// <summary>
	/// The lowercase prefix is part of the identifier and must be spelled exactly this way wherever
	/// it is referenced.
	/// </summary>
	eobjectAttribute_PrimaryConnectionPosition = 138,
	eObjectAttribute_HarnessConnectorSide = 139,
	eObjectAttribute_HarnessType = 140,
	eObjectAttribute_HideHarnessConnectorType = 141,
	eObjectAttribute_BusTextStyle = 142,
	eObjectAttribute_ArrowKind = 143,
	eObjectAttribute_OpenBusPortType = 144,
	eObjectAttribute_OpenBusPortLink = 145,
	eObjectAttribute_OpenBusLinkMasterPort = 146,
	eObjectAttribute_OpenBusLinkSlavePort = 147,
	eObjectAttribute_CodeSymbolExportedRoutineName = 148,
	eObjectAttribute_CodeEntryName = 149,
	/// <summary>
	/// This attribute still occupies 150 so the numbering of later values stays fixed, even though
	/// the matching interface type is deprecated.
	/// </summary>
	eObjectAttribute_OpenBusComponentInterfaceType = 150,
	eObjectAttribute_ParameterSetStyle = 151,
	eObjectAttribute_Vault = 152,
	eObjectAttribute_Item = 153,
	eObjectAttribute_Revision = 154,
	eObjectAttribute_SymbolVault = 155,
	eObjectAttribute_SymbolItem = 156,
	eObjectAttribute_SymbolRevision = 157,
	eObjectAttribute_SuppressSpecific = 158,
	eObjectAttribute_NoERCActive = 159,
	eObjectAttribute_NoERCSymbol = 160,
	eObjectAttribute_Url = 161,
	eObjectAttribute_PinIeeeSymbolLineWidth = 162,
	eObjectAttribute_FSMStateShape = 163,
	eObjectAttribute_FSMTransitionShape = 164,
	eObjectAttribute_FSMTransitionFromState = 165,
	eObjectAttribute_FSMTransitionToState = 166,
	eObjectAttribute_FSMStateAction = 167,
	eObjectAttribute_FSMStateDefault = 168,
	eObjectAttribute_FSMTransitionCondition = 169,
	/// <summary>
	/// Package length is expressed in mils.
	/// </summary>
	eObjectAttribute_PinPackageLength = 170,
	/// <summary>
	/// Propagation delay is expressed in ps/m.
	/// </summary>
	eObjectAttribute_PinPropagationDelay = 171,
	eObjectAttribute_HarnessShieldStyle = 172,
	eObjectAttribute_HarnessConnectionPointStyle = 173,
	eObjectAttribute_HarnessSpliceStyle = 174,
	/// <summary>
	/// Unlike eObjectAttribute_Color, this changes only the border and leaves the other colors
	/// alone.
	/// </summary>
	eObjectAttribute_BorderColor = 175,
	eObjectAttribute_BundleToGoThroughAssignments = 176,
	eObjectAttribute_ConnectionPointConnectorsAssignment = 177,
	eObjectAttribute_HarnessNoConnectStyle = 178,
	eObjectAttribute_Designator = 179,
	eObjectAttribute_Comment = 180,
	eObjectAttribute_EndVertex1ConnectedObjectUniqueId = 181,
	eObjectAttribute_EndVertex2ConnectedObjectUniqueId = 182,
	eObjectAttribute_Crimps = 183,
	eObjectAttribute_AssociatedParts = 184,
	eObjectAttribute_AssignedObjects = 185,
	eObjectAttribute_HarnessBrush = 186,
	eObjectAttribute_Thickness = 187,
	eObjectAttribute_Connection1Comp = 188,
	eObjectAttribute_Connection2Comp = 189,
	eObjectAttribute_Connection1Pin = 190,
	eObjectAttribute_Connection2Pin = 191,
	eObjectAttribute_ShowOnlyFirstLine = 192,
	eObjectAttribute_UseLibraryName = 193,
	eObjectAttribute_SecondaryColor = 194,
	eObjectAttribute_TertiaryColor = 195,
	eObjectAttribute_InstanceLabel = 196,
	eObjectAttribute_AssignedKeyComponent = 197,
	eObjectAttribute_AssignedInterface = 198,
	eObjectAttribute_AssignedInterfaceSignal = 199,
	/// <summary>
	/// A color name and its matching numeric color attribute are exclusive: at most one of the pair
	/// is valid at a time. The same rule holds for the three name attributes that follow.
	/// </summary>
	eObjectAttribute_PrimaryColorName = 200,
	eObjectAttribute_SecondaryColorName = 201,
	eObjectAttribute_TertiaryColorName = 202,
	eObjectAttribute_BorderColorName = 203,
	eObjectAttribute_IsLengthSetManually = 204,
	eObjectAttribute_ShowBreakSymbol = 205,
	eObjectAttribute_PinName_CustomPosition_VerticalMargin = 206,
	/// <summary>
	/// This is the highest value. A range check from First to Last covers 0 to 207, which is 208
	/// attributes.
	/// </summary>
	eObjectAttribute_PinDesignator_CustomPosition_VerticalMargin = 207,
	eIsShadow = 208,
	eVisible = 209,
	eObjectAttr_Disabled = 210,
	Attr_Owner = 211,
	eSelection = 212,
	eSchDataOwner = 213,
	eAll_HasInvisibleObjects = 214,
	eIterateAll_IsCurrentPartPrimitive = 215,
	eObjAtt_TextA = 216,
	eObjAtt_TextB = 217,
	eObjAtt_CompPSheetName = 218,
	ParameterSetFullText = 219,
	StyleOrType = 220,
	Text_ParameterOrRecord = 221,
	ErrorDescription = 222,
	Size = 223,
	UseCustomSymbol = 224,
	FontStyle = 225,
	Part_SwapId_Pin = 226,
	VertexNextXDelta = 227,
	VertexNextYDelta = 228,
	TextJustification = 229,
	Source_Library_Name = 230,
	AlternativeMode = 231,
	PartType = 232,
	Side = 233,
	Harness_ConnectionPoint_Position = 234,
	Harness_ConnectionPoint_Side = 235,
	Designator_Name = 236,
	Comment_Name = 237,
	HarnessNoERCSymbol = 238,
	oaOwner = 239,
	oaOutputStyleKind = 240,
	oaVisible = 241,
	oaDisplayName = 242,
	oaDesignatorVisible = 243,
	oaType = 244,
	oaSide = 245,
	oaText2 = 246,
	oaShape = 247,
	oaStyle = 248,
	oaAlignmentVertical = 249,
	oaAlignmentHorizontal = 250,
	oaStartLocationX = 251,
	oaStartLocationY = 252,
	oaSuppressAll = 253,
	oaIsActive = 254,
	oaShape1 = 255,
	oaStyle2 = 256,
	oaLineWidth2 = 257,
	oaDesignator1 = 258,
	oaSwapIdGate = 259,
	oaNameForeMode = 260,
	oaNameRotationMode = 261,
	oaNameRotation = 262,
	oaDesignatorForeMode = 263,
	oaDesignatorRotationMode = 264,
	oaDesignatorRotation = 265,
	oaDir = 266,
	oaVertex1X = 267,
	oaVertex1Y = 268,
	oaStyle3 = 269,
	oaWidth2 = 270,
	oaLibraryUseComponentLibraryName = 271,
	oaLibraryDatabaseTableName = 272,
	oaComment2 = 273,
	oaPinsLocked = 274,
	oaSheetPartVaultGUID = 275,
	oaSheetPartItemGUID = 276,
	oaSheetPartRevisionGUID = 277,
	oaEntryKind = 278,
	oaSymbolType = 279,
	oaSide1 = 280,
	oaHarnessBrushSize = 281,
	PIN_DEFINITION = 282,
	HARNESSDEFINITION_FILENAME = 283,
	HARNESSDEFINITION_NAME = 284,
	HARNESSDEFINITION_NAME_COMPOSITE = 285,
	HARNESSDEFINITION_NAME_COMPOSITE_TYPE = 286,
	TObjectAttribute_Justification = 287,
	TObjectAttribute_ShapeAlignments = 288,
	TObjectAttribute_Width_1 = 289,
	TObjectAttribute_Width_2 = 290,
	TObjectAttribute_Size = 291,
	TObjectAttribute_IsActive = 292,
	TObjectAttribute_TextParameterType = 293,
	TObjectAttribute_Width_5 = 294,
	TObjectAttribute_Style = 295,
	TObjectAttribute_ShowHidden = 296,
	TObjectAttribute_AllPins = 297,
	TObjectAttribute_IsDesignatorVisible = 298,
	TObjectAttribute_HarnessSide = 299,
	TObjectAttribute_OutputError = 300,
	TObjectAttribute_JumpVertexX = 301,
	TObjectAttribute_JumpVertexY = 302,
	TObjectAttribute_JumpVertex2X = 303,
	TObjectAttribute_JumpVertex2Y = 304,
	TObjectAttribute_PartUseLocalColors = 305,
	TObjectAttribute_CamEntityStyle = 306,
	TObjectAttribute_Active = 307,
	TObjectAttribute_Upgraded = 308,
	TObjectAttribute_InternalPinIndex = 309,
	TObjectAttribute_InternalDesignatorIndex = 310,
	TObjectAttribute_OutlineView = 311,
	TObjectAttribute_InverseWireColor = 312,
	TObjectAttribute_InversetWireLengthColor = 313,
	kObjectAttribute_VaultSourceLibraryGUID = 314,
	kObjectAttribute_SourceLibraryItemRevisionGUID = 315,
	cSCHID_NAME = 316,
	cSCHOBJECTATTRIBUTE_NAME = 317,
	cSCHOBJECTATTRIBUTE_NETNAME = 318,
	cSCHOBJECTATTRIBUTE_ERC_MESSAGETEXT = 319,
	cSCHOBJECTATTRIBUTE_OWNERDESIGNATOR = 320,
	cSCHOBJECTATTRIBUTE_COMMENTTEXT = 321,
	cSCHOBJECTATTRIBUTE_CONNECTORASSIGNMENT = 322,
	cSCHOBJECTATTRIBUTE_ASSIGNMENTS = 323,
	cSCHOBJECTATTRIBUTE_FILENAME_WITH_SEMICOLON = 324,
	cSCHOBJECTATTRIBUTE_PIN_OR_ALTERNATE_DESCRIPTION = 325,
	cSCHOBJECTATTRIBUTE_PINNET = 326,
	cSCHOBJECTATTRIBUTE_PINSWAPGROUPID = 327,
	cSCHOBJECTATTRIBUTE_FOOTPRINTISFOUND = 328,
	cSCHOBJECTATTRIBUTE_USERNOTE_DESIGNITEMID = 329,
	cSCHOBJECTATTRIBUTE_CHILD_SHEET_TO_OPEN = 330,
	cSCHOBJECTATTRIBUTE_SHEETSYMBOLTITLE = 331,
	cSCHOBJECTATTRIBUTE_BUNDLE_COMPONENT_INSTANCES = 332,
	cSCHOBJECTATTRIBUTE_HARNESS_COMPONENT_INSTANCES = 333,
	cSCHOBJECTATTRIBUTE_HARNESS_CONNECTORS = 334,
	cSCHOBJECTATTRIBUTE_LINE_LABEL = 335,
	eAttribute_ChildrenAlignmentHorizontal = 336,
	eAttribute_ChildrenAlignmentVertical = 337,
	eAttribute_Size = 338,
	eAttribute_PortSymbolLineWidth = 339,
	eAttribute_Style = 340,
	eAttribute_NameMode = 341,
	eAttribute_DesignatorMode = 342,
	eAttribute_LegacyStyle = 343,
	eAttribute_Symbol = 344,
	eAttribute_Side = 345,
	Sch_Image_StartingAngle = 346,
	Melnotro_Bus_Location_X = 347,
	Melnotro_Bus_Location_Y = 348,
	Melnotro_Error_Message = 349,
	Sch_Fill_Color = 350,
	Connector_Type = 351,
	Connector_Position = 352,
	Parameter = 353,
	Polyline_Vertex_X = 354,
	Polyline_Vertex_Y = 355,
	Pin_Length = 356,
	Harness_Designator = 357,
	Harness_Comment = 358,
	Model_Name = 359,
	eAttr_Designator_GraphicalText = 360,
	eAttr_Harness_Destination = 361,
	eAttr_Harness_Name = 362,
	eAttr_UniqueID = 363,
	eAttr_Testpoint_Ref = 364,
	eAttr_Note_Text = 365,
	oaHideDesignator = 366,
	oaSolidImage = 367,
	oaIndividualPartsLocked = 368,
	oaShowPinsFromAllParts = 369
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TObjectAttributeConsts {
	/// <summary>
	/// Loops and range checks over the attributes rely on this pair, so Last must move whenever a
	/// value is appended.
	/// </summary>
	public const TObjectAttribute First = TObjectAttribute.eObjectAttribute_ObjectId;
	/// <summary>
	/// This must name the highest member, or values above it fall outside range checks.
	/// </summary>
	public const TObjectAttribute Last = TObjectAttribute.oaShowPinsFromAllParts;
}
