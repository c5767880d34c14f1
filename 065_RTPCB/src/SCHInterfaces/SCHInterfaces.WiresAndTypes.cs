// ReSharper disable UnusedMemberInSuper.Global
// ReSharper disable UnusedMemberInSuper.Global
// ReSharper disable InconsistentNaming
using System.Runtime.InteropServices;
using Rt_Schematic;

namespace SCHInterfaces
{
/// <summary>
/// IWireCreatorLogger - for debugging
/// </summary>
   [Guid("8E058582-0610-4DA8-A124-F2E9228644AD")]
   [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface IWireCreatorLogger
   {
      /// <summary>
      /// BeginLog and EndLog are expected to enclose a logging run, and Reset clears the log
      /// between runs. Their order here is also their slot order in the native interface.
      /// </summary>
      void BeginLog();
      void EndLog();
      void Reset();
   }
   /// <summary>
   /// Stores the placement mode and the created-state flag, runs the routing and exports or imports
   /// its settings. The declaration order again fixes each method's slot.
   /// </summary>
   [Guid("2B819C14-9E2F-4BF7-8B40-1A13F596E074")]
   [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface IWirerManager
   {
      TLinePlaceMode GetState_PlacementMode();
      /// <summary>
      /// Marshalled as a single byte because the default interop bool is four bytes; without I1 the
      /// caller would read three stray bytes and could see true where the native side returned
      /// false.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)] bool GetState_AutowirerCreated();
      void SetState_PlacementMode(TLinePlaceMode argPlacementMode);
      /// <summary>
      /// The argument crosses as a one-byte bool to match the native signature; dropping the
      /// attribute would push four bytes where one is expected.
      /// </summary>
      void SetState_AutowirerCreated([MarshalAs(UnmanagedType.I1)] bool argB);
      /// <summary>
      /// The four integers give the start point as argX1, argY1 and the end point as argX2, argY2,
      /// passed as plain ints. The result also crosses as a one-byte bool, like the other bools in
      /// this interface.
      /// </summary>
      [return: MarshalAs(UnmanagedType.I1)] bool AutoWirerExecute([MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_Wire argWire,int argX1,int argY1,int argX2,int argY2);
      void AutoWirerOptions();
      void AutoWirerFinish();
      void AutoToggleToNextMode();
      void ToggleToNextMode();
      void ToggleToNextModeGroup();
      /// <summary>
      /// The polyline crosses as an interface pointer and the location as a TLocation struct passed
      /// by value.
      /// </summary>
      void SetModeFromAdjacentPrimitives([In, MarshalAs(UnmanagedType.Interface)] rt_basic.IBasicPolyline argPolyline,rt_basic.TLocation argLocation);
      /// <summary>
      /// argPointIndex picks a vertex of the polyline; the valid range depends on how many vertices
      /// the polyline has.
      /// </summary>
      void SetModeFromEditedPolylineVertex([In, MarshalAs(UnmanagedType.Interface)] rt_basic.IBasicPolyline argPolyline,int argPointIndex);
      /// <summary>
      /// Export_ToIniFile and Import_FromIniFile take the host's writer and reader objects, which
      /// are passed in only for the length of the call.
      /// </summary>
      void Export_ToIniFile([In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IOptionsWriter argOptionsWriter);
      void Import_FromIniFile([In, MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IOptionsReader argOptionsReader);
   }
   /// <summary>
   /// Reports the unique ids of the objects connected at a wire node as an indexed list, read with
   /// a count and a getter.
   /// </summary>
   [Guid("1FA46183-0DBB-4235-A072-CF1AE4E4794F")]
   [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface IWiresNodeObject
   {
      /// <summary>
      /// The index runs from zero to one below GetState_ConnectedUniqueIdsCount. The string comes
      /// back as a BStr, so the marshaller copies it into a managed string and frees the native
      /// one.
      /// </summary>
      [return: MarshalAs(UnmanagedType.BStr)] string GetState_ConnectedUniqueId(int argIndex);
      int GetState_ConnectedUniqueIdsCount();
   }
}

namespace SDFInterfaces
{
   /// <summary>
   /// An axis primitive that keeps a settable bounding rectangle and a settable parent plot. Its
   /// parent chart can only be read.
   /// </summary>
   [Guid("BA0B98D0-8123-4F48-86A1-9D952989D12C")]
   [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface IAxis : IPrimitive
   {
      /// <summary>
      /// Members of an IUnknown-based interface are bound by declaration order, so the order of
      /// these declarations is part of the binary contract. New members belong only at the end.
      /// </summary>
      nint GetProperty_IObjectHandle();
      BasicTypes.TViewablePrimitiveId GetProperty_ViewablePrimitiveId();
      /// <summary>
      /// TRect is passed by value as a struct, so the native side works on its own copy.
      /// </summary>
      void SetProperty_BoundingRect(rt_basic.TRect argValue);
      rt_basic.TRect GetProperty_BoundingRect();
      /// <summary>
      /// IChart and IPlot are marshalled as COM interface pointers, so null comes back as a null
      /// reference and not as an error.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)] IChart GetProperty_ParentChartInterface();
      [return: MarshalAs(UnmanagedType.Interface)] IPlot GetProperty_ParentPlot();
      void SetProperty_ParentPlot([MarshalAs(UnmanagedType.Interface)] IPlot argValue);
   }

   /// <summary>
   /// A list of axes whose generic calls take and return untyped objects; GetProperty_Primitive is
   /// the typed way in.
   /// </summary>
   [Guid("5FF6999D-6E40-4E2E-88F9-5A7178909322")]
   [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
   public interface IAxisList : IPrimitiveList
   {
      /// <summary>
      /// Slots DoNotUse_Get_0 through DoNotUse_Unlock_16 only reserve vtable positions, because an
      /// IUnknown interface binds calls by slot order, not by name. Deleting, renaming into a
      /// different position or reordering any of them shifts every later method onto the wrong
      /// native entry, so Get_IPrimitiveList would call whatever sits in its old slot.
      /// </summary>
      void DoNotUse_Get_0();
      void DoNotUse_GetCapacity_1();
      void DoNotUse_GetCount_2();
      void DoNotUse_Put_3();
      void DoNotUse_SetCapacity_4();
      void DoNotUse_SetCount_5();
      void DoNotUse_Clear_6();
      void DoNotUse_Delete_7();
      void DoNotUse_Exchange_8();
      void DoNotUse_First_9();
      void DoNotUse_IndexOf_10();
      void DoNotUse_Add_11();
      void DoNotUse_Insert_12();
      void DoNotUse_Last_13();
      void DoNotUse_Remove_14();
      void DoNotUse_Lock_15();
      void DoNotUse_Unlock_16();
      /// <summary>
      /// The typed list calls start after the seventeen reserved slots, and their order must match
      /// the native list exactly. Adding a method anywhere but the end of the interface moves every
      /// method after it.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)] object Get_IPrimitiveList(int argIndex);
      int GetCapacity_IPrimitiveList();
      int GetCount_IPrimitiveList();
      void Put_IPrimitiveList(int argIndex, [MarshalAs(UnmanagedType.Interface), In] object argItem);
      /// <summary>
      /// Capacity and count are separate values: SetCapacity_IPrimitiveList reserves room, while
      /// SetCount_IPrimitiveList changes how many items GetCount_IPrimitiveList reports.
      /// </summary>
      void SetCapacity_IPrimitiveList(int argNewCapacity);
      void SetCount_IPrimitiveList(int argNewCount);
      void Clear_IPrimitiveList();
      void Delete_IPrimitiveList(int argIndex);
      /// <summary>
      /// Exchange_IPrimitiveList swaps the items at two positions, and both indices must lie within
      /// the current count.
      /// </summary>
      void Exchange_IPrimitiveList(int argIndex1, int argIndex2);
      [return: MarshalAs(UnmanagedType.Interface)] object First_IPrimitiveList();
      /// <summary>
      /// IndexOf, Add and Remove return int, so the position crosses as a 32-bit value. Items are
      /// passed as untyped interface pointers, so nothing on the managed side checks that an item
      /// is an axis.
      /// </summary>
      int IndexOf_IPrimitiveList([MarshalAs(UnmanagedType.Interface), In] object argItem);
      /// <summary>
      /// Add returns an int, taken to be the new item's index; Insert at argIndex moves later items
      /// up by one position.
      /// </summary>
      int Add_IPrimitiveList([MarshalAs(UnmanagedType.Interface), In] object argItem);
      void Insert_IPrimitiveList(int argIndex, [MarshalAs(UnmanagedType.Interface), In] object argItem);
      [return: MarshalAs(UnmanagedType.Interface)] object Last_IPrimitiveList();
      int Remove_IPrimitiveList([MarshalAs(UnmanagedType.Interface), In] object argItem);
      /// <summary>
      /// Lock_IPrimitiveList and Unlock_IPrimitiveList are meant to be called in pairs around
      /// access to the list.
      /// </summary>
      void Lock_IPrimitiveList();
      void Unlock_IPrimitiveList();
      /// <summary>
      /// Returns the element as an IPrimitive, whereas Get_IPrimitiveList returns a plain object.
      /// The index range is the same as for the other indexed calls, zero to one below the count.
      /// </summary>
      [return: MarshalAs(UnmanagedType.Interface)] IPrimitive GetProperty_Primitive(int argIndex);
   }
}

namespace SCHInterfaces
{
	#region ** Action procedures **
	/// <summary> Action </summary>
	public delegate void TAction();
	
	/// <summary> ActionBoolFunc </summary>
	[return: MarshalAs(UnmanagedType.I1)] // Return for Bool in C# is different!!
	public delegate bool TActionBoolFunc();
	#endregion
	
	#region ** Enumerated Types **
	/// <summary> TAssistantType </summary>
	public enum TAssistantType : byte 
	{
		/// <summary>  Assistant_AutoFocus (0) </summary>
		Assistant_AutoFocus = 0,
		/// <summary>  Assistant_AutoJunction (1) </summary>
		Assistant_AutoJunction = 1,
		/// <summary>  Assistant_AutoSheetEntry (2) </summary>
		Assistant_AutoSheetEntry = 2,
		/// <summary>  Assistant_CrossWires (3) </summary>
		Assistant_CrossWires = 3,
		/// <summary>  Assistant_MultiWireEditor (4) </summary>
		Assistant_MultiWireEditor = 4,
		/// <summary>  Assistant_WireOptimizer (5) </summary>
		Assistant_WireOptimizer = 5,
	}
	
	/// <summary> TAssistantType Constants </summary>
	public static class TAssistantTypeConsts
	{
		/// <summary> TAssistantType. First enum value </summary>
		public const TAssistantType First = SCHInterfaces.TAssistantType.Assistant_AutoFocus;
		/// <summary> TAssistantType. Last enum value </summary>
		public const TAssistantType Last = SCHInterfaces.TAssistantType.Assistant_WireOptimizer;
	}
	
	/// <summary> TBoundingRectangleType </summary>
	public enum TBoundingRectangleType : byte 
	{
		/// <summary>  brAllEnabledChildren (0) </summary>
		brAllEnabledChildren = 0,
		/// <summary>  brAllSelectedChildren (1) </summary>
		brAllSelectedChildren = 1,
		/// <summary>  brAllSelectedObjectsAndTheirChildrenForPainting (2) </summary>
		brAllSelectedObjectsAndTheirChildrenForPainting = 2,
		/// <summary>  brAllVisibleChildren (3) </summary>
		brAllVisibleChildren = 3,
		/// <summary>  brExcludeObjectSet (4) </summary>
		brExcludeObjectSet = 4,
		/// <summary>  brExcludeObjectSetAndHiddenObjects (5) </summary>
		brExcludeObjectSetAndHiddenObjects = 5,
		/// <summary>  brNonAccessibleChildren (6) </summary>
		brNonAccessibleChildren = 6,
		/// <summary>  brNoParameter (7) </summary>
		brNoParameter = 7,
		/// <summary>  brNoParameterNoHiddenObject (8) </summary>
		brNoParameterNoHiddenObject = 8,
		/// <summary>  brNoPinNoParameter (9) </summary>
		brNoPinNoParameter = 9,
		/// <summary>  brNoTemplateNoHiddenParameter (10) </summary>
		brNoTemplateNoHiddenParameter = 10,
		/// <summary>  brPainting (11) </summary>
		brPainting = 11,
		/// <summary>  brVisibleChildrenNoParameter (12) </summary>
		brVisibleChildrenNoParameter = 12,
		/// <summary>  brVisibleChildrenNoPinNoParameter (13) </summary>
		brVisibleChildrenNoPinNoParameter = 13,
		eStandardIncPinsNoNets = 14,
		eBounding_RectWithNoText = 15,
		eComponentBoundingRectangle = 16,
		eReducedBoundingRectangle = 17,
		eBRType_Swept = 18,
		eBRType_External = 19,
		brtTextBox = 20,
		eBRT_Sheet = 21,
		// Another version's names (part 137's corner and side drags), read as the rectangle of the same
		// meaning: an object's own location and size without its parameters, a container with all it shows.
		eHarnesconnector_Location_Size = brNoParameter,
		brtObjectName = brNoParameter,
		Full = brAllVisibleChildren
	}
	
	/// <summary> TBoundingRectangleType Constants </summary>
	public static class TBoundingRectangleTypeConsts
	{
		/// <summary> TBoundingRectangleType. First enum value </summary>
		public const TBoundingRectangleType First = SCHInterfaces.TBoundingRectangleType.brAllEnabledChildren;
		/// <summary> TBoundingRectangleType. Last enum value </summary>
		public const TBoundingRectangleType Last = SCHInterfaces.TBoundingRectangleType.eBRT_Sheet;
	}
	
	/// <summary> TCommentThreadDisplayMode </summary>
	public enum TCommentThreadDisplayMode : byte 
	{
		/// <summary>  ctdmNormal (0) </summary>
		ctdmNormal = 0,
		/// <summary>  ctdmBoundsOnly (1) </summary>
		ctdmBoundsOnly = 1,
		/// <summary>  ctdmAll (2) </summary>
		ctdmAll = 2,
		// Part 137's display of a thread being edited: all of it.
		TCommentThreadDisplayMode_Edit = ctdmAll,
		// Part 146's painter: a thread shown in full, always shown, always hidden.
		tcdmFullView = 3,
		tcdmAlwaysShow = 4,
		tcdmAlwaysHide = 5
	}
	
	/// <summary> TCommentThreadDisplayMode Constants </summary>
	public static class TCommentThreadDisplayModeConsts
	{
		/// <summary> TCommentThreadDisplayMode. First enum value </summary>
		public const TCommentThreadDisplayMode First = SCHInterfaces.TCommentThreadDisplayMode.ctdmNormal;
		/// <summary> TCommentThreadDisplayMode. Last enum value </summary>
		public const TCommentThreadDisplayMode Last = SCHInterfaces.TCommentThreadDisplayMode.tcdmAlwaysHide;
	}
	
	/// <summary> TControlId </summary>
	public enum TControlId : byte 
	{
		/// <summary>  eFirstControlId (0) </summary>
		eFirstControlId = 0,
		/// <summary>  eSubcircuitIndicator (1) </summary>
		eSubcircuitIndicator = 1,
		/// <summary>  eLastControlId (2) </summary>
		eLastControlId = 2,
	}
	
	/// <summary> TControlId Constants </summary>
	public static class TControlIdConsts
	{
		/// <summary> TControlId. First enum value </summary>
		public const TControlId First = SCHInterfaces.TControlId.eFirstControlId;
		/// <summary> TControlId. Last enum value </summary>
		public const TControlId Last = SCHInterfaces.TControlId.eLastControlId;
	}
	
	/// <summary> TEditMode </summary>
	public enum TEditMode : byte 
	{
		/// <summary>  chmPlaceLocation1 (0) </summary>
		chmPlaceLocation1 = 0,
		/// <summary>  chmPlaceLocation2 (1) </summary>
		chmPlaceLocation2 = 1,
		/// <summary>  chmEditLocation (2) </summary>
		chmEditLocation = 2,
		/// <summary>  chmEditCorner (3) </summary>
		chmEditCorner = 3,
		// Part 137's comment thread edits: from the marker (its context menu) the location, with the
		// popup open the corner.
		TEditMode_EditFromContextMenu = chmEditLocation,
		TEditMode_PopupOpen = chmEditCorner,
	}
	
	/// <summary> TEditMode Constants </summary>
	public static class TEditModeConsts
	{
		/// <summary> TEditMode. First enum value </summary>
		public const TEditMode First = SCHInterfaces.TEditMode.chmPlaceLocation1;
		/// <summary> TEditMode. Last enum value </summary>
		public const TEditMode Last = SCHInterfaces.TEditMode.chmEditCorner;
	}
	
	/// <summary> TGradientMode </summary>
	public enum TGradientMode : byte 
	{
		/// <summary>  gmNone (0) </summary>
		gmNone = 0,
		/// <summary>  gmLinearVert (1) </summary>
		gmLinearVert = 1,
		/// <summary>  gmLinearVertOpposite (2) </summary>
		gmLinearVertOpposite = 2,
		/// <summary>  gmLinearHorz (3) </summary>
		gmLinearHorz = 3,
		/// <summary>  gmLinearHorzOpposite (4) </summary>
		gmLinearHorzOpposite = 4,
		/// <summary>  gmLinearVert50 (5) </summary>
		gmLinearVert50 = 5,
		/// <summary>  gmLinearVert50Opposite (6) </summary>
		gmLinearVert50Opposite = 6,
		/// <summary>  gmLinearHorz50 (7) </summary>
		gmLinearHorz50 = 7,
		/// <summary>  gmLinearHorz50Opposite (8) </summary>
		gmLinearHorz50Opposite = 8,
		/// <summary>  gmLinearVertWave (9) </summary>
		gmLinearVertWave = 9,
		/// <summary>  gmLinearHorzWave (10) </summary>
		gmLinearHorzWave = 10,
		/// <summary>  gmDiagonalTopLeft (11) </summary>
		gmDiagonalTopLeft = 11,
		/// <summary>  gmDiagonalBottomLeft (12) </summary>
		gmDiagonalBottomLeft = 12,
		/// <summary>  gmDiagonalTopRight (13) </summary>
		gmDiagonalTopRight = 13,
		/// <summary>  gmDiagonalBottomRight (14) </summary>
		gmDiagonalBottomRight = 14,
		/// <summary>  gmRadialCenter (15) </summary>
		gmRadialCenter = 15,
		/// <summary>  gmRadialTopLeft (16) </summary>
		gmRadialTopLeft = 16,
		/// <summary>  gmRadialTopRight (17) </summary>
		gmRadialTopRight = 17,
		/// <summary>  gmRadialBottomLeft (18) </summary>
		gmRadialBottomLeft = 18,
		/// <summary>  gmRadialBottomRight (19) </summary>
		gmRadialBottomRight = 19,
		/// <summary>  gmRadialRectCenter (20) </summary>
		gmRadialRectCenter = 20,
		/// <summary>  gmRadialRectTopLeft (21) </summary>
		gmRadialRectTopLeft = 21,
		/// <summary>  gmRadialRectTopRight (22) </summary>
		gmRadialRectTopRight = 22,
		/// <summary>  gmRadialRectBottomLeft (23) </summary>
		gmRadialRectBottomLeft = 23,
		/// <summary>  gmRadialRectBottomRight (24) </summary>
		gmRadialRectBottomRight = 24,
		/// <summary>  gmDiamond (25) </summary>
		gmDiamond = 25,
	}
	
	/// <summary> TGradientMode Constants </summary>
	public static class TGradientModeConsts
	{
		/// <summary> TGradientMode. First enum value </summary>
		public const TGradientMode First = SCHInterfaces.TGradientMode.gmNone;
		/// <summary> TGradientMode. Last enum value </summary>
		public const TGradientMode Last = SCHInterfaces.TGradientMode.gmDiamond;
	}
	
	/// <summary> THotSpotLine </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE1006:Naming Styles", Justification = "Name matches with Melnotro implementation")]
	[StructLayout(LayoutKind.Sequential, Pack = 8)]
	public struct THotSpotLine
	{
		/// <summary>  Location (TLocation) </summary>
		public rt_basic.TLocation Location1;
		/// <summary>  Location (TLocation) </summary>
		public rt_basic.TLocation Location2;
	}
	
	/// <summary> TInteractiveEvent </summary>
	public enum TInteractiveEvent : byte 
	{
		/// <summary>  ieAllObjectsPlaced (0) </summary>
		ieAllObjectsPlaced = 0,
		/// <summary>  ieSingleObjectPlaced (1) </summary>
		ieSingleObjectPlaced = 1,
		/// <summary>  ieInteractiveProcessFinished (2) </summary>
		ieInteractiveProcessFinished = 2,
		/// <summary>  ieInteractiveProcessFinishing (3) </summary>
		ieInteractiveProcessFinishing = 3,
		// Another version's names (part 137's editors, which fire these events themselves), read as the
		// event of the same meaning: the object editor's finishing, placed (each object, all objects)
		// and edit-finished events; a callback waiting for the running process's end (its end, the
		// Return, Tab, click, right-click, refresh or cancel that ends it, its success or failure
		// telling which) waits for the process finished.
		ePlaceObjectEnding = ieInteractiveProcessFinishing,
		ePlaceObjectFinishing = ieSingleObjectPlaced,
		ePlaceObject = ieAllObjectsPlaced,
		eEditObject = ieInteractiveProcessFinished,
		HOOKED_END = ieInteractiveProcessFinished,
		PENDING_END = ieInteractiveProcessFinished,
		PLACING_END = ieInteractiveProcessFinished,
		ROLLOVER_END = ieInteractiveProcessFinished,
		SCHPLEDIT_END = ieInteractiveProcessFinished,
		CE_OperationEnd = ieInteractiveProcessFinished,
		CE_OperationAbandoned = ieInteractiveProcessFinished,
		IE_ProcessCompleted = ieInteractiveProcessFinished,
		eInteractiveEvent_Finish = ieInteractiveProcessFinished,
		ieFinish = ieInteractiveProcessFinished,
		iteObjectPlaced = ieInteractiveProcessFinished,
		EventType_Return = ieInteractiveProcessFinished,
		eInteractiveEvent_HitTab = ieInteractiveProcessFinished,
		eInteractiveEvent_LeftClick = ieInteractiveProcessFinished,
		MOUSE_LBUTTON_DOWN = ieInteractiveProcessFinished,
		eIE_Click = ieInteractiveProcessFinished,
		InteractiveEvent_MouseRight = ieInteractiveProcessFinished,
		ieButtonRight = ieInteractiveProcessFinished,
		eIE_Refresh = ieInteractiveProcessFinished,
		eIE_Escape = ieInteractiveProcessFinished,
		eInteractiveEventCancel = ieInteractiveProcessFinished,
		ieOnFinish = ieInteractiveProcessFinished,
		// Another version's event with no declared one of the same meaning: the wire mode toggled
		// while placing (part 137 tells the assistant, to change the cursor).
		eIE_PlacingAdjustCenter = 4,
	}
	
	/// <summary> TInteractiveEvent Constants </summary>
	public static class TInteractiveEventConsts
	{
		/// <summary> TInteractiveEvent. First enum value </summary>
		public const TInteractiveEvent First = SCHInterfaces.TInteractiveEvent.ieAllObjectsPlaced;
		/// <summary> TInteractiveEvent. Last enum value </summary>
		public const TInteractiveEvent Last = SCHInterfaces.TInteractiveEvent.eIE_PlacingAdjustCenter;
	}

	/// <summary> TMessageKind </summary>
	public enum TMessageKind : byte 
	{
		/// <summary>  mkInfo (0) </summary>
		mkInfo = 0,
		/// <summary>  mkWarning (1) </summary>
		mkWarning = 1,
		/// <summary>  mkError (2) </summary>
		mkError = 2,
	}
	
	/// <summary> TMessageKind Constants </summary>
	public static class TMessageKindConsts
	{
		/// <summary> TMessageKind. First enum value </summary>
		public const TMessageKind First = SCHInterfaces.TMessageKind.mkInfo;
		/// <summary> TMessageKind. Last enum value </summary>
		public const TMessageKind Last = SCHInterfaces.TMessageKind.mkError;
	}
	
	/// <summary> TNetTopology </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1707:Identifiers should not contain underscores", Justification = "Name matches with Melnotro implementation")]
	public enum TNetTopology : byte 
	{
		/// <summary>  eNetTopologyXBias (0) </summary>
		eNetTopologyXBias = 0,
		/// <summary>  eNetTopologyYBias (1) </summary>
		eNetTopologyYBias = 1,
		/// <summary>  eNetTopologyShortest (2) </summary>
		eNetTopologyShortest = 2,
		/// <summary>  eNetTopologyDaisyChain (3) </summary>
		eNetTopologyDaisyChain = 3,
		/// <summary>  eNetTopologyMinDaisyChain (4) </summary>
		eNetTopologyMinDaisyChain = 4,
		/// <summary>  eNetTopologyStartEndDaisy (5) </summary>
		eNetTopologyStartEndDaisy = 5,
		/// <summary>  eNetTopologyStartStarPoint (6) </summary>
		eNetTopologyStartStarPoint = 6,

		// A kind 181's files read that this version lacked.
		eNetTopology_Custom = 7,
	}
	
	/// <summary> TNetTopology Constants </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1724:Type names should not match namespaces", Justification = "Name matches with Melnotro implementation")]
	public static class TNetTopologyConsts
	{
		/// <summary> TNetTopology. First enum value </summary>
		public const TNetTopology First = SCHInterfaces.TNetTopology.eNetTopologyXBias;
		/// <summary> TNetTopology. Last enum value </summary>
		public const TNetTopology Last = SCHInterfaces.TNetTopology.eNetTopology_Custom;
	}
	
	/// <summary> TPhysicalModelViewSide </summary>
	public enum TPhysicalModelViewSide : byte 
	{
		/// <summary>  eFrontView (0) </summary>
		eFrontView = 0,
		/// <summary>  eLeftSideView (1) </summary>
		eLeftSideView = 1,
		/// <summary>  eRightSideView (2) </summary>
		eRightSideView = 2,
		/// <summary>  eTopView (3) </summary>
		eTopView = 3,
		/// <summary>  eBottomView (4) </summary>
		eBottomView = 4,
		/// <summary>  eRearView (5) </summary>
		eRearView = 5,
		/// <summary>  eTopLeftBackView (6) </summary>
		eTopLeftBackView = 6,
		/// <summary>  eTopLeftFrontView (7) </summary>
		eTopLeftFrontView = 7,
		/// <summary>  eTopRightBackView (8) </summary>
		eTopRightBackView = 8,
		/// <summary>  eTopRightFrontView (9) </summary>
		eTopRightFrontView = 9,
		/// <summary>  eBottomLeftBackView (10) </summary>
		eBottomLeftBackView = 10,
		/// <summary>  eBottomLeftFrontView (11) </summary>
		eBottomLeftFrontView = 11,
		/// <summary>  eBottomRightBackView (12) </summary>
		eBottomRightBackView = 12,
		/// <summary>  eBottomRightFrontView (13) </summary>
		eBottomRightFrontView = 13,
		eSideBack = 14,
		eSideIsometricAPfun = 15,
		eSideIsometricBPfun = 16,
		eSideIsometricCPfun = 17,
		eSideIsometricDPfun = 18,
		eSideIsometricALfun = 19,
		eSideIsometricBLfun = 20,
		eSideIsometricCLfun = 21,
		eSideIsometricDLfun = 22,
		TPMVS_Auto = 23,
		C_SCH_MODEL_VIEWSIDE_TOP = 24,
		C_SCH_MODEL_VIEWSIDE_BOTTOM = 25,
		C_SCH_MODEL_VIEWSIDE_FRONT = 26,
		C_SCH_MODEL_VIEWSIDE_BACK = 27,
		C_SCH_MODEL_VIEWSIDE_LEFT = 28,
		C_SCH_MODEL_VIEWSIDE_RIGHT = 29,
		C_SCH_MODEL_VIEWSIDE_TOP_LEFT_FRONT_NE = 30,
		C_SCH_MODEL_VIEWSIDE_TOP_LEFT_FRONT = 31,
		C_SCH_MODEL_VIEWSIDE_TOP_RIGHT_FRONT_NE = 32,
		C_SCH_MODEL_VIEWSIDE_TOP_RIGHT_FRONT = 33,
		C_SCH_MODEL_VIEWSIDE_BOTTOM_LEFT_BACK_SW = 34,
		C_SCH_MODEL_VIEWSIDE_BOTTOM_LEFT_BACK = 35,
		C_SCH_MODEL_VIEWSIDE_BOTTOM_RIGHT_BACK_SW = 36,
		C_SCH_MODEL_VIEWSIDE_BOTTOM_RIGHT_BACK = 37
	}
	
	/// <summary> TPhysicalModelViewSide Constants </summary>
	public static class TPhysicalModelViewSideConsts
	{
		/// <summary> TPhysicalModelViewSide. First enum value </summary>
		public const TPhysicalModelViewSide First = SCHInterfaces.TPhysicalModelViewSide.eFrontView;
		/// <summary> TPhysicalModelViewSide. Last enum value </summary>
		public const TPhysicalModelViewSide Last = SCHInterfaces.TPhysicalModelViewSide.C_SCH_MODEL_VIEWSIDE_BOTTOM_RIGHT_BACK;
	}
	
	/// <summary> TPhysicalModelViewType </summary>
	public enum TPhysicalModelViewType : byte 
	{
		/// <summary>  ePhysicalView (0) </summary>
		ePhysicalView = 0,
		/// <summary>  eLineView (1) </summary>
		eLineView = 1,
		ePhysicalModelImage = 2
	}
	
	/// <summary> TPhysicalModelViewType Constants </summary>
	public static class TPhysicalModelViewTypeConsts
	{
		/// <summary> TPhysicalModelViewType. First enum value </summary>
		public const TPhysicalModelViewType First = SCHInterfaces.TPhysicalModelViewType.ePhysicalView;
		/// <summary> TPhysicalModelViewType. Last enum value </summary>
		public const TPhysicalModelViewType Last = SCHInterfaces.TPhysicalModelViewType.ePhysicalModelImage;
	}
	
	/// <summary> TRadiusMode </summary>
	public enum TRadiusMode : byte 
	{
		/// <summary>  rmAbsolute (0) </summary>
		rmAbsolute = 0,
		/// <summary>  rmPercentage (1) </summary>
		rmPercentage = 1,
	}
	
	/// <summary> TRadiusMode Constants </summary>
	public static class TRadiusModeConsts
	{
		/// <summary> TRadiusMode. First enum value </summary>
		public const TRadiusMode First = SCHInterfaces.TRadiusMode.rmAbsolute;
		/// <summary> TRadiusMode. Last enum value </summary>
		public const TRadiusMode Last = SCHInterfaces.TRadiusMode.rmPercentage;
	}
	
	/// <summary> TRoutePriority </summary>
	public enum TRoutePriority : byte 
	{
		/// <summary>  eRoutePriorityHighest (0) </summary>
		eRoutePriorityHighest = 0,
		/// <summary>  eRoutePriorityHigh (1) </summary>
		eRoutePriorityHigh = 1,
		/// <summary>  eRoutePriorityMedium (2) </summary>
		eRoutePriorityMedium = 2,
		/// <summary>  eRoutePriorityLow (3) </summary>
		eRoutePriorityLow = 3,
		/// <summary>  eRoutePriorityLowest (4) </summary>
		eRoutePriorityLowest = 4,
	}
	
	/// <summary> TRoutePriority Constants </summary>
	public static class TRoutePriorityConsts
	{
		/// <summary> TRoutePriority. First enum value </summary>
		public const TRoutePriority First = SCHInterfaces.TRoutePriority.eRoutePriorityHighest;
		/// <summary> TRoutePriority. Last enum value </summary>
		public const TRoutePriority Last = SCHInterfaces.TRoutePriority.eRoutePriorityLowest;
	}
	
	/// <summary> TShapeEffectType </summary>
	public enum TShapeEffectType : byte 
	{
		/// <summary>  eShapeType_Rectangle (0) </summary>
		eShapeType_Rectangle = 0,
		/// <summary>  eShapeType_RoundRect (1) </summary>
		eShapeType_RoundRect = 1,
		/// <summary>  eShapeType_Ellipse (2) </summary>
		eShapeType_Ellipse = 2,
		/// <summary>  eShapeType_Polygon (3) </summary>
		eShapeType_Polygon = 3,
		/// <summary>  eShapeType_Pie (4) </summary>
		eShapeType_Pie = 4,
		/// <summary>  eShapeType_None (5) </summary>
		eShapeType_None = 5,
	}
	
	/// <summary> TShapeEffectType Constants </summary>
	public static class TShapeEffectTypeConsts
	{
		/// <summary> TShapeEffectType. First enum value </summary>
		public const TShapeEffectType First = SCHInterfaces.TShapeEffectType.eShapeType_Rectangle;
		/// <summary> TShapeEffectType. Last enum value </summary>
		public const TShapeEffectType Last = SCHInterfaces.TShapeEffectType.eShapeType_None;
	}
	
	/// <summary> TSizeChangeDirection </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1717:Only FlagsAttribute enums should have plural names", Justification = "Name matches with Melnotro implementation")]
	public enum TSizeChangeDirection : byte 
	{
		/// <summary>  cdLeftTop (0) </summary>
		cdLeftTop = 0,
		/// <summary>  cdTop (1) </summary>
		cdTop = 1,
		/// <summary>  cdTopRight (2) </summary>
		cdTopRight = 2,
		/// <summary>  cdRight (3) </summary>
		cdRight = 3,
		/// <summary>  cdRightBottom (4) </summary>
		cdRightBottom = 4,
		/// <summary>  cdBottom (5) </summary>
		cdBottom = 5,
		/// <summary>  cdBottomLeft (6) </summary>
		cdBottomLeft = 6,
		/// <summary>  cdLeft (7) </summary>
		cdLeft = 7,
		// Another version's names (part 137's rectangle and image editors), read as the direction of the same meaning.
		eScdTopLeft = cdLeftTop,
		eScdTop = cdTop,
		eScdTopRight = cdTopRight,
		scdRightAndTop = cdTopRight,
		eScdRight = cdRight,
		eScdBottomRight = cdRightBottom,
		eScdBottom = cdBottom,
		eScdBottomLeft = cdBottomLeft,
		eScdLeft = cdLeft,
	}
	
	/// <summary> TSizeChangeDirection Constants </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Naming", "CA1724:Type names should not match namespaces", Justification = "Name matches with Melnotro implementation")]
	public static class TSizeChangeDirectionConsts
	{
		/// <summary> TSizeChangeDirection. First enum value </summary>
		public const TSizeChangeDirection First = SCHInterfaces.TSizeChangeDirection.cdLeftTop;
		/// <summary> TSizeChangeDirection. Last enum value </summary>
		public const TSizeChangeDirection Last = SCHInterfaces.TSizeChangeDirection.cdLeft;
	}

	/// <summary> TStyleOrientation </summary>
	public enum TStyleOrientation : byte 
	{
		/// <summary>  soBottom (0) </summary>
		soBottom = 0,
		/// <summary>  soRight (1) </summary>
		soRight = 1,
		/// <summary>  soTop (2) </summary>
		soTop = 2,
		/// <summary>  soLeft (3) </summary>
		soLeft = 3,
	}
	
	/// <summary> TStyleOrientation Constants </summary>
	public static class TStyleOrientationConsts
	{
		/// <summary> TStyleOrientation. First enum value </summary>
		public const TStyleOrientation First = SCHInterfaces.TStyleOrientation.soBottom;
		/// <summary> TStyleOrientation. Last enum value </summary>
		public const TStyleOrientation Last = SCHInterfaces.TStyleOrientation.soLeft;
	}
	
	/// <summary> TUndoActionCode </summary>
	public enum TUndoActionCode : byte 
	{
		/// <summary>  eUndoRedo_Place (0) </summary>
		eUndoRedo_Place = 0,
		/// <summary>  eUndoRedo_Delete (1) </summary>
		eUndoRedo_Delete = 1,
		/// <summary>  eUndoRedo_Modify (2) </summary>
		eUndoRedo_Modify = 2,
		/// <summary>  eUndoRedo_ToggleSelection (3) </summary>
		eUndoRedo_ToggleSelection = 3,
		/// <summary>  eUndoRedo_PositionInWarehouse (4) </summary>
		eUndoRedo_PositionInWarehouse = 4,
		/// <summary>  eUndoRedo_MoveByXY (5) </summary>
		eUndoRedo_MoveByXY = 5,
		/// <summary>  eUndoRedo_Color (6) </summary>
		eUndoRedo_Color = 6,
		UNDO_ACTION_OBJECT_REPLACED = 7,
		NoEvent = 8
	}
	
	/// <summary> TUndoActionCode Constants </summary>
	public static class TUndoActionCodeConsts
	{
		/// <summary> TUndoActionCode. First enum value </summary>
		public const TUndoActionCode First = SCHInterfaces.TUndoActionCode.eUndoRedo_Place;
		/// <summary> TUndoActionCode. Last enum value </summary>
		public const TUndoActionCode Last = SCHInterfaces.TUndoActionCode.NoEvent;
	}
	#endregion
}
