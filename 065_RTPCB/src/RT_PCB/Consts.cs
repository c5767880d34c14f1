namespace RT_PCB
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Linq;

#pragma warning disable 1591

	/// <summary>
	/// Public Constants.
	/// </summary>
	public class Consts
	{
		/// <summary>
		/// Maximum pad name length.
		/// </summary>
		public const int kMaxPadName = 20;
		/// <summary>
		/// Maximum strings length allowed to use in V8 native code objects.
		/// </summary>
		public const int MaxFreeStringLength = 254;

		/// <summary>
		/// Bit mask that can be applied towards TV6_Layer enum value treated as mask value.
		/// </summary>
		public const int TopLayerPermitted_BitMask = 0x00000001;
		/// <summary>
		/// Bit mask that can be applied towards TV6_Layer enum value treated as mask value.
		/// </summary>
		public const int BottomLayerPermitted_BitMask = 0x00000002;

		/// <summary>
		/// Default board tolerance measured in 1/10000 mil. Maps to Internal Unit: 10000.
		/// </summary>
		public const double Tolerance = 100;
		/// <summary>
		/// Default Angular tolerance from board points use (i.e. wire intersection).
		/// </summary>
		public const double cCommonAngularTolerance = 0.001;

		/// <summary>
		/// For Unknown, N/A Tolerance values use this Human readable string
		/// </summary>
		public const string cHoleToleranceEmptyStr = "N/A";

		/// <summary>
		/// Uses Minimum Width for for Routing props - such as Widths for Track,Arc,FromTo,PolyLine,Dimensions,Differential Pair records.
		/// </summary>
		public const int cRoutingWidthToUseMin = -1;
		/// <summary>
		/// Uses Preferred Width for for Routing props - such as Widths for Track,Arc,FromTo,PolyLine,Dimensions,Differential Pair.
		/// </summary>
		public const int cRoutingWidthToUsePreferred = -2;
		/// <summary>
		/// Uses Maximum Width for for Routing props - such as Widths for Track,Arc,FromTo,PolyLine,Dimensions,Differential Pair.
		/// </summary>
		public const int cRoutingWidthToUseMax = -3;
		/// <summary>
		/// Uses current Width for for Routing props - such as Widths for Track,Arc,FromTo,PolyLine,Dimensions,Differential Pair.
		/// </summary>
		public const int cRoutingWidthToUseCurrent = -4;

		/// <summary>
		/// Uses Minimum Gap for for Routing props - such as Gap for Differential Pair.
		/// </summary>
		public const int cRoutingDiffPairGapToUseMin = -1;
		/// <summary>
		/// Uses Preferred Gap for for Routing props - such as Gap for Differential Pair.
		/// </summary>
		public const int cRoutingDiffPairGapToUsePreferred = -2;
		/// <summary>
		/// Uses Maximum Gap for for Routing props - such as Gap for Differential Pair.
		/// </summary>
		public const int cRoutingDiffPairGapToUseMax = -3;
		/// <summary>
		/// Uses current Gap for for Routing props - such as Gap for Differential Pair.
		/// </summary>
		public const int cRoutingDiffPairGapToUseCurrent = -4;

		/// <summary>
		/// The saved RAM allocations in a given entry point call.
		/// </summary>
		public const int cMinimalHeapAddr = 1024 * 1024 * 4;

		/// <summary>
		/// Internal units defined for PCB. See _Cnv functions.
		/// </summary>
		public const int InternalUnits = 10000;
		/// <summary>
		/// One Mil = k1Mil conversion constant.
		/// </summary>
		public const int k1Mil = 10 * 1000;
		/// <summary>
		/// One Mil squared equals.
		/// </summary>
		public const double k1MilSq = Consts.k1Mil * Consts.k1Mil;
		/// <summary>
		/// One Inch = k1Inch conversion constant.
		/// </summary>
		public const int k1Inch = (int)(1000.0 * 10.0 * 1000.0);

		/// <summary>
		/// Maximum allowed coordinate.
		/// </summary>
		public const int kMaxCoord = 999990000;
		/// <summary>
		/// Minimum allowed coordinate.
		/// </summary>
		public const int kMinCoord = 0;

		/// <summary>
		/// MM constant - how many Mils in one millimeter.
		/// </summary>
		public const double cMMsInMil = 0.0254;

		/// <summary>
		/// Because we produce incremental altering of design, we have to have resolution constant to ensure no final altering.
		/// Default is undefined.
		/// </summary>
		public const int kDefaultArcResolution = 5000;

		/// <summary>
		/// RAD value of 1 arc min.
		/// </summary>
		public const double c1AngleMin = 0.016666666666666666;
		/// <summary>
		/// RAD value of 1 arc sec.
		/// </summary>
		public const double c1AngleSec = 0.0002777777777777778;

		/// <summary>
		/// use this constant as the first object of "For" loop and you may iterate over of all objects.
		/// </summary>
		public const TObjectId FirstObjectId = TObjectId.eArcObject;
		/// <summary>
		/// use this constant as the last object of "For" loop and you may iterate over of all objects.
		/// </summary>
		public const TObjectId LastObjectId = TObjectId.eSplitPlaneObject;

		/// <summary>
		/// Maximum allowed font size in Logical values.
		/// </summary>
		public const int MaxLogicalTextSize = 100000000;

		/// <summary>
		/// Tolerance used in many routines  when trying to determine if we are overlapping another copper object.
		/// For example this will be the tolerance used when touching a selecting a copper object.
		/// </summary>
		public const double DEFAULT_COPPER_COMPARISION_TOLERANCE = 1e8;

		/// <summary>
		/// Values used to adjust padstack settings. Para can be OR 'ed to fully control rotation
		/// of the pad stack including all the layers
		/// </summary>
		public const int Rotation0AllowedBitMask = 0x0001;
		/// <summary>
		/// Pad stack Rotation90-rotation.
		/// </summary>
		public const int Rotation90AllowedBitMask = 0x0002;
		/// <summary>
		/// Pad stack Rotation180-rotation.
		/// </summary>
		public const int Rotation180AllowedBitMask = 0x0008;
		/// <summary>
		/// Pad stack Rotation270-rotation.
		/// </summary>
		public const int Rotation270AllowedBitMask = 0x0010;
		/// <summary>
		/// Pad stack all rotations.
		/// </summary>
		public const int RotationsAllAllowedBitMask = 0x0020;

		/// <summary>
		/// Maximum number of pens we allow in Gerber part generator.
		/// </summary>
		public const int kMaxPlotterPens = 8;

		/// <summary>
		/// Important value when managing polygons - that calculate max dimension of a polygon.
		/// </summary>
		public const int kMaxPolySize = 5000;
		/// <summary>
		/// No cylelor part number will return this string.
		/// </summary>
		public const string kUnidentifiedPart = "$$$";

		/// <summary>
		/// Used by API to translate fabrication Data Task Manager hole shape string to and from API Pad record settings.
		/// </summary>
		public const string cRectangularHoleString = "Rectangle";

		/// <summary>
		/// Fixed class name which includes all pin pairs in board.
		/// </summary>
		public const string cAllPinPairsClassName = "All xSignals";

		/// <summary>
		/// If a client has to add a clearance rule and no rule exists then it modifies this rule name
		/// to be consistent with Design Rule Checker.
		/// </summary>
		public const string cDefaultClearanceKeepOutRuleName = "Clearance_KeepOut";

		/// <summary>
		/// Used in internal structure. May be deprecated
		/// </summary>
		public const int MaxReferenceCount = 200;

		/// <summary>
		/// Tittle of one parameter of a macro that selects multiple objects.
		/// </summary>
		public const string cSelectionMacroSelectedKey = "SELECTED";
		/// <summary>
		/// Tittle of one parameter of a macro that deselects multiple objects.
		/// </summary>
		public const string cSelectionMacroDeselectedKey = "DESELECTED";

		/// <summary>
		/// Object type.
		/// </summary>
		public const string cSelectionMacroParamType = "Type";
		/// <summary>
		/// Low x coordinate of a selection rectangle.
		/// </summary>
		public const string cSelectionMacroParamLoX = "LowX";
		/// <summary>
		/// Low y coordinate of a selection rectangle.
		/// </summary>
		public const string cSelectionMacroParamLoY = "LowY";
		/// <summary>
		/// High x coordinate of a selection rectangle.
		/// </summary>
		public const string cSelectionMacroParamHiX = "HighX";
		/// <summary>
		/// High y coordinate of a selection rectangle.
		/// </summary>
		public const string cSelectionMacroParamHiY = "HighY";
		/// <summary>
		/// Layer.
		/// </summary>
		public const string cSelectionMacroParamLayer = "Layer";
		/// <summary>
		/// Hashing - if we can provide all this info for a selected object then API might be able to find and select it much faster.
		/// </summary>
		public const string cSelectionMacroParamHash = "Hash";

		/// <summary>
		/// If we have many interactive moves, edits etc, (which are defined as a sequence of selected objects, key pressed in between etc) this is a key for grouping them.
		/// Each is a separate Interactive Macro command.
		/// One good example are your selected sequence of updated wire coordinates and a key pressed in between each const.
		/// Another is starting selection of one or more objects and a validated selection made after a user did finished rubberbanding.
		/// </summary>
		public const string cInteractiveMacroKey = "INTERACTIVE";
		/// <summary>
		/// A value for cInteractiveMacroKey which indicates an interactive move is just beginning.
		/// The value should be "INTERACTIVE_START".
		/// This value is mostly used by the API internally and you shouldn't bother with it.
		/// </summary>
		public const string cInteractiveMacroKeyStart = "INTERACTIVE_START";
		/// <summary>
		/// A value for cInteractiveMacroKey which indicates a following command chain will be editing existing objects.
		/// The value should be "INTERACTIVE_EDIT".
		/// This value is mostly used by the API internally and you shouldn't bother with it.
		/// </summary>
		public const string cInteractiveMacroKeyEdit = "INTERACTIVE_EDIT";

		/// <summary>
		/// Object id parameter of interactive move macro.
		/// </summary>
		public const string cInteractiveMacroParamId = "Id";
		/// <summary>
		/// Object name parameter of interactive move macro.
		/// </summary>
		public const string cInteractiveMacroParamIdName = "Id_name";
		/// <summary>
		/// X coordinate parameter of interactive move macro.
		/// </summary>
		public const char cInteractiveMacroParamX = 'X';
		/// <summary>
		/// Y coordinate parameter of interactive move macro.
		/// </summary>
		public const char cInteractiveMacroParamY = 'Y';
		/// <summary>
		/// Key parameter of interactive move macro - unicode value.
		/// </summary>
		public const string cInteractiveMacroParamKey = "Key";
		/// <summary>
		/// Key parameter of interactive move macro - human readable representation.
		/// </summary>
		public const string cInteractiveMacroParamKeyName = "Key_name";
		/// <summary>
		/// Other key state at a given time while interactive move macro is applied.
		/// </summary>
		public const string cInteractiveMacroParamShift = "Shift";
		/// <summary>
		/// Type parameter of interactive move macro - human readable representation of selected object.
		/// </summary>
		public const string cInteractiveMacroParamClass = "Class";
		/// <summary>
		/// Anchor flag of interactive move macro - if Write Success then Anchor = 1 else 0.
		/// </summary>
		public const string cInteractiveMacroParamAnchor = "Anchor";
		/// <summary>
		/// Moved flag of interactive move macro - did a given motion event caused actual object X,Y coordinates change.
		/// </summary>
		public const string cInteractiveMacroParamMoved = "Moved";
		/// <summary>
		/// Extra information if there is a possibility of making change in this area of the PCB
		/// If bounds are -1 then there is no non cosmetic features in this area that can be modified
		/// </summary>
		public const string cInteractiveMacroParamEnhance = "Enhance";
		/// <summary>
		/// this is used to be able to change the margin
		/// </summary>
		public const string cInteractiveMacroParamMinClipX = "MinClipX";
		/// <summary>
		/// this is used to be able to change the margin
		/// </summary>
		public const string cInteractiveMacroParamMinClipY = "MinClipY";
		/// <summary>
		/// this is used to be able to change the margin
		/// </summary>
		public const string cInteractiveMacroParamMaxClipX = "MaxClipX";
		/// <summary>
		/// this is used to be able to change the margin
		/// </summary>
		public const string cInteractiveMacroParamMaxClipY = "MaxClipY";
		/// <summary>
		/// using this instead of X,Y to make sure we are drawing the handle on the Anchor point
		/// </summary>
		public const string cInteractiveMacroParamPointOnHandle = "PointOnHandle";
		/// <summary>
		/// Should only one of the tracks or arcs in a route be selected?
		/// </summary>
		public const string cInteractiveMacroParamOnlyOne = "OnlyOne";

		/// <summary>
		/// Null message.
		/// </summary>
		public const int PCBM_NullMessage = 0x00;
		/// <summary>
		/// Notify all he system is about to stop being valid.
		/// </summary>
		public const int PCBM_BeginModify = 0x01;
		/// <summary>
		/// Indicates that a new board is registered.
		/// </summary>
		public const int PCBM_BoardRegisteration = 0x02;
		/// <summary>
		/// Notify the system that all actions are taken place.
		/// </summary>
		public const int PCBM_EndModify = 0x03;
		/// <summary>
		/// Notify all the system is valid and no one had modified it.
		/// </summary>
		public const int PCBM_CancelModify = 0x04;
		/// <summary>
		/// Used for message preparation.
		/// </summary>
		public const int PCBM_Create = 0x05;
		/// <summary>
		/// Used for message preparation.
		/// </summary>
		public const int PCBM_Destroy = 0x06;
		/// <summary>
		/// Used for message tracking in robots.
		/// </summary>
		public const int PCBM_ProcessStart = 0x07;
		/// <summary>
		/// EndPoll.
		/// </summary>
		public const int PCBM_ProcessEnd = 0x08;
		/// <summary>
		/// Used by client to notify robots that a process was canceled (rollback?).
		/// </summary>
		public const int PCBM_ProcessCancel = 0x09;
		/// <summary>
		/// Used by client to force robots to take as much time as they need for them to do their job.
		/// </summary>
		public const int PCBM_YieldToRobots = 0x0A;
		/// <summary>
		/// PCBM_CycleEnd.
		/// </summary>
		public const int PCBM_CycleEnd = 0x0B;
		/// <summary>
		/// PCBM_CycleStart.
		/// </summary>
		public const int PCBM_CycleStart = 0x0C;
		/// <summary>
		/// Notifies all the system is invalid without knowing who had modified it.
		/// </summary>
		public const int PCBM_SystemInvalid = 0x0D;
		/// <summary>
		/// Notifies all the system is valid as last confirmation was given towards it.
		/// </summary>
		public const int PCBM_SystemValid = 0x0E;
		/// <summary>
		/// Graphic editors update view command message.
		/// </summary>
		public const int PCBM_ViewUpdate = 0x0F;
		/// <summary>
		/// A process which allows working with undo and should register its undo handler.
		/// </summary>
		public const int PCBM_UnDoRegister = 0x10;
		/// <summary>
		/// Process to save its state before the process system state is going to be changed.
		/// </summary>

		public const int PCBM_StoreRobotState = 0x11;
		/// <summary>
		/// It is processes which allow undo to recall their state.
		/// </summary>
		public const int PCBM_RecallRobotState = 0x12;

		/// <summary>
		/// All three of these constants are zero and typed as nint, so each fits an argument slot
		/// that holds a native pointer-sized integer next to the PCBM_ message codes above. Their
		/// values are identical, so code that receives one cannot tell which name the sender used;
		/// the meaning comes only from the argument position it is passed in. Keep them as nint
		/// rather than int so that no conversion is needed where such an argument is expected.
		/// </summary>
		public const nint c_BroadCast = 0;
		/// <summary>
		/// Zero here stands for the absence of an event payload. Any handler that reads this
		/// argument has to accept zero and not treat it as data to read.
		/// </summary>
		public const nint c_NoEventData = 0;
		/// <summary>
		/// This one is also zero, the same value as c_BroadCast and c_NoEventData. Changing any one
		/// of the three alone would make these names stop being interchangeable at call sites that
		/// already rely on them all being zero.
		/// </summary>
		public const nint c_FromSystem = 0;

		/// <summary>
		/// Used for setting preferences when using Melnotro.Interface.dll.
		/// </summary>
		public const string cAdvPCB = "AdvPCB";
		/// <summary>
		/// Diameter symbol Ø.
		/// </summary>
		public const char kDiameterSymbolANSI = 'ø';
		/// <summary>
		/// Diameter symbol Φ.
		/// </summary>
		public const char kDiameterSymbolUnicode = 'Φ';
		/// <summary>
		/// Degree symbol °.
		/// </summary>
		public const char kDegreeSymbol = '°';

		/// <summary>
		/// Maximum strokes count available for any stroked font.
		/// </summary>
		public const int kMaxStrokes = 2000;

		/// <summary>
		/// Hand cursor.
		/// </summary>
		public const int crHandCursor = 4;

		/// <summary>
		/// Pen cursor.
		/// </summary>
		public const int crPenCursor = 7;


		/// <summary>
		/// Both 3D models(or either one of defined) enabled for building.
		/// </summary>
		public const int cShowModelModeBoth = 0x0;

		/// <summary>
		/// Gneric 3D model is preferred.
		/// </summary>
		public const int cShowModelModeGenericOnly = 0x1;

		/// <summary>
		/// Extruded 3D model is preferred.
		/// </summary>
		public const int cShowModelModeExtrudedOnly = 0x2;

		/// <summary>
		/// When both 3D models are enabled for building, prefer the Generic one in case they can both be built.
		/// </summary>
		public const int cShowModelModePreferGeneric = 0x3;
		#region Layer Stuff

		/// <summary>
		/// Ignore layer.
		/// </summary>
		public const TV6_Layer eV6_IgnoreLayer = TV6_Layer.eV6_NoLayer;		// for use with ePCB_EngineFindInListFrom
																			/// <summary>
																			/// Minimal layer for rule definitions.
																			/// </summary>
		public const TV6_Layer cV6_MinLayer_WidthRule = TV6_Layer.eV6_TopLayer;
		/// <summary>
		/// Used together with = eV6_Mechanical1 == for min-max rule loop in clients.
		/// </summary>
		public const TV6_Layer cV6_MaxLayer_WidthRule = TV6_Layer.eV6_BottomLayer;
		/// <summary>
		/// Maximum warehouse layer.
		/// </summary>
		public const TV6_Layer cV6_MaxWarehouseLayer = TV6_Layer.eV6_ConnectLayer;
		/// <summary>
		/// Minimal layer available for occupation (loop control).
		/// </summary>
		public const TV6_Layer V6_MinLayer = TV6_Layer.eV6_TopLayer;
		/// <summary>
		/// Maximum layer available for occupation.
		/// </summary>
		public const TV6_Layer V6_MaxLayer = TV6_Layer.eV6_ViaHoleLayer;
		/// <summary>
		/// Used together with = eV6_MidLayer1 ... eV6_MaxLayer =  == for loop control == in clients.
		/// </summary>
		public const TV6_Layer V6_MaxBoardLayer = TV6_Layer.eV6_MultiLayer;
		/// <summary>
		/// Used together with = eNoLayer .. eV6_MaxBoardLayer =  == for loop control == in clients.
		/// </summary>
		public const TV6_Layer V6_MaxRouteLayer = TV6_Layer.eV6_BottomLayer;
		/// <summary>
		/// Defines minimal internal plane layer number.
		/// </summary>
		public const TV6_Layer V6_kMinInternalPlane = TV6_Layer.eV6_InternalPlane1;
		/// <summary>
		/// Defines maximum internal plane layer number.
		/// </summary>
		public const TV6_Layer V6_kMaxInternalPlane = TV6_Layer.eV6_InternalPlane16;
		/// <summary>
		/// It happens that only specific layers are editable.
		/// </summary>
		public const TV6_Layer V6_cMaxEditableLayer = TV6_Layer.eV6_MultiLayer;
		/// <summary>
		/// Defines maximum mechanical layer number.
		/// </summary>
		public const TV6_Layer V6_MaxMechanicalLayer = TV6_Layer.eV6_Mechanical16;
		/// <summary>
		/// Defines minimal mechanical layer number.
		/// </summary>
		public const TV6_Layer V6_MinMechanicalLayer = TV6_Layer.eV6_Mechanical1;
		#region Fixed LayerConstants - only strictly defined ones are used and only in plot outputs

		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer1 = TLayerConstant.cMidLayer1;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer2 = TLayerConstant.cMidLayer2;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer3 = TLayerConstant.cMidLayer3;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer4 = TLayerConstant.cMidLayer4;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer5 = TLayerConstant.cMidLayer5;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer6 = TLayerConstant.cMidLayer6;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer7 = TLayerConstant.cMidLayer7;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer8 = TLayerConstant.cMidLayer8;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer9 = TLayerConstant.cMidLayer9;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer10 = TLayerConstant.cMidLayer10;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer11 = TLayerConstant.cMidLayer11;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer12 = TLayerConstant.cMidLayer12;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer13 = TLayerConstant.cMidLayer13;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer14 = TLayerConstant.cMidLayer14;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer15 = TLayerConstant.cMidLayer15;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer16 = TLayerConstant.cMidLayer16;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer17 = TLayerConstant.cMidLayer17;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer18 = TLayerConstant.cMidLayer18;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer19 = TLayerConstant.cMidLayer19;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer20 = TLayerConstant.cMidLayer20;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer21 = TLayerConstant.cMidLayer21;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer22 = TLayerConstant.cMidLayer22;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer23 = TLayerConstant.cMidLayer23;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer24 = TLayerConstant.cMidLayer24;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer25 = TLayerConstant.cMidLayer25;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer26 = TLayerConstant.cMidLayer26;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer27 = TLayerConstant.cMidLayer27;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer28 = TLayerConstant.cMidLayer28;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer29 = TLayerConstant.cMidLayer29;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_MidLayer30 = TLayerConstant.cMidLayer30;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_Mechanical1 = TLayerConstant.cMechanical1;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_Mechanical2 = TLayerConstant.cMechanical2;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_Mechanical3 = TLayerConstant.cMechanical3;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_Mechanical4 = TLayerConstant.cMechanical4;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_Mechanical5 = TLayerConstant.cMechanical5;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_Mechanical6 = TLayerConstant.cMechanical6;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_Mechanical7 = TLayerConstant.cMechanical7;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_Mechanical8 = TLayerConstant.cMechanical8;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_Mechanical9 = TLayerConstant.cMechanical9;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_Mechanical10 = TLayerConstant.cMechanical10;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_Mechanical11 = TLayerConstant.cMechanical11;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_Mechanical12 = TLayerConstant.cMechanical12;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_Mechanical13 = TLayerConstant.cMechanical13;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_Mechanical14 = TLayerConstant.cMechanical14;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_Mechanical15 = TLayerConstant.cMechanical15;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_Mechanical16 = TLayerConstant.cMechanical16;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_InternalPlane1 = TLayerConstant.cInternalPlane1;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_InternalPlane2 = TLayerConstant.cInternalPlane2;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_InternalPlane3 = TLayerConstant.cInternalPlane3;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_InternalPlane4 = TLayerConstant.cInternalPlane4;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_InternalPlane5 = TLayerConstant.cInternalPlane5;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_InternalPlane6 = TLayerConstant.cInternalPlane6;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_InternalPlane7 = TLayerConstant.cInternalPlane7;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_InternalPlane8 = TLayerConstant.cInternalPlane8;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_InternalPlane9 = TLayerConstant.cInternalPlane9;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_InternalPlane10 = TLayerConstant.cInternalPlane10;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_InternalPlane11 = TLayerConstant.cInternalPlane11;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_InternalPlane12 = TLayerConstant.cInternalPlane12;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_InternalPlane13 = TLayerConstant.cInternalPlane13;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_InternalPlane14 = TLayerConstant.cInternalPlane14;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_InternalPlane15 = TLayerConstant.cInternalPlane15;
		/// <summary>
		/// Old V7 layer value.
		/// </summary>
		public const TLayerConstant eV7_InternalPlane16 = TLayerConstant.cInternalPlane16;
		#endregion //Fixed LayerConstants - only strictly defined ones are used and only in plot outputs
		/// <summary>
		/// Max layer number specified in mechanical layer flags.
		/// </summary>
		public const int MAX_MECHANICAL_LAYER = 0xFFFF;
		/// <summary>
		/// Max layer number specified in signal layer flags.
		/// Please note that the actual numbers of signal layers  are defined in TLayerPartition enum.
		/// </summary>
		public const int MAX_SIGNAL_LAYER = 0xFFFF;
		/// <summary>
		/// Max layer number specified in mid layer flags.
		/// Please note that the actual numbers of signal layers  are defined in TLayerPartition enum.
		/// </summary>
		public const int MAX_MID_LAYER = 126;		// only 126 is supported
		/// <summary>
		/// Max layer number specified in internal plane layer flags.
		/// </summary>
		public const int MAX_INTERNAL_PLANE_LAYER = 0xFFFF;
		/// <summary>
		/// Max layer number specified in dielectric layer flags.
		/// Please note that the actual numbers of signal layers  are defined in TLayerPartition enum.
		/// </summary>
		public const int MAX_DIELECTRIC_LAYER = 0xFFFF;
		/// <summary>
		/// Layer family identifier  - miscellaneous layers.
		/// </summary>
		public const int MISC_LAYER_FAMILY = 0x0;
		/// <summary>
		/// Layer family identifier  - electrical layers (Signal+Plane+MultiLayer).
		/// </summary>
		public const int ELECTRICAL_LAYER_FAMILY = 0x1;
		/// <summary>
		/// Layer family identifier - dielectric layers (Used only in Padstacks).
		/// </summary>
		public const int DIELECTRIC_LAYER_FAMILY = 0x2;
		/// <summary>
		/// Layer family identifier  - mechanical layers.
		/// </summary>
		public const int MECHANICAL_LAYER_FAMILY = 0x4;
		/// <summary>
		/// Standard layer flags that define eV7_TopLayer, eV7_TopOverlay, eV7_Mechanical1, etc.
		/// </summary>
		public const int STANDARD_LAYER_FLAGS = 0x0;
		/// <summary>
		/// Extended layer Hi-Byte flags (additional Bits of LayerFlags Word) for any Mid Layer or InternalPlane.
		/// </summary>
		public const int EXTENDED_LAYER_FLAGS = 0x1;
		/// <summary>
		/// These combined layer flags define eV7_TopLayer... eV7_6_MidLayer30 values.
		/// </summary>
		public const int SIGNAL_LAYER_FLAGS = 0x101;

		/// <summary>
		/// These combined layer flags define eV7_MidLayer31... eV7_MidLayer126 values.
		/// </summary>
		public const int MID_LAYER_FLAGS = SIGNAL_LAYER_FLAGS + ELECTRICAL_LAYER_FAMILY;
		/// <summary>
		/// These combined layer flags define eV7_InternalPlane1-16 values.
		/// </summary>
		public const int INTERNAL_PLANE_LAYER_FLAGS = 0x104;
		/// <summary>
		/// These combined layer flags define eV7_DielectricLayer... eV7_DielectricLayer126 values.
		/// </summary>
		public const int DIELECTRIC_LAYER_FLAGS = 0x201;
		/// <summary>
		/// These combined layer flags define eV7_Mechanical1 ... eV7_Mechanical16 values.
		/// </summary>
		public const int MECHANICAL_LAYER_FLAGS = STANDARD_LAYER_FLAGS + (MECHANICAL_LAYER_FAMILY << 8);
		/// <summary>
		/// Maximum Number of Signal Layers for Melnotro Designer 09.2
		/// </summary>
		public const int MAX_SIGNAL_LAYER_S09 = 32;
		/// <summary>
		/// Maximum Number of MiD Layers for Melnotro Designer 09.2
		/// </summary>
		public const int MAX_MID_LAYER_S09 = 30;
		/// <summary>
		/// Maximum Number of Internal Plane Layers for Melnotro Designer 09.2
		/// </summary>
		public const int MAX_INTERNAL_PLANE_LAYER_S09 = 16;
		/// <summary>
		/// Maximum Number of Mechanical Layers - Enabled that are unlimited in new version.
		/// </summary>
		public const int MAX_MECHANICAL_LAYER_LEGACY = 32;
		/// <summary>
		/// Max number of Mechanical Layers in new version of tool.
		/// </summary>
		public const int MAX_MECHANICAL_LAYER_UNLIM = 1024;

		#endregion //Layer Stuff

		#region DEPRECATED WHEN SWITCHING TO API NET
		#region DEPRECATED WHEN SWITCHING TO API NET Only_V6 Layers - to be removed

		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TV6_Layer eIgnoreLayer = TV6_Layer.eV6_NoLayer;    // for use with ePCB_EngineFindInListFrom

		/// <summary>
		/// Use IPCB_MechanicalLayerPair or IPCB_PartitionLayer instead
		/// </summary>
		public const TLayerConstant cMidLayers = TLayerConstant.cV7_MidLayers;

		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eNoLayer = TLayerPartition.eV7_NoLayer;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eTopLayer = TLayerPartition.eV7_TopLayer;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eBottomLayer = TLayerPartition.eV7_BottomLayer;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eTopOverlay = TLayerPartition.eV7_TopOverlay;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eBottomOverlay = TLayerPartition.eV7_BottomOverlay;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eTopPaste = TLayerPartition.eV7_TopPaste;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eBottomPaste = TLayerPartition.eV7_BottomPaste;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eTopSolder = TLayerPartition.eV7_TopSolder;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eBottomSolder = TLayerPartition.eV7_BottomSolder;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eDrillGuide = TLayerPartition.eV7_DrillGuide;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eKeepOutLayer = TLayerPartition.eV7_KeepOutLayer;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eDrillDrawing = TLayerPartition.eV7_DrillDrawing;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eMultiLayer = TLayerPartition.eV7_MultiLayer;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eConnectLayer = TLayerPartition.eV7_ConnectLayer;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eBackGroundLayer = TLayerPartition.eV7_BackGroundLayer;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eDRCErrorLayer = TLayerPartition.eV7_DRCErrorLayer;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eDRCDetailLayer = TLayerPartition.eV7_DRCDetailLayer;

		/// <summary>
		/// Previous name of eDRCDetailLayer. Please do not use anymore.
		/// </summary>
		public const TLayerPartition eViolationLayer = TLayerPartition.eV7_DRCDetailLayer;

		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eHighlightLayer = TLayerPartition.eV7_HighlightLayer;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eGridColor1 = TLayerPartition.eV7_GridColor1;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eGridColor10 = TLayerPartition.eV7_GridColor10;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition ePadHoleLayer = TLayerPartition.eV7_PadHoleLayer;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eViaHoleLayer = TLayerPartition.eV7_ViaHoleLayer;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eTopPadMasterPlot = TLayerPartition.eV7_TopPadMasterPlot;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerPartition eBottomPadMasterPlot = TLayerPartition.eV7_BottomPadMasterPlot;

		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer1 = TLayerConstant.cMidLayer1;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer2 = TLayerConstant.cMidLayer2;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer3 = TLayerConstant.cMidLayer3;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer4 = TLayerConstant.cMidLayer4;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer5 = TLayerConstant.cMidLayer5;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer6 = TLayerConstant.cMidLayer6;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer7 = TLayerConstant.cMidLayer7;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer8 = TLayerConstant.cMidLayer8;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer9 = TLayerConstant.cMidLayer9;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer10 = TLayerConstant.cMidLayer10;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer11 = TLayerConstant.cMidLayer11;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer12 = TLayerConstant.cMidLayer12;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer13 = TLayerConstant.cMidLayer13;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer14 = TLayerConstant.cMidLayer14;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer15 = TLayerConstant.cMidLayer15;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer16 = TLayerConstant.cMidLayer16;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer17 = TLayerConstant.cMidLayer17;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer18 = TLayerConstant.cMidLayer18;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer19 = TLayerConstant.cMidLayer19;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer20 = TLayerConstant.cMidLayer20;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer21 = TLayerConstant.cMidLayer21;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer22 = TLayerConstant.cMidLayer22;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer23 = TLayerConstant.cMidLayer23;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer24 = TLayerConstant.cMidLayer24;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer25 = TLayerConstant.cMidLayer25;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer26 = TLayerConstant.cMidLayer26;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer27 = TLayerConstant.cMidLayer27;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer28 = TLayerConstant.cMidLayer28;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer29 = TLayerConstant.cMidLayer29;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer30 = TLayerConstant.cMidLayer30;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical1 = TLayerConstant.cMechanical1;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical2 = TLayerConstant.cMechanical2;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical3 = TLayerConstant.cMechanical3;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical4 = TLayerConstant.cMechanical4;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical5 = TLayerConstant.cMechanical5;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical6 = TLayerConstant.cMechanical6;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical7 = TLayerConstant.cMechanical7;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical8 = TLayerConstant.cMechanical8;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical9 = TLayerConstant.cMechanical9;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical10 = TLayerConstant.cMechanical10;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical11 = TLayerConstant.cMechanical11;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical12 = TLayerConstant.cMechanical12;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical13 = TLayerConstant.cMechanical13;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical14 = TLayerConstant.cMechanical14;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical15 = TLayerConstant.cMechanical15;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical16 = TLayerConstant.cMechanical16;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane1 = TLayerConstant.cInternalPlane1;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane2 = TLayerConstant.cInternalPlane2;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane3 = TLayerConstant.cInternalPlane3;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane4 = TLayerConstant.cInternalPlane4;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane5 = TLayerConstant.cInternalPlane5;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane6 = TLayerConstant.cInternalPlane6;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane7 = TLayerConstant.cInternalPlane7;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane8 = TLayerConstant.cInternalPlane8;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane9 = TLayerConstant.cInternalPlane9;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane10 = TLayerConstant.cInternalPlane10;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane11 = TLayerConstant.cInternalPlane11;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane12 = TLayerConstant.cInternalPlane12;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane13 = TLayerConstant.cInternalPlane13;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane14 = TLayerConstant.cInternalPlane14;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane15 = TLayerConstant.cInternalPlane15;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane16 = TLayerConstant.cInternalPlane16;

		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eNullPlot = TLayerConstant.cNoLayer;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eTopLayerPlot = TLayerConstant.cTopLayer;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer1Plot = TLayerConstant.cMidLayer1;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer2Plot = TLayerConstant.cMidLayer2;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer3Plot = TLayerConstant.cMidLayer3;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer4Plot = TLayerConstant.cMidLayer4;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer5Plot = TLayerConstant.cMidLayer5;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer6Plot = TLayerConstant.cMidLayer6;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer7Plot = TLayerConstant.cMidLayer7;
		/// <summary>
		/// Don't use this. Obsolete	
		/// </summary>
		public const TLayerConstant eMidLayer8Plot = TLayerConstant.cMidLayer8;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer9Plot = TLayerConstant.cMidLayer9;
		/// <summary>
		/// Don't use this. Obsolete	
		/// </summary>
		public const TLayerConstant eMidLayer10Plot = TLayerConstant.cMidLayer10;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer11Plot = TLayerConstant.cMidLayer11;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer12Plot = TLayerConstant.cMidLayer12;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer13Plot = TLayerConstant.cMidLayer13;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer14Plot = TLayerConstant.cMidLayer14;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer15Plot = TLayerConstant.cMidLayer15;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer16Plot = TLayerConstant.cMidLayer16;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer17Plot = TLayerConstant.cMidLayer17;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer18Plot = TLayerConstant.cMidLayer18;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer19Plot = TLayerConstant.cMidLayer19;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer20Plot = TLayerConstant.cMidLayer20;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer21Plot = TLayerConstant.cMidLayer21;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer22Plot = TLayerConstant.cMidLayer22;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer23Plot = TLayerConstant.cMidLayer23;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer24Plot = TLayerConstant.cMidLayer24;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer25Plot = TLayerConstant.cMidLayer25;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer26Plot = TLayerConstant.cMidLayer26;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer27Plot = TLayerConstant.cMidLayer27;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer28Plot = TLayerConstant.cMidLayer28;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer29Plot = TLayerConstant.cMidLayer29;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMidLayer30Plot = TLayerConstant.cMidLayer30;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eBottomLayerPlot = TLayerConstant.cBottomLayer;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eTopOverlayPlot = TLayerConstant.cTopOverlay;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eBottomOverlayPlot = TLayerConstant.cBottomOverlay;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eTopPastePlot = TLayerConstant.cTopPaste;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eBottomPastePlot = TLayerConstant.cBottomPaste;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eTopSolderPlot = TLayerConstant.cTopSolder;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eBottomSolderPlot = TLayerConstant.cBottomSolder;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane1Plot = TLayerConstant.cInternalPlane1;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane2Plot = TLayerConstant.cInternalPlane2;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane3Plot = TLayerConstant.cInternalPlane3;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane4Plot = TLayerConstant.cInternalPlane4;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane5Plot = TLayerConstant.cInternalPlane5;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane6Plot = TLayerConstant.cInternalPlane6;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane7Plot = TLayerConstant.cInternalPlane7;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane8Plot = TLayerConstant.cInternalPlane8;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane9Plot = TLayerConstant.cInternalPlane9;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane10Plot = TLayerConstant.cInternalPlane10;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane11Plot = TLayerConstant.cInternalPlane11;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane12Plot = TLayerConstant.cInternalPlane12;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane13Plot = TLayerConstant.cInternalPlane13;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane14Plot = TLayerConstant.cInternalPlane14;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eInternalPlane15Plot = TLayerConstant.cInternalPlane15;
		/// <summary>
		/// Don't use this. Obsolete	
		/// </summary>
		public const TLayerConstant eInternalPlane16Plot = TLayerConstant.cInternalPlane16;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eDrillGuide_SpecialPlot = TLayerConstant.cDrillGuide;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eKeepOutLayerPlot = TLayerConstant.cKeepOutLayer;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical1Plot = TLayerConstant.cMechanical1;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical2Plot = TLayerConstant.cMechanical2;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical3Plot = TLayerConstant.cMechanical3;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical4Plot = TLayerConstant.cMechanical4;
		/// <summary>
		/// Don't use this. Obsolete	
		/// </summary>
		public const TLayerConstant eMechanical5Plot = TLayerConstant.cMechanical5;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical6Plot = TLayerConstant.cMechanical6;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical7Plot = TLayerConstant.cMechanical7;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical8Plot = TLayerConstant.cMechanical8;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical9Plot = TLayerConstant.cMechanical9;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical10Plot = TLayerConstant.cMechanical10;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical11Plot = TLayerConstant.cMechanical11;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical12Plot = TLayerConstant.cMechanical12;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical13Plot = TLayerConstant.cMechanical13;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical14Plot = TLayerConstant.cMechanical14;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical15Plot = TLayerConstant.cMechanical15;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eMechanical16Plot = TLayerConstant.cMechanical16;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eDrillDrawing_SpecialPlot = TLayerConstant.cDrillDrawing;

		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_NullPlot = TLayerConstant.cNoLayer;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_TopLayerPlot = TLayerConstant.cTopLayer;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer1Plot = TLayerConstant.cMidLayer1;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer2Plot = TLayerConstant.cMidLayer2;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer3Plot = TLayerConstant.cMidLayer3;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer4Plot = TLayerConstant.cMidLayer4;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer5Plot = TLayerConstant.cMidLayer5;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer6Plot = TLayerConstant.cMidLayer6;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer7Plot = TLayerConstant.cMidLayer7;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer8Plot = TLayerConstant.cMidLayer8;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer9Plot = TLayerConstant.cMidLayer9;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer10Plot = TLayerConstant.cMidLayer10;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer11Plot = TLayerConstant.cMidLayer11;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer12Plot = TLayerConstant.cMidLayer12;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer13Plot = TLayerConstant.cMidLayer13;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer14Plot = TLayerConstant.cMidLayer14;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer15Plot = TLayerConstant.cMidLayer15;
		/// <summary>
		/// Don't use this. Obsolete	
		/// </summary>
		public const TLayerConstant eV7_MidLayer16Plot = TLayerConstant.cMidLayer16;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer17Plot = TLayerConstant.cMidLayer17;
		/// <summary>
		/// Don't use this. Obsolete	
		/// </summary>
		public const TLayerConstant eV7_MidLayer18Plot = TLayerConstant.cMidLayer18;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer19Plot = TLayerConstant.cMidLayer19;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer20Plot = TLayerConstant.cMidLayer20;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer21Plot = TLayerConstant.cMidLayer21;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer22Plot = TLayerConstant.cMidLayer22;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer23Plot = TLayerConstant.cMidLayer23;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer24Plot = TLayerConstant.cMidLayer24;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer25Plot = TLayerConstant.cMidLayer25;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer26Plot = TLayerConstant.cMidLayer26;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer27Plot = TLayerConstant.cMidLayer27;
		/// <summary>
		/// Don't use this. Obsolete	
		/// </summary>
		public const TLayerConstant eV7_MidLayer28Plot = TLayerConstant.cMidLayer28;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer29Plot = TLayerConstant.cMidLayer29;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_MidLayer30Plot = TLayerConstant.cMidLayer30;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_BottomLayerPlot = TLayerConstant.cBottomLayer;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_TopOverlayPlot = TLayerConstant.cTopOverlay;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_BottomOverlayPlot = TLayerConstant.cBottomOverlay;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_TopPastePlot = TLayerConstant.cTopPaste;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_BottomPastePlot = TLayerConstant.cBottomPaste;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_TopSolderPlot = TLayerConstant.cTopSolder;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_BottomSolderPlot = TLayerConstant.cBottomSolder;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_InternalPlane1Plot = TLayerConstant.cInternalPlane1;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_InternalPlane2Plot = TLayerConstant.cInternalPlane2;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_InternalPlane3Plot = TLayerConstant.cInternalPlane3;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_InternalPlane4Plot = TLayerConstant.cInternalPlane4;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_InternalPlane5Plot = TLayerConstant.cInternalPlane5;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_InternalPlane6Plot = TLayerConstant.cInternalPlane6;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_InternalPlane7Plot = TLayerConstant.cInternalPlane7;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_InternalPlane8Plot = TLayerConstant.cInternalPlane8;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_InternalPlane9Plot = TLayerConstant.cInternalPlane9;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_InternalPlane10Plot = TLayerConstant.cInternalPlane10;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_InternalPlane11Plot = TLayerConstant.cInternalPlane11;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_InternalPlane12Plot = TLayerConstant.cInternalPlane12;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_InternalPlane13Plot = TLayerConstant.cInternalPlane13;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_InternalPlane14Plot = TLayerConstant.cInternalPlane14;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_InternalPlane15Plot = TLayerConstant.cInternalPlane15;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_InternalPlane16Plot = TLayerConstant.cInternalPlane16;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_DrillGuide_SpecialPlot = TLayerConstant.cDrillGuide;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_KeepOutLayerPlot = TLayerConstant.cKeepOutLayer;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_Mechanical1Plot = TLayerConstant.cMechanical1;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_Mechanical2Plot = TLayerConstant.cMechanical2;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_Mechanical3Plot = TLayerConstant.cMechanical3;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_Mechanical4Plot = TLayerConstant.cMechanical4;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_Mechanical5Plot = TLayerConstant.cMechanical5;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_Mechanical6Plot = TLayerConstant.cMechanical6;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_Mechanical7Plot = TLayerConstant.cMechanical7;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_Mechanical8Plot = TLayerConstant.cMechanical8;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_Mechanical9Plot = TLayerConstant.cMechanical9;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_Mechanical10Plot = TLayerConstant.cMechanical10;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_Mechanical11Plot = TLayerConstant.cMechanical11;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_Mechanical12Plot = TLayerConstant.cMechanical12;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_Mechanical13Plot = TLayerConstant.cMechanical13;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_Mechanical14Plot = TLayerConstant.cMechanical14;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_Mechanical15Plot = TLayerConstant.cMechanical15;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_Mechanical16Plot = TLayerConstant.cMechanical16;
		/// <summary>
		/// Don't use this. Obsolete
		/// </summary>
		public const TLayerConstant eV7_DrillDrawing_SpecialPlot = TLayerConstant.cDrillDrawing;

		//System message types for inter-process communication:
		//Let's use constant strings instead of enums to be compatible with V6
		/// <summary>
		/// System name.
		/// </summary>
		public const string cServerName_PCB = "PCB";
		/// <summary>
		/// System name.
		/// </summary>
		public const string cSpecctraIF_ServerName = "SpecctraIF";
		#endregion DEPRECATED WHEN SWITCHING TO API NET WHEN SWITCHING TO API NET Only_V6 Layers - to be removed
		#endregion //DEPRECATED WHEN SWITCHING TO API NET
		#region 3D Model Strings

		/// <summary>
		/// String prefix indicating an unique model property exported by borrowing expected model
		/// properties used in schematic models, in order to create a component model in PCB from
		/// within schematic. They start with prefix string 'Model.'
		/// </summary>
		public const string cPrefix_Model = "Model.";

		/// <summary>
		/// Action
		/// </summary>
		public const string cParamName_Action = "Action";

		/// <summary>
		/// Checksum
		/// </summary>
		public const string cParamName_Checksum = "Checksum";

		/// <summary>
		/// Comment for a footprint as seen in the Libraray
		/// </summary>
		public const string cParamName_ComponentComment = "Component.Comment";

		/// <summary>
		/// Description for a footprint as seen in the Libraray
		/// </summary>
		public const string cParamName_ComponentDescription = "Component.Description";

		/// <summary>
		/// GUID for the footprint item on the Data Blade
		/// </summary>
		public const string cParamName_ComponentItemGUID = "Component.ItemGUID";

		/// <summary>
		/// Kind for the footprint as seen in the Libraray
		/// </summary>
		public const string cParamName_ComponentKind = "Component.Kind";

		/// <summary>
		/// Library for the footprint footprint item on the Data Blade
		/// </summary>
		public const string cParamName_ComponentLibrary = "Component.Library";

		/// <summary>
		/// Library Item ID for the footprint as seen in the Libraray
		/// </summary>
		public const string cParamName_ComponentLibraryItemID = "Component.LibraryItemID";

		/// <summary>
		/// Placement for the footprint on the Schematic
		/// </summary>
		public const string cParamName_ComponentPlacement = "Component.Placement";

		/// <summary>
		/// Revision GUID for the footprint item on the Data Blade
		/// </summary>
		public const string cParamName_ComponentRevisionGUID = "Component.RevisionGUID";

		/// <summary>
		/// Snippet Unique ID for the footprint item on the Data Blade
		/// </summary>
		public const string cParamName_ComponentSnippetUniqueID = "Component.SnippetUniqueID";

		/// <summary>
		/// Vault GUID for the footprint on the Data Blade
		/// </summary>
		public const string cParamName_ComponentVaultGUID = "Component.VaultGUID";

		/// <summary>
		/// Filename
		/// </summary>
		public const string cParamName_FileName = "Filename";

		/// <summary>
		/// Footprint
		/// </summary>
		public const string cParamName_Footprint = "Footprint";

		/// <summary>
		/// VaultFootprint
		/// </summary>
		public const string cParamName_VaultFootprint = "VaultFootprint";

		/// <summary>
		/// Is Embedded
		/// </summary>
		public const string cParamName_IsEmbedded = "Embed";

		/// <summary>
		/// Model ID
		/// </summary>
		public const string cParamName_ModelID = "ModelID";

		/// <summary>
		/// Model Source
		/// </summary>
		public const string cParamName_ModelSource = "ModelSource";

		/// <summary>
		/// Model Type
		/// </summary>
		public const string cParamName_ModelType = "ModelType";

		/// <summary>
		/// Name
		/// </summary>
		public const string cParamName_Name = "Name";

		/// <summary>
		/// Rule Name
		/// </summary>
		public const string cParamName_RuleName = "RuleName";

		/// <summary>
		/// ShowDialog
		/// </summary>
		public const string cParamName_ShowDialog = "ShowDialog";

		/// <summary>
		/// No 3D Model
		/// </summary>
		public const string cParamValue_None = "None";

		/// <summary>
		/// Placement Method
		/// </summary>
		public const string cParamName_ViewMode = "ViewMode";

		/// <summary>
		/// Zoom X1
		/// </summary>
		public const string cParamName_ZoomX1 = "ZoomX1";

		/// <summary>
		/// Zoom Y1
		/// </summary>
		public const string cParamName_ZoomY1 = "ZoomY1";

		/// <summary>
		/// Zoom X2
		/// </summary>
		public const string cParamName_ZoomX2 = "ZoomX2";

		/// <summary>
		/// Zoom Y2
		/// </summary>
		public const string cParamName_ZoomY2 = "ZoomY2";

		/// <summary>
		/// Zoom Look At X
		/// </summary>
		public const string cParamName_ZoomLookAtX = "ZoomLookAtX";

		/// <summary>
		/// Zoom Look At Y
		/// </summary>
		public const string cParamName_ZoomLookAtY = "ZoomLookAtY";

		/// <summary>
		/// Zoom Look At Z
		/// </summary>
		public const string cParamName_ZoomLookAtZ = "ZoomLookAtZ";

		/// <summary>
		/// Zoom Quaternion X
		/// </summary>
		public const string cParamName_ZoomQuaternionX = "ZoomQuaternionX";

		/// <summary>
		/// Zoom Quaternion Y
		/// </summary>
		public const string cParamName_ZoomQuaternionY = "ZoomQuaternionY";

		/// <summary>
		/// Zoom Quaternion Z
		/// </summary>
		public const string cParamName_ZoomQuaternionZ = "ZoomQuaternionZ";

		/// <summary>
		/// Zoom Quaternion W
		/// </summary>
		public const string cParamName_ZoomQuaternionW = "ZoomQuaternionW";

		/// <summary>
		/// Zoom Level
		/// </summary>
		public const string cParamName_ZoomLevel = "ZoomLevel";

		/// <summary>
		/// Indicates that a 3D model is to utilized ont the drawing area in 2D mode
		/// </summary>
		public const int cPlacementMethod_Single = 0x8000;

		/// <summary>
		/// Indicates that a 3D model is to move with the mouse on the drawing area in 2D or 3D mode
		/// </summary>
		public const int cPlacementMethod_DragNDrop = 0x4000;

		/// <summary>
		/// Indicates that a 3D model is to utilized ont the drawing area in 2D mode, ant the model
		/// is to remain active until cancelled
		/// </summary>
		public const int cPlacementMethod_SingleRepeatable = 0x2000;

		/// <summary>
		/// It is set for all the binary imported PCB objects
		/// </summary>
		public const string cAttributeName_IsImported = "IsImported";

		#endregion 3D Model Strings
		/// <summary>
		/// This layer is used to allow Library designers
		/// to place guides or notes on a component used in a PCB design.
		/// </summary>
		public const int DefaultRouteGuideMechanicalLayer = 0x7FFF;
		/// <summary>
		/// Default Route Guide layer name.
		/// </summary>
		public const string DefaultRouteGuideLayerName = "Route Guide";
		/// <summary>
		/// Default Route Guide layer short name.
		/// </summary>
		public const string RouteGuideShortName = "RG";
		/// <summary>
		/// Default Route Guide layer medium name.
		/// </summary>
		public const string RouteGuideMediumName = "Guide";
		/// <summary>
		/// The Electrical Layer Stack Number property is only relevant to electrical objects.
		/// -1 is returned for all other objects and if the electrical layer object is not on a layer.
		/// </summary>
		public const int cElectricalLayerNumber_Undefined = -1;
		/// <summary>
		/// Electrical layer objects stacked on the first layer have an electrical stack number of 1.
		/// All other electrical layers have a stack number relative to the first.
		/// For example, the third layer in stack would have an electrical layer stack number of 3.
		/// </summary>
		public const int cElectricalLayerNumber_Min = 1;

		/// <summary>
		/// A Pico unit is 1x10^-12.
		/// </summary>
		public const double cPicoSecond_Factor = 0.000000000001;
		/// <summary>
		/// Default value for propagation delay.
		/// </summary>
		public const int cPropagationDelayDefault = 0;
		/// <summary>
		/// Default value for new type tenting.
		/// </summary>
		public const bool cNewTypeTentingDefault = false;
		/// <summary>
		/// Default board region color 0x60CC8E (6343822).
		/// </summary>
		public const int cDefaultBoardRegionColor = 6343822;
		/// <summary>
		/// Custom shape approximation.
		/// </summary>
		public const int cCustomShapeApproximation = 1000;
		/// <summary>
		/// BaseVersion_PCB_V6 = 5.00;
		/// </summary>
		public const double kFileBaseVersion_PCB_V6 = 5.00;
		/// <summary>
		/// CurrentVersion = 	  5.01;
		/// </summary>
		public const double kFileCurrentVersion_PCB_V6 = 5.01;
		/// <summary>
		/// Constant for Connectivity Key Value.
		/// </summary>
		public const int cUnassigned_Value = -1;

		/// <summary>
		/// Default objects to use in classification method.
		/// </summary>
		public static readonly TClassificationField[] cDefaultUseFields = new TClassificationField[]
		{
			TClassificationField.cfToolSize,
			TClassificationField.cfLength,
			TClassificationField.cfHoleType,
			TClassificationField.cfPlated,
			TClassificationField.cfHoleCombinedTolerance,
			TClassificationField.cfDrillType,
			TClassificationField.cfViaStructureType
		};

		/// <summary>
		/// All possible objects.
		/// </summary>
		public static readonly TObjectId[] AllPrimitives = new[]
		{
			TObjectId.eArcObject,
			TObjectId.eViaObject,
			TObjectId.eTrackObject,
			TObjectId.eTextObject,
			TObjectId.eFillObject,
			TObjectId.ePadObject,
			TObjectId.eComponentObject,
			TObjectId.eNetObject,
			TObjectId.ePolyObject,
			TObjectId.eDimensionObject,
			TObjectId.eCoordinateObject,
			TObjectId.eEmbeddedObject,
			TObjectId.eEmbeddedBoardObject,
			TObjectId.eFromToObject,
			TObjectId.eDifferentialPairObject,
			TObjectId.eConnectionObject,
			TObjectId.eRegionObject,
			TObjectId.eComponentBodyObject,
			TObjectId.eSplitPlaneObject,
		};

		/// <summary>
		/// Wide objects that can contain strings (to be processed differently when loading.
		/// </summary>
		public static readonly TObjectId[] WideStringObjects =
			new TObjectId[] { TObjectId.eTextObject, TObjectId.eDimensionObject, TObjectId.eCoordinateObject, TObjectId.eComponentObject };

		/// <summary>
		/// Universal id strings of Design Rule types.
		/// </summary>
		public static readonly IReadOnlyDictionary<TRuleKind, string> cRuleIdStrings =
			new ReadOnlyDictionary<TRuleKind, string>(new Dictionary<TRuleKind, string>
			{
				{ RT_PCB.TRuleKind.eRule_Clearance, "Clearance" },
				{ RT_PCB.TRuleKind.eRule_ParallelSegment, "ParallelSegment" },
				{ RT_PCB.TRuleKind.eRule_MaxMinWidth, "Width" },
				{ RT_PCB.TRuleKind.eRule_MaxMinLength, "Length" },
				{ RT_PCB.TRuleKind.eRule_MatchedLengths, "MatchedLengths" },
				{ RT_PCB.TRuleKind.eRule_DaisyChainStubLength, "StubLength" },
				{ RT_PCB.TRuleKind.eRule_PowerPlaneConnectStyle, "PlaneConnect" },
				{ RT_PCB.TRuleKind.eRule_RoutingTopology, "RoutingTopology" },
				{ RT_PCB.TRuleKind.eRule_RoutingPriority, "RoutingPriority" },
				{ RT_PCB.TRuleKind.eRule_RoutingLayers, "RoutingLayers" },
				{ RT_PCB.TRuleKind.eRule_RoutingCornerStyle, "RoutingCorners" },
				{ RT_PCB.TRuleKind.eRule_RoutingViaStyle, "RoutingVias" },
				{ RT_PCB.TRuleKind.eRule_PowerPlaneClearance, "PlaneClearance" },
				{ RT_PCB.TRuleKind.eRule_SolderMaskExpansion, "SolderMaskExpansion" },
				{ RT_PCB.TRuleKind.eRule_PasteMaskExpansion, "PasteMaskExpansion" },
				{ RT_PCB.TRuleKind.eRule_ShortCircuit, "ShortCircuit" },
				{ RT_PCB.TRuleKind.eRule_BrokenNets, "UnRoutedNet" },
				{ RT_PCB.TRuleKind.eRule_ViasUnderSMD, "ViasUnderSMD" },
				{ RT_PCB.TRuleKind.eRule_MaximumViaCount, "MaximumViaCount" },
				{ RT_PCB.TRuleKind.eRule_MinimumAnnularRing, "MinimumAnnularRing" },
				{ RT_PCB.TRuleKind.eRule_PolygonConnectStyle, "PolygonConnect" },
				{ RT_PCB.TRuleKind.eRule_AcuteAngle, "AcuteAngle" },
				{ RT_PCB.TRuleKind.eRule_ConfinementConstraint, "RoomDefinition" },
				{ RT_PCB.TRuleKind.eRule_SMDToCorner, "SMDToCorner" },
				{ RT_PCB.TRuleKind.eRule_ComponentClearance, "ComponentClearance" },
				{ RT_PCB.TRuleKind.eRule_ComponentRotations, "ComponentOrientations" },
				{ RT_PCB.TRuleKind.eRule_PermittedLayers, "PermittedLayers" },
				{ RT_PCB.TRuleKind.eRule_NetsToIgnore, "NetsToIgnore" },
				{ RT_PCB.TRuleKind.eRule_SignalStimulus, "SignalStimulus" },
				{ RT_PCB.TRuleKind.eRule_Overshoot_FallingEdge, "OvershootFalling" },
				{ RT_PCB.TRuleKind.eRule_Overshoot_RisingEdge, "OvershootRising" },
				{ RT_PCB.TRuleKind.eRule_Undershoot_FallingEdge, "UndershootFalling" },
				{ RT_PCB.TRuleKind.eRule_Undershoot_RisingEdge, "UndershootRising" },
				{ RT_PCB.TRuleKind.eRule_MaxMinImpedance, "MaxMinImpedance" },
				{ RT_PCB.TRuleKind.eRule_SignalTopValue, "SignalTopValue" },
				{ RT_PCB.TRuleKind.eRule_SignalBaseValue, "SignalBaseValue" },
				{ RT_PCB.TRuleKind.eRule_FlightTime_RisingEdge, "FlightTimeRising" },
				{ RT_PCB.TRuleKind.eRule_FlightTime_FallingEdge, "FlightTimeFalling" },
				{ RT_PCB.TRuleKind.eRule_LayerStack, "LayerStack" },
				{ RT_PCB.TRuleKind.eRule_MaxSlope_RisingEdge, "SlopeRising" },
				{ RT_PCB.TRuleKind.eRule_MaxSlope_FallingEdge, "SlopeFalling" },
				{ RT_PCB.TRuleKind.eRule_SupplyNets, "SupplyNets" },
				{ RT_PCB.TRuleKind.eRule_MaxMinHoleSize, "HoleSize" },
				{ RT_PCB.TRuleKind.eRule_TestPointStyle, "FabricationTestpoint" },
				{ RT_PCB.TRuleKind.eRule_TestPointUsage, "FabricationTestPointUsage" },
				{ RT_PCB.TRuleKind.eRule_UnconnectedPin, "UnConnectedPin" },
				{ RT_PCB.TRuleKind.eRule_SMDToPlane, "SMDToPlane" },
				{ RT_PCB.TRuleKind.eRule_SMDNeckDown, "SMDNeckDown" },
				{ RT_PCB.TRuleKind.eRule_LayerPair, "LayerPairs" },
				{ RT_PCB.TRuleKind.eRule_FanoutControl, "FanoutControl" },
				{ RT_PCB.TRuleKind.eRule_MaxMinHeight, "Height" },
				{ RT_PCB.TRuleKind.eRule_DifferentialPairsRouting, "DiffPairsRouting" },
				{ RT_PCB.TRuleKind.eRule_HoleToHoleClearance, "HoleToHoleClearance" },
				{ RT_PCB.TRuleKind.eRule_MinimumSolderMaskSliver, "MinimumSolderMaskSliver" },
				{ RT_PCB.TRuleKind.eRule_SilkToSolderMaskClearance, "SilkToSolderMaskClearance" },
				{ RT_PCB.TRuleKind.eRule_SilkToSilkClearance, "SilkToSilkClearance" },
				{ RT_PCB.TRuleKind.eRule_NetAntennae, "NetAntennae" },
				{ RT_PCB.TRuleKind.eRule_AssyTestPointStyle, "AssemblyTestpoint" },
				{ RT_PCB.TRuleKind.eRule_AssyTestPointUsage, "AssemblyTestPointUsage" },
				{ RT_PCB.TRuleKind.eRule_SilkToBoardRegion, "SilkToBoardRegionClearance" },
				{ RT_PCB.TRuleKind.eRule_SMDPADEntry, "SMDEntry" },
				{ RT_PCB.TRuleKind.eRule_None, "None" },
				{ RT_PCB.TRuleKind.eRule_ModifiedPolygon, "UnpouredPolygon" },
				{ RT_PCB.TRuleKind.eRule_BoardOutlineClearance, "BoardOutlineClearance" },
				{ RT_PCB.TRuleKind.eRule_BackDrilling, "BackDrilling" },
				{ RT_PCB.TRuleKind.eRule_Creepage, "Creepage" },
				{ RT_PCB.TRuleKind.eRule_ReturnPath, "ReturnPath" },
				{ RT_PCB.TRuleKind.eRule_RoutingNeckDown, "RoutingNeckDown" },
				{ RT_PCB.TRuleKind.eRule_Wirebonding, "WireBonding" },
				{ RT_PCB.TRuleKind.eRule_ZAxisClearance, "ZAxisClearance" },
			});

		/// <summary>
		/// API mainstream design rules names.
		/// </summary>
		public static readonly IReadOnlyDictionary<TRuleKind, string> cRuleStrings =
			new ReadOnlyDictionary<TRuleKind, string>(new Dictionary<TRuleKind, string>
			{
				{ RT_PCB.TRuleKind.eRule_Clearance, "Clearance Constraint" },
				{ RT_PCB.TRuleKind.eRule_ParallelSegment, "Parallel Segment Constraint" },
				{ RT_PCB.TRuleKind.eRule_MaxMinWidth, "Width Constraint" },
				{ RT_PCB.TRuleKind.eRule_MaxMinLength, "Length Constraint" },
				{ RT_PCB.TRuleKind.eRule_MatchedLengths, "Matched Net Lengths" },
				{ RT_PCB.TRuleKind.eRule_DaisyChainStubLength, "Daisy Chain Stub Length" },
				{ RT_PCB.TRuleKind.eRule_PowerPlaneConnectStyle, "Power Plane Connect Style" },
				{ RT_PCB.TRuleKind.eRule_RoutingTopology, "Routing Topology" },
				{ RT_PCB.TRuleKind.eRule_RoutingPriority, "Routing Priority" },
				{ RT_PCB.TRuleKind.eRule_RoutingLayers, "Routing Layers" },
				{ RT_PCB.TRuleKind.eRule_RoutingCornerStyle, "Routing Corners" },
				{ RT_PCB.TRuleKind.eRule_RoutingViaStyle, "Routing Via Style" },
				{ RT_PCB.TRuleKind.eRule_PowerPlaneClearance, "Power Plane Clearance" },
				{ RT_PCB.TRuleKind.eRule_SolderMaskExpansion, "Solder Mask Expansion" },
				{ RT_PCB.TRuleKind.eRule_PasteMaskExpansion, "Paste Mask Expansion" },
				{ RT_PCB.TRuleKind.eRule_ShortCircuit, "Short-Circuit Constraint" },
				{ RT_PCB.TRuleKind.eRule_BrokenNets, "Un-Routed Net Constraint" },
				{ RT_PCB.TRuleKind.eRule_ViasUnderSMD, "Vias Under SMD Constraint" },
				{ RT_PCB.TRuleKind.eRule_MaximumViaCount, "Maximum Via Count Constraint" },
				{ RT_PCB.TRuleKind.eRule_MinimumAnnularRing, "Minimum Annular Ring" },
				{ RT_PCB.TRuleKind.eRule_PolygonConnectStyle, "Polygon Connect Style" },
				{ RT_PCB.TRuleKind.eRule_AcuteAngle, "Acute Angle Constraint" },
				{ RT_PCB.TRuleKind.eRule_ConfinementConstraint, "Room Definition" },
				{ RT_PCB.TRuleKind.eRule_SMDToCorner, "SMD To Corner Constraint" },
				{ RT_PCB.TRuleKind.eRule_ComponentClearance, "Component Clearance Constraint" },
				{ RT_PCB.TRuleKind.eRule_ComponentRotations, "Component Orientations Rule" },
				{ RT_PCB.TRuleKind.eRule_PermittedLayers, "Permitted Layers Rule" },
				{ RT_PCB.TRuleKind.eRule_NetsToIgnore, "Nets to Ignore" },
				{ RT_PCB.TRuleKind.eRule_SignalStimulus, "Signal Stimulus" },
				{ RT_PCB.TRuleKind.eRule_Overshoot_FallingEdge, "Overshoot - Falling Edge" },
				{ RT_PCB.TRuleKind.eRule_Overshoot_RisingEdge, "Overshoot - Rising Edge" },
				{ RT_PCB.TRuleKind.eRule_Undershoot_FallingEdge, "Undershoot - Falling Edge" },
				{ RT_PCB.TRuleKind.eRule_Undershoot_RisingEdge, "Undershoot - Rising Edge" },
				{ RT_PCB.TRuleKind.eRule_MaxMinImpedance, "Impedance Constraint" },
				{ RT_PCB.TRuleKind.eRule_SignalTopValue, "Signal Top Value" },
				{ RT_PCB.TRuleKind.eRule_SignalBaseValue, "Signal Base Value" },
				{ RT_PCB.TRuleKind.eRule_FlightTime_RisingEdge, "Flight Time - Rising Edge" },
				{ RT_PCB.TRuleKind.eRule_FlightTime_FallingEdge, "Flight Time - Falling Edge" },
				{ RT_PCB.TRuleKind.eRule_LayerStack, "Layer Stack" },
				{ RT_PCB.TRuleKind.eRule_MaxSlope_RisingEdge, "Slope - Rising Edge" },
				{ RT_PCB.TRuleKind.eRule_MaxSlope_FallingEdge, "Slope - Falling Edge" },
				{ RT_PCB.TRuleKind.eRule_SupplyNets, "Supply Nets" },
				{ RT_PCB.TRuleKind.eRule_MaxMinHoleSize, "Hole Size Constraint" },
				{ RT_PCB.TRuleKind.eRule_TestPointStyle, "Fabrication Testpoint Style" },
				{ RT_PCB.TRuleKind.eRule_TestPointUsage, "Fabrication Testpoint Usage" },
				{ RT_PCB.TRuleKind.eRule_UnconnectedPin, "Un-Connected Pin Constraint" },
				{ RT_PCB.TRuleKind.eRule_SMDToPlane, "SMD To Plane Constraint" },
				{ RT_PCB.TRuleKind.eRule_SMDNeckDown, "SMD Neck-Down Constraint" },
				{ RT_PCB.TRuleKind.eRule_LayerPair, "Layer Pairs" },
				{ RT_PCB.TRuleKind.eRule_FanoutControl, "Fanout Control" },
				{ RT_PCB.TRuleKind.eRule_MaxMinHeight, "Height Constraint" },
				{ RT_PCB.TRuleKind.eRule_DifferentialPairsRouting, "Differential Pairs Routing" },
				{ RT_PCB.TRuleKind.eRule_HoleToHoleClearance, "Hole To Hole Clearance Constraint" },
				{ RT_PCB.TRuleKind.eRule_MinimumSolderMaskSliver, "Minimum Solder Mask Sliver Constraint" },
				{ RT_PCB.TRuleKind.eRule_SilkToSolderMaskClearance, "Silk To Solder Mask Clearance Constraint" },
				{ RT_PCB.TRuleKind.eRule_SilkToSilkClearance, "Silk To Silk Clearance Constraint" },
				{ RT_PCB.TRuleKind.eRule_NetAntennae, "Net Antennae" },
				{ RT_PCB.TRuleKind.eRule_AssyTestPointStyle, "Assembly Testpoint Style" },
				{ RT_PCB.TRuleKind.eRule_AssyTestPointUsage, "Assembly Testpoint Usage" },
				{ RT_PCB.TRuleKind.eRule_SilkToBoardRegion, "Silk To Board Region Clearance" },
				{ RT_PCB.TRuleKind.eRule_SMDPADEntry, "SMD Entry Constraint" },
				{ RT_PCB.TRuleKind.eRule_None, "None" },
				{ RT_PCB.TRuleKind.eRule_ModifiedPolygon, "Modified Polygon" },
				{ RT_PCB.TRuleKind.eRule_BoardOutlineClearance, "Board Outline Clearance" },
				{ RT_PCB.TRuleKind.eRule_BackDrilling, "Max Via Stub Length (Back Drilling rule)" },
				{ RT_PCB.TRuleKind.eRule_Creepage, "Creepage Distance" },
				{ RT_PCB.TRuleKind.eRule_ReturnPath, "Return Path" },
				{ RT_PCB.TRuleKind.eRule_RoutingNeckDown, "Routing Neck-Down" },
				{ RT_PCB.TRuleKind.eRule_Wirebonding, "Wire Bonding" },
				{ RT_PCB.TRuleKind.eRule_ZAxisClearance, "Z-Axis Clearance" },
			});

		/// <summary>
		/// Human readable names for design rule categories in rule tree.
		/// </summary>
		public static readonly IReadOnlyDictionary<TRuleKind, string> cRuleTreeStrings =
			new ReadOnlyDictionary<TRuleKind, string>(new Dictionary<TRuleKind, string>
			{
				{ RT_PCB.TRuleKind.eRule_Clearance, "Clearance" },
				{ RT_PCB.TRuleKind.eRule_ParallelSegment, "Parallel Segment" },
				{ RT_PCB.TRuleKind.eRule_MaxMinWidth, "Width" },
				{ RT_PCB.TRuleKind.eRule_MaxMinLength, "Length" },
				{ RT_PCB.TRuleKind.eRule_MatchedLengths, "Matched Lengths" },
				{ RT_PCB.TRuleKind.eRule_DaisyChainStubLength, "Daisy Chain Stub Length" },
				{ RT_PCB.TRuleKind.eRule_PowerPlaneConnectStyle, "Power Plane Connect Style" },
				{ RT_PCB.TRuleKind.eRule_RoutingTopology, "Routing Topology" },
				{ RT_PCB.TRuleKind.eRule_RoutingPriority, "Routing Priority" },
				{ RT_PCB.TRuleKind.eRule_RoutingLayers, "Routing Layers" },
				{ RT_PCB.TRuleKind.eRule_RoutingCornerStyle, "Routing Corners" },
				{ RT_PCB.TRuleKind.eRule_RoutingViaStyle, "Routing Via Style" },
				{ RT_PCB.TRuleKind.eRule_PowerPlaneClearance, "Power Plane Clearance" },
				{ RT_PCB.TRuleKind.eRule_SolderMaskExpansion, "Solder Mask Expansion" },
				{ RT_PCB.TRuleKind.eRule_PasteMaskExpansion, "Paste Mask Expansion" },
				{ RT_PCB.TRuleKind.eRule_ShortCircuit, "Short-Circuit" },
				{ RT_PCB.TRuleKind.eRule_BrokenNets, "Un-Routed Net" },
				{ RT_PCB.TRuleKind.eRule_ViasUnderSMD, "Vias Under SMD" },
				{ RT_PCB.TRuleKind.eRule_MaximumViaCount, "Maximum Via Count" },
				{ RT_PCB.TRuleKind.eRule_MinimumAnnularRing, "Minimum Annular Ring" },
				{ RT_PCB.TRuleKind.eRule_PolygonConnectStyle, "Polygon Connect Style" },
				{ RT_PCB.TRuleKind.eRule_AcuteAngle, "Acute Angle" },
				{ RT_PCB.TRuleKind.eRule_ConfinementConstraint, "Room Definition" },
				{ RT_PCB.TRuleKind.eRule_SMDToCorner, "SMD To Corner" },
				{ RT_PCB.TRuleKind.eRule_ComponentClearance, "Component Clearance" },
				{ RT_PCB.TRuleKind.eRule_ComponentRotations, "Component Orientations" },
				{ RT_PCB.TRuleKind.eRule_PermittedLayers, "Permitted Layers" },
				{ RT_PCB.TRuleKind.eRule_NetsToIgnore, "Nets to Ignore" },
				{ RT_PCB.TRuleKind.eRule_SignalStimulus, "Signal Stimulus" },
				{ RT_PCB.TRuleKind.eRule_Overshoot_FallingEdge, "Overshoot - Falling Edge" },
				{ RT_PCB.TRuleKind.eRule_Overshoot_RisingEdge, "Overshoot - Rising Edge" },
				{ RT_PCB.TRuleKind.eRule_Undershoot_FallingEdge, "Undershoot - Falling Edge" },
				{ RT_PCB.TRuleKind.eRule_Undershoot_RisingEdge, "Undershoot - Rising Edge" },
				{ RT_PCB.TRuleKind.eRule_MaxMinImpedance, "Impedance" },
				{ RT_PCB.TRuleKind.eRule_SignalTopValue, "Signal Top Value" },
				{ RT_PCB.TRuleKind.eRule_SignalBaseValue, "Signal Base Value" },
				{ RT_PCB.TRuleKind.eRule_FlightTime_RisingEdge, "Flight Time - Rising Edge" },
				{ RT_PCB.TRuleKind.eRule_FlightTime_FallingEdge, "Flight Time - Falling Edge" },
				{ RT_PCB.TRuleKind.eRule_LayerStack, "Layer Stack" },
				{ RT_PCB.TRuleKind.eRule_MaxSlope_RisingEdge, "Slope - Rising Edge" },
				{ RT_PCB.TRuleKind.eRule_MaxSlope_FallingEdge, "Slope - Falling Edge" },
				{ RT_PCB.TRuleKind.eRule_SupplyNets, "Supply Nets" },
				{ RT_PCB.TRuleKind.eRule_MaxMinHoleSize, "Hole Size" },
				{ RT_PCB.TRuleKind.eRule_TestPointStyle, "Fabrication Testpoint Style" },
				{ RT_PCB.TRuleKind.eRule_TestPointUsage, "Fabrication Testpoint Usage" },
				{ RT_PCB.TRuleKind.eRule_UnconnectedPin, "Un-Connected Pin" },
				{ RT_PCB.TRuleKind.eRule_SMDToPlane, "SMD To Plane" },
				{ RT_PCB.TRuleKind.eRule_SMDNeckDown, "SMD Neck-Down" },
				{ RT_PCB.TRuleKind.eRule_LayerPair, "Layer Pairs" },
				{ RT_PCB.TRuleKind.eRule_FanoutControl, "Fanout Control" },
				{ RT_PCB.TRuleKind.eRule_MaxMinHeight, "Height" },
				{ RT_PCB.TRuleKind.eRule_DifferentialPairsRouting, "Differential Pairs Routing" },
				{ RT_PCB.TRuleKind.eRule_HoleToHoleClearance, "Hole To Hole Clearance" },
				{ RT_PCB.TRuleKind.eRule_MinimumSolderMaskSliver, "Minimum Solder Mask Sliver" },
				{ RT_PCB.TRuleKind.eRule_SilkToSolderMaskClearance, "Silk To Solder Mask Clearance" },
				{ RT_PCB.TRuleKind.eRule_SilkToSilkClearance, "Silk To Silk Clearance" },
				{ RT_PCB.TRuleKind.eRule_NetAntennae, "Net Antennae" },
				{ RT_PCB.TRuleKind.eRule_AssyTestPointStyle, "Assembly Testpoint Style" },
				{ RT_PCB.TRuleKind.eRule_AssyTestPointUsage, "Assembly Testpoint Usage" },
				{ RT_PCB.TRuleKind.eRule_SilkToBoardRegion, "Silk To BoardRegion Clearance" },
				{ RT_PCB.TRuleKind.eRule_SMDPADEntry, "SMD Entry" },
				{ RT_PCB.TRuleKind.eRule_None, "None" },
				{ RT_PCB.TRuleKind.eRule_ModifiedPolygon, "Modified Polygon" },
				{ RT_PCB.TRuleKind.eRule_BoardOutlineClearance, "Board Outline Clearance" },
				{ RT_PCB.TRuleKind.eRule_BackDrilling, "Max Via Stub Length (Back Drilling)" },
				{ RT_PCB.TRuleKind.eRule_Creepage, "Creepage Distance" },
				{ RT_PCB.TRuleKind.eRule_ReturnPath, "Return Path" },
				{ RT_PCB.TRuleKind.eRule_RoutingNeckDown, "Routing Neck-Down" },
				{ RT_PCB.TRuleKind.eRule_Wirebonding, "Wire Bonding" },
				{ RT_PCB.TRuleKind.eRule_ZAxisClearance, "Z-Axis Clearance" },
			});

		/// <summary>
		/// Which top rules are relevant to physical nets.
		/// </summary>
		public static readonly TRuleKind[] cPhysicalRuleKinds =
		{
			TRuleKind.eRule_MaxMinWidth,
			TRuleKind.eRule_RoutingViaStyle,
			TRuleKind.eRule_PolygonConnectStyle,
			TRuleKind.eRule_DifferentialPairsRouting,
			TRuleKind.eRule_RoutingNeckDown
		};

		/// <summary>
		/// Which top rules are relevant to electrical nets.
		/// </summary>
		public static readonly TRuleKind[] cElectricalNetsRuleKinds =
		{
			TRuleKind.eRule_MaxMinLength,
			TRuleKind.eRule_DaisyChainStubLength,
			TRuleKind.eRule_RoutingTopology,
			TRuleKind.eRule_RoutingLayers,
			TRuleKind.eRule_MaximumViaCount,
			TRuleKind.eRule_MaxMinImpedance,
			TRuleKind.eRule_BackDrilling,
		};

		/// <summary>
		/// Which top rules are relevant to electrical Diff Pairs.
		/// May vary as needed.
		/// </summary>
		public static readonly TRuleKind[] cElectricalDiffPairsRuleKinds =
		{
			TRuleKind.eRule_MatchedLengths,
			TRuleKind.eRule_MaxMinImpedance,
			TRuleKind.eRule_DifferentialPairsRouting
		};

		/// <summary>
		/// Which top rules are relevant to electrical pin pairs.
		/// May vary as needed.
		/// </summary>
		public static readonly TRuleKind[] cElectricalPinPairsRuleKinds =
		{
			TRuleKind.eRule_MatchedLengths,
		};

		/// <summary>
		/// Which top rules are relevant to clearance items such as polygons.
		/// </summary>
		public static readonly TRuleKind[] cClearanceRuleKinds =
		{
			TRuleKind.eRule_Creepage,
			TRuleKind.eRule_ZAxisClearance
		};
		/// <summary>
		/// How many types of class member kind we allow to have any nested subclasses.
		/// </summary>
		public static readonly TClassMemberKind[] cClassClusterMemberKinds = { TClassMemberKind.eClassMemberKind_ObjectClass, TClassMemberKind.eClassMemberKind_xNetClass };
		/// <summary>
		/// Human readable component collision check modes.
		/// </summary>
		public static readonly IReadOnlyDictionary<TComponentCollisionCheckMode, string> cComponentCollisionCheckModeStings =
			new ReadOnlyDictionary<TComponentCollisionCheckMode, string>(new Dictionary<TComponentCollisionCheckMode, string>
			{
				{ TComponentCollisionCheckMode.eQuickCheck, "Quick Check Mode" },
				{ TComponentCollisionCheckMode.eMultiLayerCheck, "Multi-Layer Check Mode" },
				{ TComponentCollisionCheckMode.eFullCheck, "Full Check Mode" },
				{ TComponentCollisionCheckMode.eComponentBodyCheck, "Component Body Mode" },
			});

		/// <summary>
		/// Human readable text autoposition names.
		/// </summary>
		public static readonly IReadOnlyDictionary<TTextAutoposition, string> cTextAutopositionStrings =
			new ReadOnlyDictionary<TTextAutoposition, string>(new Dictionary<TTextAutoposition, string>
			{
				{ TTextAutoposition.eAutoPos_Manual, "Manual" },
				{ TTextAutoposition.eAutoPos_TopLeft, "Left-Above" },
				{ TTextAutoposition.eAutoPos_CenterLeft, "Left-Center" },
				{ TTextAutoposition.eAutoPos_BottomLeft, "Left-Below" },
				{ TTextAutoposition.eAutoPos_TopCenter, "Center-Above" },
				{ TTextAutoposition.eAutoPos_CenterCenter, "Center" },
				{ TTextAutoposition.eAutoPos_BottomCenter, "Center-Below" },
				{ TTextAutoposition.eAutoPos_TopRight, "Right-Above" },
				{ TTextAutoposition.eAutoPos_CenterRight, "Right-Center" },
				{ TTextAutoposition.eAutoPos_BottomRight, "Right-Below" },
			});

		/// <summary>
		/// Human readable board SIDE.
		/// </summary>
		public static readonly IReadOnlyDictionary<TBoardSide, string> cBoardSideStrings =
			new ReadOnlyDictionary<TBoardSide, string>(new Dictionary<TBoardSide, string>
			{
				{ TBoardSide.eBoardSide_Top, "Top Side" },
				{ TBoardSide.eBoardSide_Bottom, "Bottom Side" },
			});

		/// <summary>
		/// Human readable routing objects width mode.
		/// </summary>
		public static readonly IReadOnlyDictionary<TRoutingWidthMode, string> cRoutingWidthModeStrings =
			new ReadOnlyDictionary<TRoutingWidthMode, string>(new Dictionary<TRoutingWidthMode, string>
			{
				{ TRoutingWidthMode.eRoutingWidth_Default, "User Choice" },
				{ TRoutingWidthMode.eRoutingWidth_Min, "Rule Minimum" },
				{ TRoutingWidthMode.eRoutingWidth_Preferred, "Rule Preferred" },
				{ TRoutingWidthMode.eRoutingWidth_Max, "Rule Maximum" },
			});

		/// <summary>
		/// Human readable polygon name templates.
		/// </summary>
		public static readonly IReadOnlyDictionary<TPolygonNameTemplates, string> cPolygonNameTemplatesStrings =
			new ReadOnlyDictionary<TPolygonNameTemplates, string>(new Dictionary<TPolygonNameTemplates, string>
			{
				{ TPolygonNameTemplates.eTemplate_NetNameLXXPXXX, "NET NAME_LXX_PXXX" },
				{ TPolygonNameTemplates.eTemplate_LXXNetNamePXXX, "LXX_NET NAME_PXXX" },
				{ TPolygonNameTemplates.eTemplate_NetNameLayerNamePXXX, "NET NAME_LAYER NAME_PXXX" },
				{ TPolygonNameTemplates.eTemplate_LayerNameNetNamePXXX, "LAYER NAME_NET NAME_PXXX" },
			});

		/// <summary>
		/// Human readable diff pair gap mode.
		/// </summary>
		public static readonly IReadOnlyDictionary<TRoutingDiffPairGapMode, string> cRoutingDiffPairGapModeStrings =
			new ReadOnlyDictionary<TRoutingDiffPairGapMode, string>(new Dictionary<TRoutingDiffPairGapMode, string>
			{
				{ TRoutingDiffPairGapMode.eRoutingDiffPairGap_Min, "Rule Minimum" },
				{ TRoutingDiffPairGapMode.eRoutingDiffPairGap_Preferred, "Rule Preferred" },
				{ TRoutingDiffPairGapMode.eRoutingDiffPairGap_Max, "Rule Maximum" },
			});

		/// <summary>
		/// Human readable polygon pour over strings.
		/// </summary>
		public static readonly IReadOnlyDictionary<TPolygonPourOver, string> cPolygonPourOverStrings =
			new ReadOnlyDictionary<TPolygonPourOver, string>(new Dictionary<TPolygonPourOver, string>
			{
				{ TPolygonPourOver.ePolygonPourOver_None, "Don''t Pour Over Same Net Objects" },
				{ TPolygonPourOver.ePolygonPourOver_SameNet, "Pour Over All Same Net Objects" },
				{ TPolygonPourOver.ePolygonPourOver_SameNetPolygons, "Pour Over Same Net Polygons Only" },
			});

		/// <summary>
		/// Human readable hole types for fabrication output.
		/// </summary>
		public static readonly IReadOnlyDictionary<TExtendedHoleType, string> cHoleTypeStrings =
			new ReadOnlyDictionary<TExtendedHoleType, string>(new Dictionary<TExtendedHoleType, string>
			{
				{ TExtendedHoleType.eRoundHole, "Round" },
				{ TExtendedHoleType.eSquareHole, "Square" },
				{ TExtendedHoleType.eSlotHole, "Slot" },
			});

		/// <summary>
		/// Human readable drill types for fabrication output.
		/// </summary>
		public static readonly IReadOnlyDictionary<TExtendedDrillType, string> cDrillTypeStrings =
			new ReadOnlyDictionary<TExtendedDrillType, string>(new Dictionary<TExtendedDrillType, string>
			{
				{ TExtendedDrillType.eDrilledHole, "Drilled" },
				{ TExtendedDrillType.ePunchedHole, "Punched" },
				{ TExtendedDrillType.eLaserDrilledHole, "Laser Drilled" },
				{ TExtendedDrillType.ePlasmaDrilledHole, "Plasma Drilled" },
			});

		/// <summary>
		/// Human readable names for all necessary 3D Model types.
		/// </summary>
		public static readonly IReadOnlyDictionary<T3DModelType, string> c3DModelTypeStrings =
			new ReadOnlyDictionary<T3DModelType, string>(new Dictionary<T3DModelType, string>
			{
				{ T3DModelType.e3DModelType_Extruded, "Extruded" },
				{ T3DModelType.e3DModelType_Generic, "Generic Model" },
				{ T3DModelType.e3DModelType_Cylinder, "Cylinder" },
				{ T3DModelType.e3DModelType_Sphere, "Sphere" },
			});

		/// <summary>
		/// Human readable names for 3D Model display modes.
		/// </summary>
		public static readonly IReadOnlyDictionary<TModelDisplayMode, string> c3DModelDisplayModeStrings =
			new ReadOnlyDictionary<TModelDisplayMode, string>(new Dictionary<TModelDisplayMode, string>
			{
				{ TModelDisplayMode.dmSolid, "Solid" },
				{ TModelDisplayMode.dmTransparent, "Transparent" },
				{ TModelDisplayMode.dmWireframe, "Wireframe" },
				{ TModelDisplayMode.dmHide, "Hidden" },
				{ TModelDisplayMode.dmNotAssigned, "Not Assigned" },
			});

		/// <summary>
		/// Names for object clearance ids.
		/// </summary>
		public static readonly IReadOnlyDictionary<TObjectClearanceId, string> cObjectClearanceIdStrings =
			new ReadOnlyDictionary<TObjectClearanceId, string>(new Dictionary<TObjectClearanceId, string>
			{
				{ TObjectClearanceId.eObjectClearanceID_Arc, "ClearanceObj_Arc" },
				{ TObjectClearanceId.eObjectClearanceID_Track, "ClearanceObj_Track" },
				{ TObjectClearanceId.eObjectClearanceID_SMDPad, "ClearanceObj_SMDPad" },
				{ TObjectClearanceId.eObjectClearanceID_THPad, "ClearanceObj_THPad" },
				{ TObjectClearanceId.eObjectClearanceID_Via, "ClearanceObj_Via" },
				{ TObjectClearanceId.eObjectClearanceID_Fill, "ClearanceObj_Fill" },
				{ TObjectClearanceId.eObjectClearanceID_Poly, "ClearanceObj_Poly" },
				{ TObjectClearanceId.eObjectClearanceID_Region, "ClearanceObj_Region" },
				{ TObjectClearanceId.eObjectClearanceID_Text, "ClearanceObj_Text" },
				{ TObjectClearanceId.eObjectClearanceID_Hole, "ClearanceObj_Hole" },
				{ TObjectClearanceId.eObjectClearanceID_OutlineEdge, "ClearanceObj_OutlineEdge" },
				{ TObjectClearanceId.eObjectClearanceID_CavityEdge, "ClearanceObj_CavityEdge" },
				{ TObjectClearanceId.eObjectClearanceID_CutoutEdge, "ClearanceObj_CutoutEdge" },
				{ TObjectClearanceId.eObjectClearanceID_SplitBarrier, "ClearanceObj_SplitBarrior" },
				{ TObjectClearanceId.eObjectClearanceID_SplitContinuation, "ClearanceObj_SplitContinuation" },
			});

		/// <summary>
		/// Names for clearance constraint modes.
		/// </summary>
		public static readonly IReadOnlyDictionary<TClearanceConstraintMode, string> cClearanceConstraintModeIdStrings =
			new ReadOnlyDictionary<TClearanceConstraintMode, string>(new Dictionary<TClearanceConstraintMode, string>
			{
				{ TClearanceConstraintMode.eClearanceConstraintMode_SingleClearance, "SingleClearance" },
				{ TClearanceConstraintMode.eClearanceConstraintMode_ObjectsClearance, "ObjectsClearance" },
			});

		/// <summary>
		/// Human readable names for snapping entities.
		/// </summary>
		public static readonly IReadOnlyDictionary<TSnappingEntity, string> cSnappingEntityStrings =
			new ReadOnlyDictionary<TSnappingEntity, string>(new Dictionary<TSnappingEntity, string>
			{
				{ TSnappingEntity.eSnappingEntity_Axises, "Axes" },
				{ TSnappingEntity.eSnappingEntity_Grids, "Grids" },
				{ TSnappingEntity.eSnappingEntity_Guides, "Guides" },
				{ TSnappingEntity.eSnappingEntity_TrackArcsVertexes, "Track/Arcs Vertices" },
				{ TSnappingEntity.eSnappingEntity_TrackArcsLines, "Track/Arcs Lines" },
				{ TSnappingEntity.eSnappingEntity_Intersections, "Intersections" },
				{ TSnappingEntity.eSnappingEntity_PadCenters, "Pad Centers" },
				{ TSnappingEntity.eSnappingEntity_PadVertexes, "Pad Vertices" },
				{ TSnappingEntity.eSnappingEntity_PadEdges, "Pad Edges" },
				{ TSnappingEntity.eSnappingEntity_ViaCenters, "Via Centers" },
				{ TSnappingEntity.eSnappingEntity_RegionsPolygonsFills, "Regions/Polygons/Fills" },
				{ TSnappingEntity.eSnappingEntity_BoardShape, "Board Shape" },
				{ TSnappingEntity.eSnappingEntity_FootprintOrigins, "Footprint Origins" },
				{ TSnappingEntity.eSnappingEntity_3DBodySnapPoints, "3D Body Snap Points" },
				{ TSnappingEntity.eSnappingEntity_Texts, "Texts" },
				{ TSnappingEntity.eSnappingEntity_ArcCenters, "Arc Centers" },
			});

		/// <summary>
		/// Human readable names for snapping entities (short).
		/// </summary>
		public static readonly IReadOnlyDictionary<TSnappingEntity, string> cSnappingEntityShortStrings =
			new ReadOnlyDictionary<TSnappingEntity, string>(new Dictionary<TSnappingEntity, string>
			{
				{ TSnappingEntity.eSnappingEntity_Axises, "Axes" },
				{ TSnappingEntity.eSnappingEntity_Grids, "Grids" },
				{ TSnappingEntity.eSnappingEntity_Guides, "Guides" },
				{ TSnappingEntity.eSnappingEntity_TrackArcsVertexes, "Track Vertices" },
				{ TSnappingEntity.eSnappingEntity_TrackArcsLines, "Track Lines" },
				{ TSnappingEntity.eSnappingEntity_Intersections, "Intersections" },
				{ TSnappingEntity.eSnappingEntity_PadCenters, "Pad Centers" },
				{ TSnappingEntity.eSnappingEntity_PadVertexes, "Pad Vertices" },
				{ TSnappingEntity.eSnappingEntity_PadEdges, "Pad Edges" },
				{ TSnappingEntity.eSnappingEntity_ViaCenters, "Via Centers" },
				{ TSnappingEntity.eSnappingEntity_RegionsPolygonsFills, "Regions" },
				{ TSnappingEntity.eSnappingEntity_BoardShape, "Board Shape" },
				{ TSnappingEntity.eSnappingEntity_FootprintOrigins, "Footprint Origins" },
				{ TSnappingEntity.eSnappingEntity_3DBodySnapPoints, "3D Body Snap Points" },
				{ TSnappingEntity.eSnappingEntity_Texts, "Texts" },
				{ TSnappingEntity.eSnappingEntity_ArcCenters, "Arc Centers" },
			});

		/// <summary>
		/// Process state modification marker.
		/// </summary>
		public static readonly IReadOnlyDictionary<bool, ushort> PCBM_FinishModify =
			new ReadOnlyDictionary<bool, ushort>(new Dictionary<bool, ushort>
			{
				{ false, PCBM_CancelModify }
				, { true, PCBM_EndModify }
			});

		/// <summary>
		/// All 8 directions as one array.
		/// </summary>
		public static readonly TDirection[] cDir_ANY = new TDirection[]
		{
			TDirection.eDir_N		// see enum TDirection
			, TDirection.eDir_NE
			, TDirection.eDir_E
			, TDirection.eDir_SE
			, TDirection.eDir_S
			, TDirection.eDir_SW
			, TDirection.eDir_W
			, TDirection.eDir_NW
		};
		/// <summary>
		/// All diagonal directions as one array.
		/// </summary>
		public static readonly TDirection[] cDir_Diagonal = new TDirection[]
		{
			TDirection.eDir_NE
			, TDirection.eDir_SE
			, TDirection.eDir_SW
			, TDirection.eDir_NW
		};

		/// <summary>
		/// Strings names of auto generated top component object classes.
		/// </summary>
		public static readonly IReadOnlyDictionary<TAutoGeneratedClassKind, string> cComponentSubSetClassNames =
			new ReadOnlyDictionary<TAutoGeneratedClassKind, string>(new Dictionary<TAutoGeneratedClassKind, string>
			{
				{ TAutoGeneratedClassKind.eAutoGeneratedClass_ComponentTopSide, "Top Side Components"},
				{ TAutoGeneratedClassKind.eAutoGeneratedClass_ComponentBottomSide , "Bottom Side Components"},
				{ TAutoGeneratedClassKind.eAutoGeneratedClass_ComponentInsideBoard , "Inside Board Components"},
				{ TAutoGeneratedClassKind.eAutoGeneratedClass_ComponentOutsideBoard , "Outside Board Components"},
			});

		/// <summary>
		/// The way we Sort and show layers when This enum is include in context.
		/// </summary>
		public static readonly IReadOnlyDictionary<TLayersSortingMode, string> cLayersSortingModeNames =
			new ReadOnlyDictionary<TLayersSortingMode, string>(new Dictionary<TLayersSortingMode, string>
			{
				{ TLayersSortingMode.lsmByName, "By Name" },
				{ TLayersSortingMode.lsmByNumber, "By Number (Legacy)" },
			});

		/// <summary>
		/// Multi layer and keep out layer.
		/// </summary>
		public static readonly TV6_Layer[] V6_MultiLayers = new TV6_Layer[]
		{
			TV6_Layer.eV6_MultiLayer,
			TV6_Layer.eV6_KeepOutLayer
		};
		/// <summary>
		/// All signal layers.
		/// </summary>
		public static readonly TV6_Layer[] V6_SignalLayers = new TV6_Layer[]
		{
			TV6_Layer.eV6_TopLayer,
			TV6_Layer.eV6_MidLayer1,
			TV6_Layer.eV6_MidLayer2,
			TV6_Layer.eV6_MidLayer3,
			TV6_Layer.eV6_MidLayer4,
			TV6_Layer.eV6_MidLayer5,
			TV6_Layer.eV6_MidLayer6,
			TV6_Layer.eV6_MidLayer7,
			TV6_Layer.eV6_MidLayer8,
			TV6_Layer.eV6_MidLayer9,
			TV6_Layer.eV6_MidLayer10,
			TV6_Layer.eV6_MidLayer11,
			TV6_Layer.eV6_MidLayer12,
			TV6_Layer.eV6_MidLayer13,
			TV6_Layer.eV6_MidLayer14,
			TV6_Layer.eV6_MidLayer15,
			TV6_Layer.eV6_MidLayer16,
			TV6_Layer.eV6_MidLayer17,
			TV6_Layer.eV6_MidLayer18,
			TV6_Layer.eV6_MidLayer19,
			TV6_Layer.eV6_MidLayer20,
			TV6_Layer.eV6_MidLayer21,
			TV6_Layer.eV6_MidLayer22,
			TV6_Layer.eV6_MidLayer23,
			TV6_Layer.eV6_MidLayer24,
			TV6_Layer.eV6_MidLayer25,
			TV6_Layer.eV6_MidLayer26,
			TV6_Layer.eV6_MidLayer27,
			TV6_Layer.eV6_MidLayer28,
			TV6_Layer.eV6_MidLayer29,
			TV6_Layer.eV6_MidLayer30,
			TV6_Layer.eV6_BottomLayer,
		};
		/// <summary>
		/// All mechanical layers.
		/// </summary>
		public static readonly TV6_Layer[] V6_MechanicalLayers = new TV6_Layer[]
		{
			TV6_Layer.eV6_Mechanical1,
			TV6_Layer.eV6_Mechanical2,
			TV6_Layer.eV6_Mechanical3,
			TV6_Layer.eV6_Mechanical4,
			TV6_Layer.eV6_Mechanical5,
			TV6_Layer.eV6_Mechanical6,
			TV6_Layer.eV6_Mechanical7,
			TV6_Layer.eV6_Mechanical8,
			TV6_Layer.eV6_Mechanical9,
			TV6_Layer.eV6_Mechanical10,
			TV6_Layer.eV6_Mechanical11,
			TV6_Layer.eV6_Mechanical12,
			TV6_Layer.eV6_Mechanical13,
			TV6_Layer.eV6_Mechanical14,
			TV6_Layer.eV6_Mechanical15,
			TV6_Layer.eV6_Mechanical16
		};
		/// <summary>
		/// All internal planes.
		/// </summary>
		public static readonly TV6_Layer[] V6_InternalPlanes = new TV6_Layer[]
		{
			TV6_Layer.eV6_InternalPlane1,
			TV6_Layer.eV6_InternalPlane2,
			TV6_Layer.eV6_InternalPlane3,
			TV6_Layer.eV6_InternalPlane4,
			TV6_Layer.eV6_InternalPlane5,
			TV6_Layer.eV6_InternalPlane6,
			TV6_Layer.eV6_InternalPlane7,
			TV6_Layer.eV6_InternalPlane8,
			TV6_Layer.eV6_InternalPlane9,
			TV6_Layer.eV6_InternalPlane10,
			TV6_Layer.eV6_InternalPlane11,
			TV6_Layer.eV6_InternalPlane12,
			TV6_Layer.eV6_InternalPlane13,
			TV6_Layer.eV6_InternalPlane14,
			TV6_Layer.eV6_InternalPlane15,
			TV6_Layer.eV6_InternalPlane16
		};
		/// <summary>
		/// All middle layers.
		/// </summary>
		public static readonly TV6_Layer[] V6_cMidLayers = new TV6_Layer[]
		{
			TV6_Layer.eV6_MidLayer1,
			TV6_Layer.eV6_MidLayer2,
			TV6_Layer.eV6_MidLayer3,
			TV6_Layer.eV6_MidLayer4,
			TV6_Layer.eV6_MidLayer5,
			TV6_Layer.eV6_MidLayer6,
			TV6_Layer.eV6_MidLayer7,
			TV6_Layer.eV6_MidLayer8,
			TV6_Layer.eV6_MidLayer9,
			TV6_Layer.eV6_MidLayer10,
			TV6_Layer.eV6_MidLayer11,
			TV6_Layer.eV6_MidLayer12,
			TV6_Layer.eV6_MidLayer13,
			TV6_Layer.eV6_MidLayer14,
			TV6_Layer.eV6_MidLayer15,
			TV6_Layer.eV6_MidLayer16,
			TV6_Layer.eV6_MidLayer17,
			TV6_Layer.eV6_MidLayer18,
			TV6_Layer.eV6_MidLayer19,
			TV6_Layer.eV6_MidLayer20,
			TV6_Layer.eV6_MidLayer21,
			TV6_Layer.eV6_MidLayer22,
			TV6_Layer.eV6_MidLayer23,
			TV6_Layer.eV6_MidLayer24,
			TV6_Layer.eV6_MidLayer25,
			TV6_Layer.eV6_MidLayer26,
			TV6_Layer.eV6_MidLayer27,
			TV6_Layer.eV6_MidLayer28,
			TV6_Layer.eV6_MidLayer29,
			TV6_Layer.eV6_MidLayer30
		};
		/// <summary>
		/// Both overlay layers.
		/// </summary>
		public static readonly TV6_Layer[] V6_OverlayLayers = new TV6_Layer[]
		{
			TV6_Layer.eV6_TopOverlay,
			TV6_Layer.eV6_BottomOverlay
		};
		/// <summary>
		/// Both solder mask layers.
		/// </summary>
		public static readonly TV6_Layer[] V6_SolderMaskLayers = new TV6_Layer[]
		{
			TV6_Layer.eV6_TopSolder,
			TV6_Layer.eV6_BottomSolder,
		};

		/// <summary>
		/// String representations of all layers.
		/// </summary>
		public static readonly IReadOnlyDictionary<TV6_Layer, string> cLayerStrings =
			new ReadOnlyDictionary<TV6_Layer, string>(new Dictionary<TV6_Layer, string>
			{
				{ TV6_Layer.eV6_NoLayer, "NoLayer" }
				, { TV6_Layer.eV6_TopLayer, "TopLayer" }
				, { TV6_Layer.eV6_MidLayer1, "MidLayer1" }
				, { TV6_Layer.eV6_MidLayer2, "MidLayer2" }
				, { TV6_Layer.eV6_MidLayer3, "MidLayer3" }
				, { TV6_Layer.eV6_MidLayer4, "MidLayer4" }
				, { TV6_Layer.eV6_MidLayer5, "MidLayer5" }
				, { TV6_Layer.eV6_MidLayer6, "MidLayer6" }
				, { TV6_Layer.eV6_MidLayer7, "MidLayer7" }
				, { TV6_Layer.eV6_MidLayer8, "MidLayer8" }
				, { TV6_Layer.eV6_MidLayer9, "MidLayer9" }
				, { TV6_Layer.eV6_MidLayer10, "MidLayer10" }
				, { TV6_Layer.eV6_MidLayer11, "MidLayer11" }
				, { TV6_Layer.eV6_MidLayer12, "MidLayer12" }
				, { TV6_Layer.eV6_MidLayer13, "MidLayer13" }
				, { TV6_Layer.eV6_MidLayer14, "MidLayer14" }
				, { TV6_Layer.eV6_MidLayer15, "MidLayer15" }
				, { TV6_Layer.eV6_MidLayer16, "MidLayer16" }
				, { TV6_Layer.eV6_MidLayer17, "MidLayer17" }
				, { TV6_Layer.eV6_MidLayer18, "MidLayer18" }
				, { TV6_Layer.eV6_MidLayer19, "MidLayer19" }
				, { TV6_Layer.eV6_MidLayer20, "MidLayer20" }
				, { TV6_Layer.eV6_MidLayer21, "MidLayer21" }
				, { TV6_Layer.eV6_MidLayer22, "MidLayer22" }
				, { TV6_Layer.eV6_MidLayer23, "MidLayer23" }
				, { TV6_Layer.eV6_MidLayer24, "MidLayer24" }
				, { TV6_Layer.eV6_MidLayer25, "MidLayer25" }
				, { TV6_Layer.eV6_MidLayer26, "MidLayer26" }
				, { TV6_Layer.eV6_MidLayer27, "MidLayer27" }
				, { TV6_Layer.eV6_MidLayer28, "MidLayer28" }
				, { TV6_Layer.eV6_MidLayer29, "MidLayer29" }
				, { TV6_Layer.eV6_MidLayer30, "MidLayer30" }
				, { TV6_Layer.eV6_BottomLayer, "BottomLayer" }
				, { TV6_Layer.eV6_TopOverlay, "TopOverlay" }
				, { TV6_Layer.eV6_BottomOverlay, "BottomOverlay" }
				, { TV6_Layer.eV6_TopPaste, "TopPaste" }
				, { TV6_Layer.eV6_BottomPaste, "BottomPaste" }
				, { TV6_Layer.eV6_TopSolder, "TopSolder" }
				, { TV6_Layer.eV6_BottomSolder, "BottomSolder" }
				, { TV6_Layer.eV6_InternalPlane1, "InternalPlane1" }
				, { TV6_Layer.eV6_InternalPlane2, "InternalPlane2" }
				, { TV6_Layer.eV6_InternalPlane3, "InternalPlane3" }
				, { TV6_Layer.eV6_InternalPlane4, "InternalPlane4" }
				, { TV6_Layer.eV6_InternalPlane5, "InternalPlane5" }
				, { TV6_Layer.eV6_InternalPlane6, "InternalPlane6" }
				, { TV6_Layer.eV6_InternalPlane7, "InternalPlane7" }
				, { TV6_Layer.eV6_InternalPlane8, "InternalPlane8" }
				, { TV6_Layer.eV6_InternalPlane9, "InternalPlane9" }
				, { TV6_Layer.eV6_InternalPlane10, "InternalPlane10" }
				, { TV6_Layer.eV6_InternalPlane11, "InternalPlane11" }
				, { TV6_Layer.eV6_InternalPlane12, "InternalPlane12" }
				, { TV6_Layer.eV6_InternalPlane13, "InternalPlane13" }
				, { TV6_Layer.eV6_InternalPlane14, "InternalPlane14" }
				, { TV6_Layer.eV6_InternalPlane15, "InternalPlane15" }
				, { TV6_Layer.eV6_InternalPlane16, "InternalPlane16" }
				, { TV6_Layer.eV6_DrillGuide, "DrillGuide" }
				, { TV6_Layer.eV6_KeepOutLayer, "KeepOutLayer" }
				, { TV6_Layer.eV6_Mechanical1, "Mechanical1" }
				, { TV6_Layer.eV6_Mechanical2, "Mechanical2" }
				, { TV6_Layer.eV6_Mechanical3, "Mechanical3" }
				, { TV6_Layer.eV6_Mechanical4, "Mechanical4" }
				, { TV6_Layer.eV6_Mechanical5, "Mechanical5" }
				, { TV6_Layer.eV6_Mechanical6, "Mechanical6" }
				, { TV6_Layer.eV6_Mechanical7, "Mechanical7" }
				, { TV6_Layer.eV6_Mechanical8, "Mechanical8" }
				, { TV6_Layer.eV6_Mechanical9, "Mechanical9" }
				, { TV6_Layer.eV6_Mechanical10, "Mechanical10" }
				, { TV6_Layer.eV6_Mechanical11, "Mechanical11" }
				, { TV6_Layer.eV6_Mechanical12, "Mechanical12" }
				, { TV6_Layer.eV6_Mechanical13, "Mechanical13" }
				, { TV6_Layer.eV6_Mechanical14, "Mechanical14" }
				, { TV6_Layer.eV6_Mechanical15, "Mechanical15" }
				, { TV6_Layer.eV6_Mechanical16, "Mechanical16" }
				, { TV6_Layer.eV6_DrillDrawing, "DrillDrawing" }
				, { TV6_Layer.eV6_MultiLayer, "MultiLayer" }
				, { TV6_Layer.eV6_ConnectLayer, "ConnectLayer" }
				, { TV6_Layer.eV6_BackGroundLayer, "BackGroundLayer" }
				, { TV6_Layer.eV6_DRCErrorLayer, "DRCErrorLayer" }
				, { TV6_Layer.eV6_HighlightLayer, "HighlightLayer" }
				, { TV6_Layer.eV6_GridColor1, "GridColor1" }
				, { TV6_Layer.eV6_GridColor10, "GridColor10" }
				, { TV6_Layer.eV6_PadHoleLayer, "PadHoleLayer" }
				, { TV6_Layer.eV6_ViaHoleLayer, "ViaHoleLayer" }
			});

		/// <summary>
		/// All possible V7 layers.
		/// </summary>
		public static readonly TLayerPartition[] V7_AllLayers =
		{
			TLayerPartition.eV7_TopLayer,
			TLayerPartition.eMidLayers,
			TLayerPartition.eV7_BottomLayer,
			TLayerPartition.eInternalPlaneLayers,
			TLayerPartition.eMechanicalLayers,
			TLayerPartition.eV7_TopOverlay,
			TLayerPartition.eV7_BottomOverlay,
			TLayerPartition.eV7_TopPaste,
			TLayerPartition.eV7_BottomPaste,
			TLayerPartition.eV7_TopSolder,
			TLayerPartition.eV7_BottomSolder,
			TLayerPartition.eV7_DrillGuide,
			TLayerPartition.eV7_KeepOutLayer,
			TLayerPartition.eV7_DrillDrawing,
			TLayerPartition.eV7_MultiLayer,
			TLayerPartition.eV7_ConnectLayer
		};
		/// <summary>
		/// The set of Signal V7 layers.
		/// </summary>
		public static readonly TLayerPartition[] V7_SignalLayers =
		{
			TLayerPartition.eV7_TopLayer,
			TLayerPartition.eMidLayers,
			TLayerPartition.eV7_BottomLayer
		};
		/// <summary>
		/// The set of Non Editable V7 layers.
		/// </summary>
		public static readonly TLayerPartition[] V7_NonEditableLayers =
		{
			TLayerPartition.eV7_ConnectLayer,
			TLayerPartition.eV7_BackGroundLayer,
			TLayerPartition.eV7_DRCErrorLayer,
			TLayerPartition.eV7_DRCDetailLayer,
			TLayerPartition.eV7_HighlightLayer,
			TLayerPartition.eV7_GridColor1,
			TLayerPartition.eV7_GridColor10,
			TLayerPartition.eV7_PadHoleLayer,
			TLayerPartition.eV7_ViaHoleLayer,
		};
		/// <summary>
		/// All system layers.
		/// </summary>
		public static readonly TLayerPartition[] V7_SystemLayers =
		{
			TLayerPartition.eV7_NoLayer,
			TLayerPartition.eV7_ConnectLayer,
			TLayerPartition.eV7_BackGroundLayer,
			TLayerPartition.eV7_DRCErrorLayer,
			TLayerPartition.eV7_DRCDetailLayer,
			TLayerPartition.eV7_HighlightLayer,
			TLayerPartition.eV7_GridColor1,
			TLayerPartition.eV7_GridColor10,
			TLayerPartition.eV7_PadHoleLayer,
			TLayerPartition.eV7_ViaHoleLayer,
			TLayerPartition.eV7_TopPadMasterPlot,
			TLayerPartition.eV7_BottomPadMasterPlot,
		};
		/// <summary>
		/// All internal planes.
		/// </summary>
		public static readonly TLayerPartition[] V7_InternalPlanes = new[] { TLayerPartition.eInternalPlaneLayers };
		/// <summary>
		/// All internal plane layers.
		/// </summary>
		public static readonly TLayerPartition[] V7_InternalPlaneLayers = new[] { TLayerPartition.eInternalPlaneLayers };
		/// <summary>
		/// All mechanical layers.
		/// </summary>
		public static readonly TLayerPartition[] V7_MechanicalLayers =
		{
			TLayerPartition.eMechanicalLayers,
			TLayerPartition.eTopCoverlayOutlineLayers,
			TLayerPartition.eBottomCoverlayOutlineLayers,
		};
		/// <summary>
		/// All multi layers.
		/// </summary>
		public static readonly TLayerPartition[] V7_MultiLayer = new[] { TLayerPartition.eV7_MultiLayer };
		/// <summary>
		/// Both V7 overlay layers.
		/// </summary>
		public static readonly TLayerPartition[] V7_OverlayLayers = { TLayerPartition.eV7_TopOverlay, TLayerPartition.eV7_BottomOverlay };
		/// <summary>
		/// Both V7 solder mask layers.
		/// </summary>
		public static readonly TLayerPartition[] V7_SolderMaskLayers = { TLayerPartition.eV7_TopSolder, TLayerPartition.eV7_BottomSolder };
		/// <summary>
		/// Both V7 solder paste layers.
		/// </summary>
		public static readonly TLayerPartition[] V7_PasteMaskLayers = { TLayerPartition.eV7_TopPaste, TLayerPartition.eV7_BottomPaste };
		/// <summary>
		/// V7 multi layer and keep out layer.
		/// </summary>
		public static readonly TLayerPartition[] V7_MultiLayers =
		{
			TLayerPartition.eV7_MultiLayer, TLayerPartition.eV7_KeepOutLayer
		};

		/// <summary>
		/// All V7 mid layers.
		/// </summary>
		public static readonly TLayerPartition[] V7_MidLayers = new[] { TLayerPartition.eMidLayers };

		/// <summary>
		/// All V7 inverted layers.
		/// </summary>
		public static readonly TLayerPartition[] V7_InvertedLayers =
		{
			TLayerPartition.eInternalPlaneLayers,
			TLayerPartition.eV7_TopSolder,
			TLayerPartition.eV7_BottomSolder,
			TLayerPartition.eV7_TopPaste,
			TLayerPartition.eV7_BottomPaste,
		};

		/// <summary>
		/// All V7 layers that are always visible.
		/// </summary>
		public static readonly TLayerPartition[] cAlwaysVisibleLayers =
		{
			TLayerPartition.eV7_HighlightLayer,
			TLayerPartition.eV7_BackGroundLayer,
		};

		/// <summary>
		/// All V7 layers that are not active in 3D view mode.
		/// </summary>
		public static readonly TLayerPartition[] V7_NotActiveIn3D =
		{
			TLayerPartition.eV7_TopPaste,
			TLayerPartition.eV7_BottomPaste,
			TLayerPartition.eV7_MultiLayer,
			TLayerPartition.eV7_KeepOutLayer,
			TLayerPartition.eV7_DrillGuide,
			TLayerPartition.eV7_DrillDrawing
		};

		/// <summary>
		/// All V7 layers that are not active in 3D view mode for displaying layers color in Layer Stack Manager.
		/// </summary>
		public static readonly TLayerPartition[] V7_NotActiveIn3DLayerColor =
		{
			TLayerPartition.eV7_TopPaste,
			TLayerPartition.eV7_BottomPaste,
			TLayerPartition.eMechanicalLayers,
			TLayerPartition.eTopCoverlayOutlineLayers,
			TLayerPartition.eBottomCoverlayOutlineLayers,
			TLayerPartition.eV7_MultiLayer,
			TLayerPartition.eV7_KeepOutLayer,
			TLayerPartition.eV7_DrillGuide,
			TLayerPartition.eV7_DrillDrawing
		};

		/// <summary>
		/// Default KeepOn restrictions.
		/// </summary>
		public static readonly TKeepoutObj[] cKeepoutONRestrictionsDefault =
		{
			TKeepoutObj.eKeepout_Via,
			TKeepoutObj.eKeepout_Track,
			TKeepoutObj.eKeepout_Copper,
			TKeepoutObj.eKeepout_SMDPad,
			TKeepoutObj.eKeepout_THPad
		};

		/// <summary>
		/// Shapes to be created.
		/// </summary>
		public static readonly IReadOnlyDictionary<TPlaceRectangleCornerMode, string> cPlaceRectangleCornerModeStr =
			new ReadOnlyDictionary<TPlaceRectangleCornerMode, string>(new Dictionary<TPlaceRectangleCornerMode, string>
			{
				{ TPlaceRectangleCornerMode.prcmRectangle, "Rectangle" },
				{ TPlaceRectangleCornerMode.prcmFillet, "Fillet" },
				{ TPlaceRectangleCornerMode.prcmChamfer, "Chamfer" }
			});

		/// <summary>
		/// All via structure types.
		/// </summary>
		public static readonly IReadOnlyDictionary<TViaStructureType, string> cViaStructureTypeNames =
			new ReadOnlyDictionary<TViaStructureType, string>(new Dictionary<TViaStructureType, string>
			{
				{ TViaStructureType.eViaStructureType_None, "None" },
				{ TViaStructureType.eViaStructureType_1A_Tenting, "Type 1a" },
				{ TViaStructureType.eViaStructureType_1B_Tenting, "Type 1b" },
				{ TViaStructureType.eViaStructureType_2A_TentingAndCovering, "Type 2a" },
				{ TViaStructureType.eViaStructureType_2B_TentingAndCovering, "Type 2b" },
				{ TViaStructureType.eViaStructureType_3A_Plugging, "Type 3a" },
				{ TViaStructureType.eViaStructureType_3B_Plugging, "Type 3b" },
				{ TViaStructureType.eViaStructureType_4A_PluggingAndCovering, "Type 4a" },
				{ TViaStructureType.eViaStructureType_4B_PluggingAndCovering, "Type 4b" },
				{ TViaStructureType.eViaStructureType_5_Filling, "Type 5" },
				{ TViaStructureType.eViaStructureType_6A_FillingAndCovering, "Type 6a" },
				{ TViaStructureType.eViaStructureType_6B_FillingAndCovering, "Type 6b" },
				{ TViaStructureType.eViaStructureType_7_FillingAndCapping, "Type 7" }
			});

		/// <summary>
		/// Via structure feature names.
		/// </summary>
		public static readonly IReadOnlyDictionary<TViaStructureFeatureType, string> cViaStructureFeatureNames =
			new ReadOnlyDictionary<TViaStructureFeatureType, string>(new Dictionary<TViaStructureFeatureType, string>
			{
				{ TViaStructureFeatureType.eViaStructureFeatureType_Tenting, "Tenting" },
				{ TViaStructureFeatureType.eViaStructureFeatureType_Covering, "Covering" },
				{ TViaStructureFeatureType.eViaStructureFeatureType_Plugging, "Plugging" },
				{ TViaStructureFeatureType.eViaStructureFeatureType_Filling, "Filling" },
				{ TViaStructureFeatureType.eViaStructureFeatureType_Capping, "Capping" }
			});

		/// <summary>
		/// Which side of structure to apply feature.
		/// </summary>
		public static readonly IReadOnlyDictionary<TViaStructureFeatureSide, string> cViaStructureFeatureSideNames =
			new ReadOnlyDictionary<TViaStructureFeatureSide, string>(new Dictionary<TViaStructureFeatureSide, string>
			{
				{ TViaStructureFeatureSide.eViaStructureFeatureSide_Top, "Top" },
				{ TViaStructureFeatureSide.eViaStructureFeatureSide_Bottom, "Bottom" },
				{ TViaStructureFeatureSide.eViaStructureFeatureSide_Both, "Both" }
			});
	}
}
#pragma warning restore 1591
