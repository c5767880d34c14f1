/*
 * Declares COM interop views, keyed by GUID, of native PCB objects: custom pad shapes per layer,
 * their shape info and parameter sets, a shape store, custom thermal reliefs, and
 * design-rule-check results with an aggregator for them. No managed logic lives here; each call
 * passes straight through to the native object. All interfaces derive from IUnknown, so the native
 * side is reached through vtable slots, and the runtime converts arguments and results as the
 * MarshalAs attributes direct.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
	/// <summary>
	/// With InterfaceIsIUnknown the runtime calls members by slot position in declaration order,
	/// not by name, so inserting, removing or reordering a member shifts every later slot and
	/// silently calls the wrong native function; the Guid is the identity used when the runtime
	/// queries a native object for this interface.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("FF554F62-0E5D-4A79-8AB0-676D666D6C44")]
	public interface IPCB_CustomPadShape
	{
		/// <summary>
		/// The returned interface pointer is wrapped in a runtime callable wrapper for managed use;
		/// a null native pointer comes back as null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_GeometricPolygon ConstructCustomPadShape(Basic.TV7_Layer argLayer, [In][MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argInvolvedPrimitives);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_Primitive GetProperty_CustomShape(Basic.TV7_Layer argLayer);

		void SetProperty_CustomShape(Basic.TV7_Layer argLayer, [In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argShape);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_Region GetState_RegionShapeOnLayer(Basic.TV7_Layer argLayer);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_Primitive GetState_ExtractedPrimitiveOnLayer(Basic.TV7_Layer argLayer);

		TShapeSubKind GetProperty_CustomShapeKind(Basic.TV7_Layer argLayer);

		void SetProperty_CustomShapeKind(Basic.TV7_Layer argLayer, [In] TShapeSubKind argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_CustomShapeInfo GetState_CustomShapeInfo(Basic.TV7_Layer argLayer);

		void EditShapeOnLayer(Basic.TV7_Layer argLayer);

		void ResetMaskShapes();

		void SetCustomShapeDefaultsOnLayer(Basic.TV7_Layer argLayer);

		void SetProperty_CustomPolyShape([In] Basic.TV7_Layer argLayer, [In][MarshalAs(UnmanagedType.Interface)] IPCB_RegionShape argValue);
	}

	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("F336905A-3C6E-483F-872D-D1E28077DC1C")]
	public interface IPCB_CustomShapeDonutParameters
	{
		/// <summary>
		/// Each getter and setter is its own vtable slot, so a pair counts as two slots when
		/// matching the native layout.
		/// </summary>
		int GetSatete_Width();

		void SetSatete_Width([In] int argValue);

		int GetSatete_OuterDiameter();

		void SetSatete_OuterDiameter([In] int argValue);
	}

	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("ADD6C659-02EC-433B-AF35-2E51C8EC0530")]
	public interface IPCB_CustomShapeInfo
	{
		/// <summary>
		/// An IntPtr result is handed over as a bare address: the runtime neither wraps it nor
		/// reference-counts it, so managed code cannot call through it without further conversion.
		/// </summary>
		IntPtr I_ObjectAddress();

		TShapeSubKind GetState_ShapeKind();

		void SetState_ShapeKind([In] TShapeSubKind argValue);

		void CopyTo([In][MarshalAs(UnmanagedType.Interface)] IPCB_CustomShapeInfo argDest);

		/// <summary>
		/// The result is typed only as object, so callers must cast it to the specific parameters
		/// interface they expect; if the native object does not support that interface, the cast
		/// throws InvalidCastException.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetState_CustomShapeParameters();

		/// <summary>
		/// Plain string parameters on an interface method marshal as BSTR by default; [In] means
		/// nothing the callee does to the marshaled copy flows back.
		/// </summary>
		void ExportToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IWideParameterList argParameters, [In] string argPrefix);

		void ImportFromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IWideParameterList argParameters, [In] string argPrefix);
	}

	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("89226F3B-7C63-4756-B86B-631A11DBA444")]
	public interface IPCB_CustomShapeRectParameters
	{
		/// <summary>
		/// I1 marshals the bool as a single byte; without it the runtime would use the four-byte
		/// Win32 BOOL and misread the native return value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_CornerEnabled([In] TRectCorner argCorner);

		void SetState_CornerEnabled([In] TRectCorner argCorner, [In][MarshalAs(UnmanagedType.I1)] bool argValue);
	}

	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("6248AD64-85BC-4E95-9C43-57CD80ED26FC")]
	public interface IPCB_CustomShapeStorage
	{
		/// <summary>
		/// Like I_ObjectAddress, this returns a raw pointer that the runtime does not wrap or
		/// reference-count.
		/// </summary>
		IntPtr GetState_CustomShape(int argIndex);

		int GetState_CustomShapeCount();

		void CollectCustomShapes();
	}

	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("39223517-7458-4548-A876-6B04B662F70D")]
	public interface IPCB_CustomThermalRelief
	{
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_RegionShape GetShapeForCustomRelief([In] Basic.TV7_Layer argLayer);

		void ClearCustomRelief([In] Basic.TV7_Layer argLayer);

		/// <summary>
		/// TCoordPoint is copied by value into the call, so the native side cannot alter the
		/// caller's point.
		/// </summary>
		void AddCustomReliefAt([In] Basic.TV7_Layer argLayer, [In][MarshalAs(UnmanagedType.Interface)] IPCB_RegionShape argShape, [In] TCoordPoint argLocation);

		void RemoveCustomReliefAt([In] Basic.TV7_Layer argLayer, [In][MarshalAs(UnmanagedType.Interface)] IPCB_RegionShape argShape, [In] TCoordPoint argLocation);

		void AddCustomRelief([In] Basic.TV7_Layer argLayer, [In] int argEdgeIndex, [In] double argParameter);

		void RemoveCustomRelief([In] Basic.TV7_Layer argLayer, [In] int argEdgeIndex, [In] double argParameter);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_CustomThermalReliefInfo GetCustomThermalReliefInfo([In] Basic.TV7_Layer argLayer);

		void ExportCustomReliefToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IWideParameterList argParameters);

		void ImportCustomReliefFromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IWideParameterList argParameters);
	}

	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("6EF0F505-A866-4AD3-8492-94B2ADF4757C")]
	public interface IPCB_CustomThermalReliefInfo
	{
		TCoordPoint GetState_ThermalRelieafLocation(int argIndex);

		int ThermalRelieafsCount();
	}

	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("35CEC84B-F7BE-4BF5-9F17-05D2A0C0D4FE")]
	public interface IPCB_DRCBinaryResult : IPCB_DRCResult
	{
		/// <summary>
		/// For IUnknown-based interfaces the runtime does not carry inherited members into the
		/// derived vtable, so every IPCB_DRCResult member is redeclared here with new, in the base
		/// order, before the added member; dropping or reordering them would shift GetState_Prim2
		/// into a wrong slot.
		/// </summary>
		new int GetState_CheckResult();

		[return: MarshalAs(UnmanagedType.Interface)]
		new IPCB_Rule GetState_Rule();

		/// <summary>
		/// The marshaler turns the returned BSTR into a managed string and frees the native copy.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetState_ScopeObjectID();

		[return: MarshalAs(UnmanagedType.Interface)]
		new IPCB_Violation GetState_Violation();

		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetState_ScopeObjectName();

		new TObjectId GetState_ScopeObjectKind();

		[return: MarshalAs(UnmanagedType.Interface)]
		new IPCB_Primitive GetState_Prim1();

		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetState_IsBinary();

		/// <summary>
		/// This member is the only one beyond the base interface and sits after all of its slots.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_Primitive GetState_Prim2();
	}

	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("3770F9BD-6D12-4566-A179-B79FE5655B4E")]
	public interface IPCB_DRCResult
	{
		int GetState_CheckResult();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_Rule GetState_Rule();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ScopeObjectID();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_Violation GetState_Violation();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ScopeObjectName();

		TObjectId GetState_ScopeObjectKind();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_Primitive GetState_Prim1();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsBinary();
	}

	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("73DB0F12-A322-48DC-AF07-DC6A9AD4E182")]
	public interface IPCB_DRCResultAggregator
	{
		/// <summary>
		/// When the handler is a managed object, the runtime hands native code a COM callable
		/// wrapper around it.
		/// </summary>
		void RegisterCheckNotificationHandler([In][MarshalAs(UnmanagedType.Interface)] IRuleCheckNotificationHandler argHandler);

		void UnregisterCheckNotificationHandler([In][MarshalAs(UnmanagedType.Interface)] IRuleCheckNotificationHandler argHandler);

		void BeginUpdate();

		void EndUpdate();

		void ClearBinaryResults();
	}

	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("D19E8258-86B0-4BED-A8FA-C22CE1519547")]
	public interface IPCB_DRCResultSingleValue : IPCB_DRCResult
	{
		/// <summary>
		/// The base members are redeclared here for the same vtable reason as in
		/// IPCB_DRCBinaryResult, keeping GetState_Value in the slot right after them.
		/// </summary>
		new int GetState_CheckResult();

		[return: MarshalAs(UnmanagedType.Interface)]
		new IPCB_Rule GetState_Rule();

		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetState_ScopeObjectID();

		[return: MarshalAs(UnmanagedType.Interface)]
		new IPCB_Violation GetState_Violation();

		[return: MarshalAs(UnmanagedType.BStr)]
		new string GetState_ScopeObjectName();

		new TObjectId GetState_ScopeObjectKind();

		[return: MarshalAs(UnmanagedType.Interface)]
		new IPCB_Primitive GetState_Prim1();

		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetState_IsBinary();

		/// <summary>
		/// This member is added after the eight redeclared base members, so it occupies the ninth
		/// slot past IUnknown.
		/// </summary>
		int GetState_Value();
	}
}
