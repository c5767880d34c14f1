using System;
using System.Runtime.InteropServices;
using Microsoft.CSharp.RuntimeBinder;
using Melnotro.Edp.Interfaces;
using Melnotro.Pcb.DataModel.Net.Common;
using Melnotro.Edp.Classes;
using Melnotro.Dxp.Interfaces;
using PCBDataModel.Interfaces;
namespace GenericViolation_intf
{
	/// <summary>
	/// Interface IViolationImplementation
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("828ff159-cf7a-59dd-9c0a-97133711e0b5")]
	public interface IViolationImplementation : AbstractViolation_intf.IAbstractViolationImplementation, Datalib0_intf.IPrimitiveImplementation
	{

		#region Методы

		/// <summary>
		/// Старый метод
		/// Get_Object
		/// </summary>
		/// <returns>nint</returns>
		nint GetOrCreateNativeWrapper();

		/// <summary>
		/// Старый метод
		/// Set_Object
		/// </summary>
		/// <param name="argValue">nint</param>
		void SetNativeWrapper(
			IntPtr argValue);

		/// <summary>
		/// Старый метод
		/// Get_IObject
		/// </summary>
		/// <returns>object</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();

		/// <summary>
		/// Старый метод
		/// Set_IObject
		/// </summary>
		/// <param name="argValue">object</param>
		void SetManagedWrapper(
			[In] [MarshalAs(UnmanagedType.Interface)]  object argValue);

		/// <summary>
		/// DoDispose
		/// </summary>
		/// <param name="argDestroyNativeWrapper">bool</param>
		void DoDispose(
			[MarshalAs(UnmanagedType.I1)]  bool argDestroyNativeWrapper);

		/// <summary>
		/// Старый метод
		/// Get_LastState
		/// </summary>
		/// <returns>ContainedObject_intf.IContainedObjectImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

		/// <summary>
		/// Старый метод
		/// Get_vQuadTreeNode
		/// </summary>
		/// <returns>nint</returns>
		nint GetProperty_vQuadTreeNode();

		/// <summary>
		/// Старый метод
		/// Set_vQuadTreeNode
		/// </summary>
		/// <param name="argValue">nint</param>
		void SetProperty_vQuadTreeNode(
			[In]  nint argValue);

		/// <summary>
		/// Replicate
		/// </summary>
		/// <param name="argCopyMode">RT_PCB.TCopyMode</param>
		/// <returns>ContainedObject_intf.IContainedObjectImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation Replicate(
			RT_PCB.TCopyMode argCopyMode);

		/// <summary>
		/// CopyTo
		/// </summary>
		/// <param name="argP">ContainedObject_intf.IContainedObjectImplementation</param>
		/// <param name="argCopyMode">RT_PCB.TCopyMode</param>
		void CopyTo(
			[In] [MarshalAs(UnmanagedType.Interface)]  ContainedObject_intf.IContainedObjectImplementation argP,
			RT_PCB.TCopyMode argCopyMode);

		/// <summary>
		/// PushSelfOnly
		/// </summary>
		void PushSelfOnly();

		/// <summary>
		/// PushState
		/// </summary>
		/// <param name="argCopyMode">RT_PCB.TCopyMode</param>
		void PushState(
			RT_PCB.TCopyMode argCopyMode);

		/// <summary>
		/// PopState
		/// </summary>
		void PopState();

		/// <summary>
		/// ClearLastState
		/// </summary>
		void ClearLastState();

		/// <summary>
		/// Старый метод
		/// Get_State_BoundingRectangle
		/// </summary>
		/// <param name="argLowX">int&amp;</param>
		/// <param name="argLowY">int&amp;</param>
		/// <param name="argHighX">int&amp;</param>
		/// <param name="argHighY">int&amp;</param>
		void GetState_BoundingRectangle(
			ref int argLowX,
			ref int argLowY,
			ref int argHighX,
			ref int argHighY);

		/// <summary>
		/// Старый метод
		/// Get_BoundingRectangle
		/// </summary>
		/// <returns>RT_PCB.TCoordRectWrapper</returns>
		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

		/// <summary>
		/// InitAfterCreation
		/// </summary>
		void InitAfterCreation();

		/// <summary>
		/// InitAfterCreation
		/// </summary>
		/// <param name="argDMPrimitive">PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive</param>
		void InitAfterCreation(
			[In] [MarshalAs(UnmanagedType.Interface)]  PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

		/// <summary>
		/// Старый метод
		/// Get_InstanceD_OwnerBoard
		/// </summary>
		/// <returns>Datalib0_intf.IPrimitiveImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

		/// <summary>
		/// Старый метод
		/// Set_InstanceD_OwnerBoard
		/// </summary>
		/// <param name="argValue">Datalib0_intf.IPrimitiveImplementation</param>
		void SetInstance_OwnerBoard(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// GetGuid
		/// </summary>
		/// <returns>Guid</returns>
		Guid GetGuid();

		/// <summary>
		/// SetGuid
		/// </summary>
		/// <param name="argGuid">Guid</param>
		void SetGuid(
			[In]  Guid argGuid);

		/// <summary>
		/// SetBitField1
		/// </summary>
		/// <param name="argMask">ushort</param>
		void SetBitField1(
			ushort argMask);

		/// <summary>
		/// SetBitField2
		/// </summary>
		/// <param name="argMask">byte</param>
		void SetBitField2(
			byte argMask);

		/// <summary>
		/// SetBitField3
		/// </summary>
		/// <param name="argMask">ushort</param>
		void SetBitField3(
			ushort argMask);

		/// <summary>
		/// Старый метод
		/// Get_InSelectionMemory
		/// </summary>
		/// <param name="argMemoryIndex">int</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(
			int argMemoryIndex);

		/// <summary>
		/// Старый метод
		/// Set_InSelectionMemory
		/// </summary>
		/// <param name="argMemoryIndex">int</param>
		/// <param name="argValue">bool</param>
		void SetProperty_InSelectionMemory(
			int argMemoryIndex,
			[MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Get_IsPreRoute
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();

		/// <summary>
		/// Старый метод
		/// Set_IsPreRoute
		/// </summary>
		/// <param name="argValue">bool</param>
		void SetProperty_IsPreRoute(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Get_DanglingEnd1
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd1();

		/// <summary>
		/// Старый метод
		/// Get_DanglingEnd2
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd2();

		/// <summary>
		/// Старый метод
		/// Set_DanglingEnd1
		/// </summary>
		/// <param name="argValue">bool</param>
		void SetProperty_DanglingEnd1(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Set_DanglingEnd2
		/// </summary>
		/// <param name="argValue">bool</param>
		void SetProperty_DanglingEnd2(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Get_ForceHollowDashedDraw
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowDashedDraw();

		/// <summary>
		/// Старый метод
		/// Set_ForceHollowDashedDraw
		/// </summary>
		/// <param name="argValue">bool</param>
		void SetProperty_ForceHollowDashedDraw(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Get_ForceHollowHatchedDraw
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowHatchedDraw();

		/// <summary>
		/// Старый метод
		/// Set_ForceHollowHatchedDraw
		/// </summary>
		/// <param name="argValue">bool</param>
		void SetProperty_ForceHollowHatchedDraw(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Get_WasInBoard
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_WasInBoard();

		/// <summary>
		/// Старый метод
		/// Get_InBackground
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InBackground();

		/// <summary>
		/// Старый метод
		/// Set_InBackground
		/// </summary>
		/// <param name="argValue">bool</param>
		void SetProperty_InBackground(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Get_State_LayerKindMap
		/// </summary>
		/// <returns>RT_PCB.IMechanicalLayerKindMap</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

		/// <summary>
		/// Старый метод
		/// Set_State_LayerKindMap
		/// </summary>
		/// <param name="argValue">RT_PCB.IMechanicalLayerKindMap</param>
		void SetState_LayerKindMap(
			[In] [MarshalAs(UnmanagedType.Interface)]  RT_PCB.IMechanicalLayerKindMap argValue);

		/// <summary>
		/// Старый метод
		/// Get_BitField1
		/// </summary>
		/// <returns>ushort</returns>
		ushort GetBitField1();

		/// <summary>
		/// Старый метод
		/// Get_State_BitField2
		/// </summary>
		/// <returns>byte</returns>
		byte GetState_BitField2();

		/// <summary>
		/// Старый метод
		/// Get_State_BitField3
		/// </summary>
		/// <returns>ushort</returns>
		ushort GetState_BitField3();

		/// <summary>
		/// Старый метод
		/// Get_State_IndexForSave
		/// </summary>
		/// <returns>int</returns>
		int GetState_IndexForSave();

		/// <summary>
		/// Старый метод
		/// Get_State_InDRCCheck
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_InDRCCheck();

		/// <summary>
		/// Старый метод
		/// Get_State_LocalUniqueID
		/// </summary>
		/// <returns>uint</returns>
		uint GetState_LocalUniqueID();

		/// <summary>
		/// Старый метод
		/// Get_State_vIndex
		/// </summary>
		/// <returns>ushort</returns>
		ushort GetState_vIndex();

		/// <summary>
		/// Старый метод
		/// Get_State_vTag
		/// </summary>
		/// <returns>ushort</returns>
		ushort GetState_vTag();

		/// <summary>
		/// Старый метод
		/// Set_State_IndexForSave
		/// </summary>
		/// <param name="argValue">int</param>
		void SetState_IndexForSave(
			[In] int argValue);

		/// <summary>
		/// Старый метод
		/// Set_State_vIndex
		/// </summary>
		/// <param name="argValue">ushort</param>
		void SetState_vIndex(
			[In] ushort argValue);

		/// <summary>
		/// Старый метод
		/// Set_State_vTag
		/// </summary>
		/// <param name="argValue">ushort</param>
		void SetState_vTag(
			[In] ushort argValue);

		/// <summary>
		/// Старый метод
		/// Set_State_InDRCCheck
		/// </summary>
		/// <param name="argValue">bool</param>
		void SetState_InDRCCheck(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Get_State_PasteMaskExpansionModeDirect
		/// </summary>
		/// <returns>RT_PCB.TMaskExpansionMode</returns>
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

		/// <summary>
		/// Старый метод
		/// Set_State_PasteMaskExpansionModeDirect
		/// </summary>
		/// <param name="argValue">RT_PCB.TMaskExpansionMode</param>
		void SetState_PasteMaskExpansionModeDirect(
			[In] RT_PCB.TMaskExpansionMode argValue);

		/// <summary>
		/// Старый метод
		/// Get_State_PasteMaskManualExpansionDirect
		/// </summary>
		/// <returns>int</returns>
		int GetState_PasteMaskManualExpansionDirect();

		/// <summary>
		/// Старый метод
		/// Set_State_PasteMaskManualExpansionDirect
		/// </summary>
		/// <param name="argValue">int</param>
		void SetState_PasteMaskManualExpansionDirect(
			[In] int argValue);

		/// <summary>
		/// Старый метод
		/// Get_State_SolderMaskExpansionModeDirect
		/// </summary>
		/// <returns>RT_PCB.TMaskExpansionMode</returns>
		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

		/// <summary>
		/// Старый метод
		/// Set_State_SolderMaskExpansionModeDirect
		/// </summary>
		/// <param name="argValue">RT_PCB.TMaskExpansionMode</param>
		void SetState_SolderMaskExpansionModeDirect(
			[In] RT_PCB.TMaskExpansionMode argValue);

		/// <summary>
		/// Старый метод
		/// Get_State_SolderMaskManualExpansionDirect
		/// </summary>
		/// <returns>int</returns>
		int GetState_SolderMaskManualExpansionDirect();

		/// <summary>
		/// Старый метод
		/// Set_State_SolderMaskManualExpansionDirect
		/// </summary>
		/// <param name="argValue">int</param>
		void SetState_SolderMaskManualExpansionDirect(
			[In] int argValue);

		/// <summary>
		/// Старый метод
		/// Get_DMPrimitive
		/// </summary>
		/// <returns>PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

		/// <summary>
		/// Старый метод
		/// Get_State_PasteMaskExpansion
		/// </summary>
		/// <returns>int</returns>
		int GetState_PasteMaskExpansion();

		/// <summary>
		/// Старый метод
		/// Get_State_PasteMaskManualExpansion
		/// </summary>
		/// <returns>int</returns>
		int GetState_PasteMaskManualExpansion();

		/// <summary>
		/// Старый метод
		/// Get_State_PasteMaskExpansionMode
		/// </summary>
		/// <returns>RT_PCB.TMaskExpansionMode</returns>
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

		/// <summary>
		/// Старый метод
		/// Get_State_SolderMaskExpansion
		/// </summary>
		/// <returns>int</returns>
		int GetState_SolderMaskExpansion();

		/// <summary>
		/// Старый метод
		/// Get_State_SolderMaskManualExpansion
		/// </summary>
		/// <returns>int</returns>
		int GetState_SolderMaskManualExpansion();

		/// <summary>
		/// Старый метод
		/// Get_State_SolderMaskExpansionMode
		/// </summary>
		/// <returns>RT_PCB.TMaskExpansionMode</returns>
		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

		/// <summary>
		/// Старый метод
		/// Set_State_PasteMaskExpansion
		/// </summary>
		/// <param name="argValue">int</param>
		void SetState_PasteMaskExpansion(
			int argValue);

		/// <summary>
		/// Старый метод
		/// Set_State_PasteMaskManualExpansion
		/// </summary>
		/// <param name="argValue">int</param>
		void SetState_PasteMaskManualExpansion(
			int argValue);

		/// <summary>
		/// Старый метод
		/// Set_State_PasteMaskExpansionMode
		/// </summary>
		/// <param name="argValue">RT_PCB.TMaskExpansionMode</param>
		void SetState_PasteMaskExpansionMode(
			RT_PCB.TMaskExpansionMode argValue);

		/// <summary>
		/// Старый метод
		/// Set_State_SolderMaskExpansion
		/// </summary>
		/// <param name="argValue">int</param>
		void SetState_SolderMaskExpansion(
			int argValue);

		/// <summary>
		/// Старый метод
		/// Set_State_SolderMaskManualExpansion
		/// </summary>
		/// <param name="argValue">int</param>
		void SetState_SolderMaskManualExpansion(
			int argValue);

		/// <summary>
		/// Старый метод
		/// Set_State_SolderMaskExpansionMode
		/// </summary>
		/// <param name="argValue">RT_PCB.TMaskExpansionMode</param>
		void SetState_SolderMaskExpansionMode(
			RT_PCB.TMaskExpansionMode argValue);

		/// <summary>
		/// Старый метод
		/// Get_Enabled
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled();

		/// <summary>
		/// Старый метод
		/// Get_Enabled_Direct
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_Direct();

		/// <summary>
		/// Старый метод
		/// Get_Enabled_vNet
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vNet();

		/// <summary>
		/// Старый метод
		/// Get_Enabled_vPolygon
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vPolygon();

		/// <summary>
		/// Старый метод
		/// Get_Enabled_vComponent
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vComponent();

		/// <summary>
		/// Старый метод
		/// Get_Enabled_vCoordinate
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vCoordinate();

		/// <summary>
		/// Старый метод
		/// Get_Enabled_vDimension
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vDimension();

		/// <summary>
		/// Старый метод
		/// Set_Enabled
		/// </summary>
		/// <param name="argValue">bool</param>
		void SetProperty_Enabled(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Set_Enabled_Direct
		/// </summary>
		/// <param name="argValue">bool</param>
		void SetProperty_Enabled_Direct(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Set_Enabled_vNet
		/// </summary>
		/// <param name="argValue">bool</param>
		void SetProperty_Enabled_vNet(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Set_Enabled_vPolygon
		/// </summary>
		/// <param name="argValue">bool</param>
		void SetProperty_Enabled_vPolygon(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Set_Enabled_vComponent
		/// </summary>
		/// <param name="argValue">bool</param>
		void SetProperty_Enabled_vComponent(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Set_Enabled_vCoordinate
		/// </summary>
		/// <param name="argValue">bool</param>
		void SetProperty_Enabled_vCoordinate(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Set_Enabled_vDimension
		/// </summary>
		/// <param name="argValue">bool</param>
		void SetProperty_Enabled_vDimension(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Get_DynamicDraw
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DynamicDraw();

		/// <summary>
		/// Старый метод
		/// Set_DynamicDraw
		/// </summary>
		/// <param name="argValue">bool</param>
		void Set_DynamicDraw(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Get_UniqueID
		/// </summary>
		/// <returns>string</returns>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_UniqueID();

		/// <summary>
		/// Старый метод
		/// Set_UniqueID
		/// </summary>
		/// <param name="argValue">string</param>
		void SetProperty_UniqueID(
			[In] [MarshalAs(UnmanagedType.BStr)]  string argValue);

		/// <summary>
		/// Старый метод
		/// Get_DrawAsPreview
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DrawAsPreview();

		/// <summary>
		/// Старый метод
		/// Set_DrawAsPreview
		/// </summary>
		/// <param name="argValue">bool</param>
		void Set_DrawAsPreview(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Get_State_PropagationDelay
		/// </summary>
		/// <returns>double</returns>
		double GetState_PropagationDelay();

		/// <summary>
		/// Старый метод
		/// Set_State_PropagationDelay
		/// </summary>
		/// <param name="argValue">double</param>
		void SetState_PropagationDelay(
			[In] double argValue);

		/// <summary>
		/// Старый метод
		/// Get_State_IsEmbeddedComponentCavity
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();

		/// <summary>
		/// Старый метод
		/// Get_State_PadOwner
		/// </summary>
		/// <returns>Datalib0_intf.IPrimitiveImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

		/// <summary>
		/// Старый метод
		/// Set_State_PadOwner
		/// </summary>
		/// <param name="argValue">Datalib0_intf.IPrimitiveImplementation</param>
		void SetState_PadOwner(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// Старый метод
		/// Get_InstanceD_ObjectID
		/// </summary>
		/// <returns>RT_PCB.TObjectId</returns>
		RT_PCB.TObjectId GetInstance_ObjectID();

		/// <summary>
		/// Старый метод
		/// Get_QueuedForRedraw
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetQueuedForRedraw();

		/// <summary>
		/// Старый метод
		/// Set_QueuedForRedraw
		/// </summary>
		/// <param name="argValue">bool</param>
		void SetQueuedForRedraw(
			[MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Get_InstanceD_Layer
		/// </summary>
		/// <returns>RT_PCB.TV7_LayerWrapper</returns>
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();

		/// <summary>
		/// Старый метод
		/// Set_InstanceD_Layer
		/// </summary>
		/// <param name="argValue">RT_PCB.TV7_LayerWrapper</param>
		void SetInstance_Layer(
			RT_PCB.TV7_LayerWrapper argValue);

		/// <summary>
		/// Старый метод
		/// Get_IsModified
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsModified();

		/// <summary>
		/// Старый метод
		/// Get_DRCErrorColor
		/// </summary>
		/// <returns>uint</returns>
		uint GetDRCErrorColor();

		/// <summary>
		/// Старый метод
		/// Get_DRCState
		/// </summary>
		/// <returns>RT_PCB.TDRCState</returns>
		RT_PCB.TDRCState GetDRCState();

		/// <summary>
		/// Старый метод
		/// Get_State_PasteMaskEnabled
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskEnabled();

		/// <summary>
		/// Старый метод
		/// Set_State_PasteMaskEnabled
		/// </summary>
		/// <param name="argValue">bool</param>
		void SetState_PasteMaskEnabled(
			[MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Get_State_PasteMaskManualEnabled
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualEnabled();

		/// <summary>
		/// Старый метод
		/// Set_State_PasteMaskManualEnabled
		/// </summary>
		/// <param name="argValue">bool</param>
		void SetState_PasteMaskManualEnabled(
			[MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Get_State_PasteMaskUsePercent
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskUsePercent();

		/// <summary>
		/// Старый метод
		/// Set_State_PasteMaskUsePercent
		/// </summary>
		/// <param name="argValue">bool</param>
		void SetState_PasteMaskUsePercent(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Get_State_PasteMaskPercent
		/// </summary>
		/// <returns>double</returns>
		double GetState_PasteMaskPercent();

		/// <summary>
		/// Старый метод
		/// Set_State_PasteMaskPercent
		/// </summary>
		/// <param name="argValue">double</param>
		void SetState_PasteMaskPercent(
			[In] double argValue);

		/// <summary>
		/// Старый метод
		/// Get_State_PasteMaskManualUsePercent
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();

		/// <summary>
		/// Старый метод
		/// Set_State_PasteMaskManualUsePercent
		/// </summary>
		/// <param name="argValue">bool</param>
		void SetState_PasteMaskManualUsePercent(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Get_State_PasteMaskManualPercent
		/// </summary>
		/// <returns>double</returns>
		double GetState_PasteMaskManualPercent();

		/// <summary>
		/// Старый метод
		/// Set_State_PasteMaskManualPercent
		/// </summary>
		/// <param name="argValue">double</param>
		void SetState_PasteMaskManualPercent(
			[In] double argValue);

		/// <summary>
		/// Старый метод
		/// Get_OperState_IsModifying
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetOperState_IsModifying();

		/// <summary>
		/// Старый метод
		/// Set_OperState_IsModifying
		/// </summary>
		/// <param name="argValue">bool</param>
		void SetOperState_IsModifying(
			[MarshalAs(UnmanagedType.I1)]  bool argValue);

		/// <summary>
		/// Старый метод
		/// Get_OperState_SelectionMemoryFlags
		/// </summary>
		/// <returns>byte</returns>
		byte GetOperState_SelectionMemoryFlags();

		/// <summary>
		/// Старый метод
		/// Set_OperState_SelectionMemoryFlags
		/// </summary>
		/// <param name="argValue">byte</param>
		void SetOperState_SelectionMemoryFlags(
			byte argValue);

		/// <summary>
		/// Старый метод
		/// Get_OperState_BackConnectedPrim
		/// </summary>
		/// <returns>Datalib0_intf.IPrimitiveImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

		/// <summary>
		/// Старый метод
		/// Set_OperState_BackConnectedPrim
		/// </summary>
		/// <param name="argValue">Datalib0_intf.IPrimitiveImplementation</param>
		void SetOperState_BackConnectedPrim(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// Старый метод
		/// Get_OperState_ForwardConnectedPrim
		/// </summary>
		/// <returns>Datalib0_intf.IPrimitiveImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

		/// <summary>
		/// Старый метод
		/// Set_OperState_ForwardConnectedPrim
		/// </summary>
		/// <param name="argValue">Datalib0_intf.IPrimitiveImplementation</param>
		void SetOperState_ForwardConnectedPrim(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// Старый метод
		/// Get_OperState_ConnectiveNode
		/// </summary>
		/// <returns>nint</returns>
		nint GetOperState_ConnectiveNode();

		/// <summary>
		/// Старый метод
		/// Set_OperState_ConnectiveNode
		/// </summary>
		/// <param name="argValue">nint</param>
		void SetOperState_ConnectiveNode(
			nint argValue);

		/// <summary>
		/// Старый метод
		/// Get_OperState_PreviewColor
		/// </summary>
		/// <returns>uint</returns>
		uint GetOperState_PreviewColor();

		/// <summary>
		/// Старый метод
		/// Set_OperState_PreviewColor
		/// </summary>
		/// <param name="argValue">uint</param>
		void SetOperState_PreviewColor(
			uint argValue);

		/// <summary>
		/// Старый метод
		/// Get_OperState_PreviewOpacity
		/// </summary>
		/// <returns>float</returns>
		float GetOperState_PreviewOpacity();

		/// <summary>
		/// Старый метод
		/// Set_OperState_PreviewOpacity
		/// </summary>
		/// <param name="argValue">float</param>
		void SetOperState_PreviewOpacity(
			float argValue);

		/// <summary>
		/// Старый метод
		/// Get_OperState_vPolygon
		/// </summary>
		/// <returns>Datalib0_intf.IGroupImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

		/// <summary>
		/// Старый метод
		/// Set_OperState_vPolygon
		/// </summary>
		/// <param name="argValue">Datalib0_intf.IGroupImplementation</param>
		void SetOperState_vPolygon(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IGroupImplementation argValue);

		/// <summary>
		/// Старый метод
		/// Get_OperState_vComponent
		/// </summary>
		/// <returns>Datalib0_intf.IGroupImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vComponent();

		/// <summary>
		/// Старый метод
		/// Set_OperState_vComponent
		/// </summary>
		/// <param name="argValue">Datalib0_intf.IGroupImplementation</param>
		void SetOperState_vComponent(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IGroupImplementation argValue);

		/// <summary>
		/// Старый метод
		/// Get_OperState_vCoordinate
		/// </summary>
		/// <returns>Datalib0_intf.IGroupImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

		/// <summary>
		/// Старый метод
		/// Set_OperState_vCoordinate
		/// </summary>
		/// <param name="argValue">Datalib0_intf.IGroupImplementation</param>
		void SetOperState_vCoordinate(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IGroupImplementation argValue);

		/// <summary>
		/// Старый метод
		/// Get_OperState_vDimension
		/// </summary>
		/// <returns>Datalib0_intf.IGroupImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vDimension();

		/// <summary>
		/// Старый метод
		/// Set_OperState_vDimension
		/// </summary>
		/// <param name="argValue">Datalib0_intf.IGroupImplementation</param>
		void SetOperState_vDimension(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IGroupImplementation argValue);

		/// <summary>
		/// Старый метод
		/// Get_OperState_vLibComponent
		/// </summary>
		/// <returns>Datalib0_intf.IGroupImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

		/// <summary>
		/// Старый метод
		/// Set_OperState_vLibComponent
		/// </summary>
		/// <param name="argValue">Datalib0_intf.IGroupImplementation</param>
		void SetOperState_vLibComponent(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IGroupImplementation argValue);

		/// <summary>
		/// Старый метод
		/// Get_OperState_FFPGAPin
		/// </summary>
		/// <returns>nint</returns>
		nint GetOperState_FFPGAPin();

		/// <summary>
		/// Старый метод
		/// Set_OperState_FFPGAPin
		/// </summary>
		/// <param name="argValue">nint</param>
		void SetOperState_FFPGAPin(
			nint argValue);

		/// <summary>
		/// Старый метод
		/// Get_OperState_SubPolyIndex
		/// </summary>
		/// <returns>int</returns>
		int GetOperState_SubPolyIndex();

		/// <summary>
		/// Старый метод
		/// Set_OperState_SubPolyIndex
		/// </summary>
		/// <param name="argValue">int</param>
		void SetOperState_SubPolyIndex(
			int argValue);

		/// <summary>
		/// Старый метод
		/// Get_OperState_DeletionTimestamp
		/// </summary>
		/// <returns>uint</returns>
		uint GetOperState_DeletionTimestamp();

		/// <summary>
		/// Старый метод
		/// Set_OperState_DeletionTimestamp
		/// </summary>
		/// <param name="argValue">uint</param>
		void SetOperState_DeletionTimestamp(
			uint argValue);

		/// <summary>
		/// Старый метод
		/// Get_OperState_TouchTimestamp
		/// </summary>
		/// <returns>uint</returns>
		uint GetOperState_TouchTimestamp();

		/// <summary>
		/// Старый метод
		/// Set_OperState_TouchTimestamp
		/// </summary>
		/// <param name="argValue">uint</param>
		void SetOperState_TouchTimestamp(
			uint argValue);

		/// <summary>
		/// Старый метод
		/// Get_OperState_Violations
		/// </summary>
		/// <returns>AbstractContainer_intf.IContainerImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

		/// <summary>
		/// Старый метод
		/// Set_OperState_Violations
		/// </summary>
		/// <param name="argValue">AbstractContainer_intf.IContainerImplementation</param>
		void SetOperState_Violations(
			[In] [MarshalAs(UnmanagedType.Interface)]  AbstractContainer_intf.IContainerImplementation argValue);

		/// <summary>
		/// Старый метод
		/// Get_OperState_vSharedUnion
		/// </summary>
		/// <returns>RT_PCB.IPCB_SharedUnion</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

		/// <summary>
		/// Старый метод
		/// Set_OperState_vSharedUnion
		/// </summary>
		/// <param name="argValue">RT_PCB.IPCB_SharedUnion</param>
		void SetOperState_vSharedUnion(
			[In] [MarshalAs(UnmanagedType.Interface)]  RT_PCB.IPCB_SharedUnion argValue);

		/// <summary>
		/// Старый метод
		/// Get_OperState_SharedUnionOwner
		/// </summary>
		/// <returns>Datalib0_intf.IPrimitiveImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

		/// <summary>
		/// Старый метод
		/// Set_OperState_SharedUnionOwner
		/// </summary>
		/// <param name="argValue">Datalib0_intf.IPrimitiveImplementation</param>
		void SetOperState_SharedUnionOwner(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// Старый метод
		/// Get_VNext
		/// </summary>
		/// <returns>Datalib0_intf.IPrimitiveImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

		/// <summary>
		/// Старый метод
		/// Get_vPrev
		/// </summary>
		/// <returns>Datalib0_intf.IPrimitiveImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

		/// <summary>
		/// Старый метод
		/// Get_vTail
		/// </summary>
		/// <returns>Datalib0_intf.IPrimitiveImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

		/// <summary>
		/// Старый метод
		/// Get_3D_Data
		/// </summary>
		/// <returns>AdditionalPrimitive3DInformation_intf.I3DDataImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

		/// <summary>
		/// Старый метод
		/// Set_VNext
		/// </summary>
		/// <param name="argValue">Datalib0_intf.IPrimitiveImplementation</param>
		void SetProperty_VNext(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// Старый метод
		/// Set_vPrev
		/// </summary>
		/// <param name="argValue">Datalib0_intf.IPrimitiveImplementation</param>
		void SetProperty_VPrev(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// Старый метод
		/// Set_vTail
		/// </summary>
		/// <param name="argValue">Datalib0_intf.IPrimitiveImplementation</param>
		void SetProperty_VTail(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// Старый метод
		/// Get_OperState_vNet
		/// </summary>
		/// <returns>Datalib0_intf.IGroupImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vNet();

		/// <summary>
		/// Старый метод
		/// Set_OperState_vNet
		/// </summary>
		/// <param name="argValue">Datalib0_intf.IGroupImplementation</param>
		void SetOperState_vNet(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IGroupImplementation argValue);

		/// <summary>
		/// Старый метод
		/// Get_OperState_UnionIndex
		/// </summary>
		/// <returns>int</returns>
		int GetOperState_UnionIndex();

		/// <summary>
		/// Старый метод
		/// Set_OperState_UnionIndex
		/// </summary>
		/// <param name="argValue">int</param>
		void SetOperState_UnionIndex(
			int argValue);

		/// <summary>
		/// Старый метод
		/// Get_OperState_CreationTimestamp
		/// </summary>
		/// <returns>uint</returns>
		uint GetOperState_CreationTimestamp();

		/// <summary>
		/// Старый метод
		/// Set_OperState_CreationTimestamp
		/// </summary>
		/// <param name="argValue">uint</param>
		void SetOperState_CreationTimestamp(
			uint argValue);

		/// <summary>
		/// Старый метод
		/// Get_KeepoutRestrictions
		/// </summary>
		/// <returns>RT_PCB.TKeepoutRestrictionsSet</returns>
		RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

		/// <summary>
		/// Старый метод
		/// Set_KeepoutRestrictions
		/// </summary>
		/// <param name="argValue">RT_PCB.TKeepoutRestrictionsSet</param>
		void SetProperty_KeepoutRestrictions(
			[In] RT_PCB.TKeepoutRestrictionsSet argValue);

		/// <summary>
		/// Старый метод
		/// Get_KeepoutEnabled
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_KeepoutEnabled();

		/// <summary>
		/// Set
		/// </summary>
		/// <param name="argExpressionIndex">int</param>
		/// <param name="argExpressionResult">bool</param>
		void ExpressionResults_Set(
			int argExpressionIndex,
			[MarshalAs(UnmanagedType.I1)]  bool argExpressionResult);

		/// <summary>
		/// Get
		/// </summary>
		/// <param name="argExpressionIndex">int</param>
		/// <param name="argExpressionResult">bool&amp;</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Get(
			int argExpressionIndex,
			[MarshalAs(UnmanagedType.I1)]  out bool argExpressionResult);

		/// <summary>
		/// Clear
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Clear();

		/// <summary>
		/// SwapLayerPairsForCustomMaskLayers
		/// </summary>
		void SwapLayerPairsForCustomMaskLayers();

		/// <summary>
		/// Export_ToParameters_CustomPadShape
		/// </summary>
		/// <param name="argParameters">RT_ParameterList.IParameterList</param>
		void Export_ToParameters_CustomPadShape(
			[In] [MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Import_FromParameters_CustomPadShape
		/// </summary>
		/// <param name="argParameters">RT_ParameterList.IParameterList</param>
		void Import_FromParameters_CustomPadShape(
			[In] [MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Старый метод
		/// Init
		/// </summary>
		/// <param name="argDMPrimitive">PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive</param>
		void Init(
			[In] [MarshalAs(UnmanagedType.Interface)]  PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

		/// <summary>
		/// Старый метод
		/// BeginModify
		/// </summary>
		/// <param name="argDoPushState">bool</param>
		void BeginModify(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argDoPushState);

		/// <summary>
		/// Старый метод
		/// EndModify
		/// </summary>
		/// <param name="argEventData">nint</param>
		void EndModify(
			[In]  nint argEventData);

		/// <summary>
		/// Старый метод
		/// CancelModify
		/// </summary>
		/// <param name="argDoPopState">bool</param>
		void CancelModify(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argDoPopState);

		/// <summary>
		/// EndCancelModify
		/// </summary>
		/// <param name="argDoFinishModify">bool</param>
		/// <param name="argDoPopState">bool</param>
		void EndCancelModify(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argDoFinishModify,
			[In] [MarshalAs(UnmanagedType.I1)]  bool argDoPopState);

		/// <summary>
		/// CheckBeginModify
		/// </summary>
		/// <param name="argDoPushState">bool</param>
		void CheckBeginModify(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argDoPushState);

		/// <summary>
		/// CheckCancelModify
		/// </summary>
		/// <param name="argDoPopState">bool</param>
		void CheckCancelModify(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argDoPopState);

		/// <summary>
		/// CheckEndOrCancelModify
		/// </summary>
		/// <param name="argIsFinishModify">bool</param>
		/// <param name="argDoPopState">bool</param>
		void CheckEndOrCancelModify(
			[In] [MarshalAs(UnmanagedType.I1)]  bool argIsFinishModify,
			[In] [MarshalAs(UnmanagedType.I1)]  bool argDoPopState);

		/// <summary>
		/// CheckEndModify
		/// </summary>
		/// <param name="argEventData">nint</param>
		void CheckEndModify(
			[In]  nint argEventData);

		/// <summary>
		/// Replicate
		/// </summary>
		/// <param name="argCopyMode">RT_PCB.TCopyMode</param>
		/// <returns>Datalib0_intf.IPrimitiveImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(
			RT_PCB.TCopyMode argCopyMode);

		/// <summary>
		/// Старый метод
		/// Get_State_ViewableObjectID
		/// </summary>
		/// <returns>RT_PCB.TViewableObjectID</returns>
		RT_PCB.TViewableObjectID GetState_ViewableObjectID();

		/// <summary>
		/// Старый метод
		/// Set_State_Default
		/// </summary>
		void SetState_Default();

		/// <summary>
		/// Старый метод
		/// Get_State_Location
		/// </summary>
		/// <returns>RT_PCB.TCoordPointWrapper</returns>
		RT_PCB.TCoordPointWrapper GetState_Location();

		/// <summary>
		/// Get_state_x
		/// </summary>
		/// <returns>int</returns>
		int Getstate_x();

		/// <summary>
		/// Get_state_y
		/// </summary>
		/// <returns>int</returns>
		int Getstate_y();

		/// <summary>
		/// Старый метод
		/// Set_State_Location
		/// </summary>
		/// <param name="argLocation">RT_PCB.TCoordPointWrapper</param>
		void SetState_Location(
			[In] RT_PCB.TCoordPointWrapper argLocation);

		/// <summary>
		/// Set_state_x
		/// </summary>
		/// <param name="argx">int</param>
		void Setstate_x(
			int argx);

		/// <summary>
		/// Set_state_y
		/// </summary>
		/// <param name="argy">int</param>
		void Setstate_y(
			int argy);

		/// <summary>
		/// Старый метод
		/// Get_State_StrictHitTest
		/// </summary>
		/// <param name="argHitX">int</param>
		/// <param name="argHitY">int</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_StrictHitTest(
			int argHitX,
			int argHitY);

		/// <summary>
		/// ViolationCount
		/// </summary>
		/// <returns>int</returns>
		int ViolationCount();

		/// <summary>
		/// Старый метод
		/// Get_State_BoundingRectangle_ForJumping
		/// </summary>
		/// <param name="argLowX">int&amp;</param>
		/// <param name="argLowY">int&amp;</param>
		/// <param name="argHighX">int&amp;</param>
		/// <param name="argHighY">int&amp;</param>
		void GetState_BoundingRectangle_ForJumping(
			ref int argLowX,
			ref int argLowY,
			ref int argHighX,
			ref int argHighY);

		/// <summary>
		/// Старый метод
		/// Get_State_BoundingRectangleForSelection
		/// </summary>
		/// <param name="argLowX">int&amp;</param>
		/// <param name="argLowY">int&amp;</param>
		/// <param name="argHighX">int&amp;</param>
		/// <param name="argHighY">int&amp;</param>
		void GetState_BoundingRectangleForSelection(
			ref int argLowX,
			ref int argLowY,
			ref int argHighX,
			ref int argHighY);

		/// <summary>
		/// Старый метод
		/// Get_State_BoundingRectangleChildren
		/// </summary>
		/// <param name="argLowX">int&amp;</param>
		/// <param name="argLowY">int&amp;</param>
		/// <param name="argHighX">int&amp;</param>
		/// <param name="argHighY">int&amp;</param>
		void GetState_BoundingRectangleChildren(
			ref int argLowX,
			ref int argLowY,
			ref int argHighX,
			ref int argHighY);

		/// <summary>
		/// Старый метод
		/// Get_State_BoundingRectangleForPainting
		/// </summary>
		/// <param name="argLowX">int&amp;</param>
		/// <param name="argLowY">int&amp;</param>
		/// <param name="argHighX">int&amp;</param>
		/// <param name="argHighY">int&amp;</param>
		void GetState_BoundingRectangleForPainting(
			ref int argLowX,
			ref int argLowY,
			ref int argHighX,
			ref int argHighY);

		/// <summary>
		/// Старый метод
		/// Get_State_BoundingRectangleWithSolderMask
		/// </summary>
		/// <param name="argLowX">int&amp;</param>
		/// <param name="argLowY">int&amp;</param>
		/// <param name="argHighX">int&amp;</param>
		/// <param name="argHighY">int&amp;</param>
		void GetState_BoundingRectangleWithSolderMask(
			ref int argLowX,
			ref int argLowY,
			ref int argHighX,
			ref int argHighY);

		/// <summary>
		/// Старый метод
		/// Get_State_BoundingRectangle_OnLayer
		/// </summary>
		/// <param name="argL">RT_PCB.TV7_LayerWrapper</param>
		/// <param name="argLowX">int&amp;</param>
		/// <param name="argLowY">int&amp;</param>
		/// <param name="argHighX">int&amp;</param>
		/// <param name="argHighY">int&amp;</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer(
			RT_PCB.TV7_LayerWrapper argL,
			ref int argLowX,
			ref int argLowY,
			ref int argHighX,
			ref int argHighY);

		/// <summary>
		/// Старый метод
		/// Get_State_ObjectIDString
		/// </summary>
		/// <returns>string</returns>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ObjectIDString();

		/// <summary>
		/// Старый метод
		/// Import_FromUser
		/// </summary>
		/// <param name="argGraphicalInterface">object</param>
		/// <returns>RT_PCB.TChangeScope</returns>
		RT_PCB.TChangeScope Import_FromUser(
			[In] [MarshalAs(UnmanagedType.Interface)]  object argGraphicalInterface);

		/// <summary>
		/// Старый метод
		/// Import_FromUser_PreProcess
		/// </summary>
		void Import_FromUser_PreProcess();

		/// <summary>
		/// Старый метод
		/// Import_FromUser_Execute
		/// </summary>
		/// <param name="argGraphicalInterface">object</param>
		/// <returns>RT_PCB.TChangeScope</returns>
		RT_PCB.TChangeScope Import_FromUser_Execute(
			[In] [MarshalAs(UnmanagedType.Interface)]  object argGraphicalInterface);

		/// <summary>
		/// Старый метод
		/// Import_FromUser_PostProcess
		/// </summary>
		void Import_FromUser_PostProcess();

		/// <summary>
		/// Старый метод
		/// IsHidden
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsHidden();

		/// <summary>
		/// Старый метод
		/// IsFreePrimitive
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsFreePrimitive();

		/// <summary>
		/// Старый метод
		/// RepositionInSpatialTree
		/// </summary>
		void RepositionInSpatialTree();

		/// <summary>
		/// Старый метод
		/// Set_State_XSizeYSize
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_XSizeYSize();

		/// <summary>
		/// Старый метод
		/// Set_State_LayersUsed
		/// </summary>
		void SetState_LayersUsed();

		/// <summary>
		/// Старый метод
		/// IsRedundent
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRedundent();

		/// <summary>
		/// Старый метод
		/// On_RegisterWithPrimaryWarehouse
		/// </summary>
		void On_RegisterWithPrimaryWarehouse();

		/// <summary>
		/// Старый метод
		/// On_CancelPrimaryWarehouseRegistration
		/// </summary>
		void On_CancelPrimaryWarehouseRegistration();

		/// <summary>
		/// Старый метод
		/// On_RegisterWithSpatialWarehouse
		/// </summary>
		/// <param name="argBoard">Datalib0_intf.IPrimitiveImplementation</param>
		void On_RegisterWithSpatialWarehouse(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argBoard);

		/// <summary>
		/// Старый метод
		/// On_CancelSpatialWarehouseRegistration
		/// </summary>
		/// <param name="argBoard">Datalib0_intf.IPrimitiveImplementation</param>
		void On_CancelSpatialWarehouseRegistration(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argBoard);

		/// <summary>
		/// FillCoordinateCollection
		/// </summary>
		/// <param name="argCoordinates">Coordinates_intf.ICoordinatesImplementation&amp;</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollection(
			[MarshalAs(UnmanagedType.Interface)]  ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

		/// <summary>
		/// FillCoordinateCollectionInRect
		/// </summary>
		/// <param name="argCoordinates">Coordinates_intf.ICoordinatesImplementation&amp;</param>
		/// <param name="argRect">RT_PCB.TCoordRectWrapper</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionInRect(
			[MarshalAs(UnmanagedType.Interface)]  ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
			[In] RT_PCB.TCoordRectWrapper argRect);

		/// <summary>
		/// FillAnchorCoordinateCollection
		/// </summary>
		/// <param name="argCoordinates">Coordinates_intf.ICoordinatesImplementation&amp;</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollection(
			[MarshalAs(UnmanagedType.Interface)]  ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

		/// <summary>
		/// FillAnchorCoordinateCollectionInRect
		/// </summary>
		/// <param name="argCoordinates">Coordinates_intf.ICoordinatesImplementation&amp;</param>
		/// <param name="argRect">RT_PCB.TCoordRectWrapper</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollectionInRect(
			[MarshalAs(UnmanagedType.Interface)]  ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
			[In] RT_PCB.TCoordRectWrapper argRect);

		/// <summary>
		/// FillCoordinateCollectionForHotspot
		/// </summary>
		/// <param name="argCoordinates">Coordinates_intf.ICoordinatesImplementation&amp;</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionForHotspot(
			[MarshalAs(UnmanagedType.Interface)]  ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

		/// <summary>
		/// ClosestHotSpot
		/// </summary>
		/// <param name="argLocX">int</param>
		/// <param name="argLocY">int</param>
		/// <param name="argHotSpotX">int&amp;</param>
		/// <param name="argHotSpotY">int&amp;</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestHotSpot(
			int argLocX,
			int argLocY,
			ref int argHotSpotX,
			ref int argHotSpotY);

		/// <summary>
		/// ClosestAnchor_Coord
		/// </summary>
		/// <param name="argLocX">int</param>
		/// <param name="argLocY">int</param>
		/// <param name="argAnchorX">int&amp;</param>
		/// <param name="argAnchorY">int&amp;</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Coord(
			int argLocX,
			int argLocY,
			ref int argAnchorX,
			ref int argAnchorY);

		/// <summary>
		/// ClosestAnchor_Index
		/// </summary>
		/// <param name="argLocX">int</param>
		/// <param name="argLocY">int</param>
		/// <param name="argAnchorIndex">int&amp;</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Index(
			int argLocX,
			int argLocY,
			ref int argAnchorIndex);

		/// <summary>
		/// AnchorIndexToCoord
		/// </summary>
		/// <param name="argAnchorIndex">int</param>
		/// <param name="argAnchorX">int&amp;</param>
		/// <param name="argAnchorY">int&amp;</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool AnchorIndexToCoord(
			int argAnchorIndex,
			ref int argAnchorX,
			ref int argAnchorY);

		/// <summary>
		/// HighLight
		/// </summary>
		void HighLight();

		/// <summary>
		/// ConnectivelyInValidate
		/// </summary>
		void ConnectivelyInValidate();

		/// <summary>
		/// HideNetConnects
		/// </summary>
		void HideNetConnects();

		/// <summary>
		/// ShowNetConnects
		/// </summary>
		void ShowNetConnects();

		/// <summary>
		/// HideNetJumpers
		/// </summary>
		void HideNetJumpers();

		/// <summary>
		/// ShowNetJumpers
		/// </summary>
		void ShowNetJumpers();

		/// <summary>
		/// Старый метод
		/// Set_State_FromParameters
		/// </summary>
		/// <param name="argParameters">RT_ParameterList.IParameterList</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_FromParameters(
			[In] [MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Старый метод
		/// PrepareForParametricPlacement
		/// </summary>
		/// <param name="argParameters">RT_ParameterList.IParameterList</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrepareForParametricPlacement(
			[In] [MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Старый метод
		/// FreeRotate
		/// </summary>
		/// <param name="argx">int</param>
		/// <param name="argy">int</param>
		void FreeRotate(
			int argx,
			int argy);

		/// <summary>
		/// Старый метод
		/// MoveByXY
		/// </summary>
		/// <param name="argx">int</param>
		/// <param name="argy">int</param>
		void MoveByXY(
			int argx,
			int argy);

		/// <summary>
		/// Старый метод
		/// FastMoveByXY
		/// </summary>
		/// <param name="argx">int</param>
		/// <param name="argy">int</param>
		void FastMoveByXY(
			int argx,
			int argy);

		/// <summary>
		/// Старый метод
		/// MoveToXY
		/// </summary>
		/// <param name="argx">int</param>
		/// <param name="argy">int</param>
		void MoveToXY(
			int argx,
			int argy);

		/// <summary>
		/// Старый метод
		/// Set_State_RotateBy
		/// </summary>
		/// <param name="argRotationAngle">double</param>
		void SetState_RotateBy(
			double argRotationAngle);

		/// <summary>
		/// Старый метод. Параметр для переворота: 0 - X axis, 1 - Y Axis
		/// Set_State_SwapToOtherSide
		/// </summary>
		/// <param name="argAxis">int</param>
		/// <param name="argMirrorOperation">RT_PCB.TMirrorOperation</param>
		void SetState_SwapToOtherSide(
			int argAxis,
			RT_PCB.TMirrorOperation argMirrorOperation);

		/// <summary>
		/// Старый метод. Параметр для переворота: 0 - X axis, 1 - Y Axis
		/// Set_State_Mirror
		/// </summary>
		/// <param name="argAxis">int</param>
		/// <param name="argMirrorOperation">RT_PCB.TMirrorOperation</param>
		void SetState_Mirror(
			int argAxis,
			RT_PCB.TMirrorOperation argMirrorOperation);

		/// <summary>
		/// Старый метод
		/// Set_State_SwapLayerPairs
		/// </summary>
		void SetState_SwapLayerPairs();

		/// <summary>
		/// Старый метод
		/// Set_State_RotateAroundXY
		/// </summary>
		/// <param name="argx">int</param>
		/// <param name="argy">int</param>
		/// <param name="argRotationAngle">double</param>
		void SetState_RotateAroundXY(
			int argx,
			int argy,
			double argRotationAngle);

		/// <summary>
		/// Старый метод
		/// Get_State_DragTest
		/// </summary>
		/// <param name="argPntX">int</param>
		/// <param name="argPntY">int</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_DragTest(
			int argPntX,
			int argPntY);

		/// <summary>
		/// Старый метод
		/// Get_State_Identifier
		/// </summary>
		/// <returns>string</returns>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Identifier();

		/// <summary>
		/// Старый метод
		/// Get_State_DescriptorString
		/// </summary>
		/// <returns>string</returns>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DescriptorString();

		/// <summary>
		/// Старый метод
		/// Get_State_DetailString
		/// </summary>
		/// <returns>string</returns>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DetailString();

		/// <summary>
		/// Старый метод
		/// Get_State_Handle
		/// </summary>
		/// <returns>string</returns>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Handle();

		/// <summary>
		/// Старый метод
		/// MaskIsDefinedOnLayer
		/// </summary>
		/// <param name="argLayer">RT_PCB.TV7_LayerWrapper</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool MaskIsDefinedOnLayer(
			[In] RT_PCB.TV7_LayerWrapper argLayer);

		/// <summary>
		/// ResetIndex
		/// </summary>
		void ResetIndex();

		/// <summary>
		/// Старый метод
		/// Get_State_ShortDescriptorString
		/// </summary>
		/// <returns>string</returns>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ShortDescriptorString();

		/// <summary>
		/// Старый метод
		/// Import_FromParameters
		/// </summary>
		/// <param name="argParameters">RT_ParameterList.IParameterList</param>
		void Import_FromParameters(
			[In] [MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Старый метод
		/// Export_ToParameters
		/// </summary>
		/// <param name="argParameters">RT_ParameterList.IParameterList</param>
		void Export_ToParameters(
			[In] [MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Old method
		/// Import_FromParameters_Version4
		/// </summary>
		/// <param name="argParameters">RT_ParameterList.IParameterList</param>
		void Import_FromParameters_Version4(
			[In] [MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Old method
		/// Export_ToParameters_Version4
		/// </summary>
		/// <param name="argParameters">RT_ParameterList.IParameterList</param>
		void Export_ToParameters_Version4(
			[In] [MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Old method
		/// Import_FromParameters_Version6
		/// </summary>
		/// <param name="argParameters">RT_ParameterList.IParameterList</param>
		void Import_FromParameters_Version6(
			[In] [MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Old method
		/// Export_ToParameters_Version6
		/// </summary>
		/// <param name="argParameters">RT_ParameterList.IParameterList</param>
		void Export_ToParameters_Version6(
			[In] [MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Old method
		/// Import_FromParameters_Version7
		/// </summary>
		/// <param name="argParameters">RT_ParameterList.IParameterList</param>
		void Import_FromParameters_Version7(
			[In] [MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Old method
		/// Export_ToParameters_Version7
		/// </summary>
		/// <param name="argParameters">RT_ParameterList.IParameterList</param>
		void Export_ToParameters_Version7(
			[In] [MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Старый метод
		/// RequiredParamterSpace
		/// </summary>
		/// <returns>int</returns>
		int RequiredParamterSpace();

		/// <summary>
		/// Старый метод
		/// Import_FromParameters_Version3
		/// </summary>
		/// <param name="argParameters">RT_ParameterList.IParameterList</param>
		void Import_FromParameters_Version3(
			[In] [MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Старый метод
		/// Export_ToParameters_Version3
		/// </summary>
		/// <param name="argParameters">RT_ParameterList.IParameterList</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Export_ToParameters_Version3(
			[In] [MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// ApplyPadTransformation
		/// </summary>
		/// <param name="argAplyExtendData">bool</param>
		/// <returns>Datalib0_intf.IPrimitiveImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation(
			[MarshalAs(UnmanagedType.I1)]  bool argAplyExtendData);

		/// <summary>
		/// RevertPadTransformation
		/// </summary>
		void RevertPadTransformation();

		/// <summary>
		/// Старый метод
		/// IsRoom
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRoom();

		/// <summary>
		/// Старый метод
		/// Get_State_ObjectIdUseOwner
		/// </summary>
		/// <returns>RT_PCB.TObjectId</returns>
		RT_PCB.TObjectId GetState_ObjectIdUseOwner();

		/// <summary>
		/// Старый метод
		/// Get_State_LockedUseOwner
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_LockedUseOwner();

		/// <summary>
		/// Старый метод
		/// MaskExpansion
		/// </summary>
		/// <param name="argMaskLayer">RT_PCB.TV7_LayerWrapper</param>
		/// <returns>int</returns>
		int MaskExpansion(
			RT_PCB.TV7_LayerWrapper argMaskLayer);

		/// <summary>
		/// Старый метод
		/// HasMaskExpansion
		/// </summary>
		/// <param name="argMaskLayer">RT_PCB.TV7_LayerWrapper</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasMaskExpansion(
			RT_PCB.TV7_LayerWrapper argMaskLayer);

		/// <summary>
		/// Старый метод
		/// NormalizeComponentRotation
		/// </summary>
		void NormalizeComponentRotation();

		/// <summary>
		/// Старый метод
		/// RemoveFromGraphicalView
		/// </summary>
		void RemoveFromGraphicalView();

		/// <summary>
		/// Старый метод
		/// HasPasteMaskExpansion
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasPasteMaskExpansion();

		/// <summary>
		/// Старый метод
		/// HasSolderMaskExpansion
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasSolderMaskExpansion();

		/// <summary>
		/// Search for connected Tracks and Arcs
		/// GetTouchingTracksArcs
		/// </summary>
		/// <param name="argTouchingPrims">AbstractContainer_intf.IContainerImplementation</param>
		/// <param name="argIsLastState">bool</param>
		/// <param name="argTreatViasAsTracks">bool</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetTouchingTracksArcs(
			[In] [MarshalAs(UnmanagedType.Interface)]  AbstractContainer_intf.IContainerImplementation argTouchingPrims,
			[In] [MarshalAs(UnmanagedType.I1)]  bool argIsLastState,
			[In] [MarshalAs(UnmanagedType.I1)]  bool argTreatViasAsTracks);

		/// <summary>
		/// Search for connected Pads and Vias
		/// GetTouchedPadVia
		/// </summary>
		/// <param name="argNonNetPrimsToCheck">AbstractContainer_intf.IContainerImplementation</param>
		/// <param name="argLayer">RT_PCB.TV7_LayerWrapper</param>
		void GetTouchedPadVia(
			[In] [MarshalAs(UnmanagedType.Interface)]  AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,
			RT_PCB.TV7_LayerWrapper argLayer);

		/// <summary>
		/// Старый метод
		/// Set_State_Board
		/// </summary>
		/// <param name="argBoard">Datalib0_intf.IPrimitiveImplementation</param>
		void SetState_Board(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argBoard);

		/// <summary>
		/// Старый метод
		/// Get_State_Calculated_RoutingMinWidth
		/// </summary>
		/// <returns>int</returns>
		int GetState_Calculated_RoutingMinWidth();

		/// <summary>
		/// Старый метод
		/// Get_State_Calculated_Topology
		/// </summary>
		/// <returns>RT_PCB.TNetTopology</returns>
		RT_PCB.TNetTopology GetState_Calculated_Topology();

		/// <summary>
		/// Старый метод
		/// Get_State_Calculated_RoutingViaWidth
		/// </summary>
		/// <returns>int</returns>
		int GetState_Calculated_RoutingViaWidth();

		/// <summary>
		/// Старый метод
		/// Get_State_Calculated_ReliefConductorWidth
		/// </summary>
		/// <returns>int</returns>
		int GetState_Calculated_ReliefConductorWidth();

		/// <summary>
		/// Старый метод
		/// Get_State_Calculated_ReliefEntries
		/// </summary>
		/// <returns>int</returns>
		int GetState_Calculated_ReliefEntries();

		/// <summary>
		/// Старый метод
		/// Get_State_Calculated_ReliefAirGap
		/// </summary>
		/// <returns>int</returns>
		int GetState_Calculated_ReliefAirGap();

		/// <summary>
		/// Старый метод
		/// Get_State_Calculated_PasteMaskExpansion
		/// </summary>
		/// <returns>int</returns>
		int GetState_Calculated_PasteMaskExpansion();

		/// <summary>
		/// Старый метод
		/// Get_State_Calculated_PasteMaskEnabled
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_Calculated_PasteMaskEnabled();

		/// <summary>
		/// Старый метод
		/// Get_State_Calculated_SolderMaskExpansion
		/// </summary>
		/// <returns>int</returns>
		int GetState_Calculated_SolderMaskExpansion();

		/// <summary>
		/// Старый метод
		/// Get_State_Calculated_PowerPlaneClearance
		/// </summary>
		/// <returns>int</returns>
		int GetState_Calculated_PowerPlaneClearance();

		/// <summary>
		/// Старый метод
		/// Get_State_Calculated_PowerPlaneReliefExpansion
		/// </summary>
		/// <returns>int</returns>
		int GetState_Calculated_PowerPlaneReliefExpansion();

		/// <summary>
		/// Старый метод
		/// Get_State_Calculated_PowerPlaneConnectStyle
		/// </summary>
		/// <returns>RT_PCB.TPlaneConnectStyle</returns>
		RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

		/// <summary>
		/// Старый метод
		/// Get_State_MaskExpansionFromPercentageOnLayer
		/// </summary>
		/// <param name="argLayer">RT_PCB.TV7_LayerWrapper</param>
		/// <param name="argMaskPercentage">double</param>
		/// <returns>int</returns>
		int GetState_MaskExpansionFromPercentageOnLayer(
			RT_PCB.TV7_LayerWrapper argLayer,
			double argMaskPercentage);

		/// <summary>
		/// Старый метод
		/// Get_State_MaskPercentageFromExpansionOnLayer
		/// </summary>
		/// <param name="argLayer">RT_PCB.TV7_LayerWrapper</param>
		/// <param name="argMaskExpansion">int</param>
		/// <returns>double</returns>
		double GetState_MaskPercentageFromExpansionOnLayer(
			RT_PCB.TV7_LayerWrapper argLayer,
			int argMaskExpansion);

		/// <summary>
		/// Старый метод
		/// Get_Selected
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Selected();

		/// <summary>
		/// Старый метод
		/// Set_Selected
		/// </summary>
		/// <param name="argB">bool</param>
		void SetProperty_Selected(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// SetSelectedBitField
		/// </summary>
		/// <param name="argB">bool</param>
		void SetSelectedBitField(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// DisplayOnHiddenLayers
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool DisplayOnHiddenLayers();

		/// <summary>
		/// Старый метод
		/// PrimUsed
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrimUsed();

		/// <summary>
		/// Старый метод
		/// SetPrimUsed
		/// </summary>
		/// <param name="argB">bool</param>
		void SetPrimUsed(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// DRCError
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool DRCError();

		/// <summary>
		/// Старый метод
		/// SetRealTimeDRCError
		/// </summary>
		/// <param name="argB">bool</param>
		void SetRealTimeDRCError(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// MiscFlag1
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool MiscFlag1();

		/// <summary>
		/// Старый метод
		/// SetMiscFlag1
		/// </summary>
		/// <param name="argB">bool</param>
		void SetMiscFlag1(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// MiscFlag2
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool MiscFlag2();

		/// <summary>
		/// Старый метод
		/// SetMiscFlag2
		/// </summary>
		/// <param name="argB">bool</param>
		void SetMiscFlag2(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// MiscFlag3
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool MiscFlag3();

		/// <summary>
		/// Старый метод
		/// SetMiscFlag3
		/// </summary>
		/// <param name="argB">bool</param>
		void SetMiscFlag3(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// EnableDraw
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool EnableDraw();

		/// <summary>
		/// Старый метод
		/// SetEnableDraw
		/// </summary>
		/// <param name="argB">bool</param>
		void SetEnableDraw(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// Moveable
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Moveable();

		/// <summary>
		/// Старый метод
		/// SetMoveable
		/// </summary>
		/// <param name="argB">bool</param>
		void SetMoveable(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// Get_UserRouted
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetUserRouted();

		/// <summary>
		/// Старый метод
		/// Set_UserRouted
		/// </summary>
		/// <param name="argB">bool</param>
		void SetUserRouted(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// TearDrop
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool TearDrop();

		/// <summary>
		/// Старый метод
		/// SetTearDrop
		/// </summary>
		/// <param name="argB">bool</param>
		void SetTearDrop(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// IsTenting
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTenting();

		/// <summary>
		/// Старый метод
		/// SetIsTenting
		/// </summary>
		/// <param name="argB">bool</param>
		void SetIsTenting(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// IsTenting_Top
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTenting_Top();

		/// <summary>
		/// Старый метод
		/// SetIsTenting_Top
		/// </summary>
		/// <param name="argB">bool</param>
		void SetIsTenting_Top(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// IsTenting_Bottom
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTenting_Bottom();

		/// <summary>
		/// Старый метод
		/// SetIsTenting_Bottom
		/// </summary>
		/// <param name="argB">bool</param>
		void SetIsTenting_Bottom(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// IsPasteEnabled_Top
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsPasteEnabled_Top();

		/// <summary>
		/// Старый метод
		/// SetIsPasteEnabled_Top
		/// </summary>
		/// <param name="argB">bool</param>
		void SetIsPasteEnabled_Top(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// IsPasteEnabled_Bottom
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsPasteEnabled_Bottom();

		/// <summary>
		/// Старый метод
		/// SetIsPasteEnabled_Bottom
		/// </summary>
		/// <param name="argB">bool</param>
		void SetIsPasteEnabled_Bottom(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// IsTestPoint_Top
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTestPoint_Top();

		/// <summary>
		/// Старый метод
		/// SetIsTestPoint_Top
		/// </summary>
		/// <param name="argB">bool</param>
		void SetIsTestPoint_Top(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// IsTestPoint_Bottom
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTestPoint_Bottom();

		/// <summary>
		/// Старый метод
		/// SetIsTestPoint_Bottom
		/// </summary>
		/// <param name="argB">bool</param>
		void SetIsTestPoint_Bottom(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// IsAssyTestPoint_Top
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsAssyTestPoint_Top();

		/// <summary>
		/// Старый метод
		/// SetIsAssyTestPoint_Top
		/// </summary>
		/// <param name="argB">bool</param>
		void SetIsAssyTestPoint_Top(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// IsAssyTestPoint_Bottom
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsAssyTestPoint_Bottom();

		/// <summary>
		/// Старый метод
		/// SetIsAssyTestPoint_Bottom
		/// </summary>
		/// <param name="argB">bool</param>
		void SetIsAssyTestPoint_Bottom(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// IsGroup
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsGroup();

		/// <summary>
		/// Старый метод
		/// IsKeepout
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsKeepout();

		/// <summary>
		/// Старый метод
		/// SetIsKeepout
		/// </summary>
		/// <param name="argB">bool</param>
		void SetIsKeepout(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// IsSmartUnion
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSmartUnion();

		/// <summary>
		/// Старый метод
		/// AllowGlobalEdit
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool AllowGlobalEdit();

		/// <summary>
		/// Старый метод
		/// SetAllowGlobalEdit
		/// </summary>
		/// <param name="argB">bool</param>
		void SetAllowGlobalEdit(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// PolygonOutline
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool PolygonOutline();

		/// <summary>
		/// Старый метод
		/// SetPolygonOutline
		/// </summary>
		/// <param name="argB">bool</param>
		void SetPolygonOutline(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// TempLocked
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool TempLocked();

		/// <summary>
		/// Старый метод
		/// SetTempLocked
		/// </summary>
		/// <param name="argB">bool</param>
		void SetTempLocked(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// InBoard
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool InBoard();

		/// <summary>
		/// Старый метод
		/// SetInBoard
		/// </summary>
		/// <param name="argB">bool</param>
		void SetInBoard(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// InPolygon
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool InPolygon();

		/// <summary>
		/// Старый метод
		/// SetInPolygon
		/// </summary>
		/// <param name="argB">bool</param>
		void SetInPolygon(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// InComponent
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool InComponent();

		/// <summary>
		/// Старый метод
		/// SetInComponent
		/// </summary>
		/// <param name="argB">bool</param>
		void SetInComponent(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// InNet
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool InNet();

		/// <summary>
		/// Старый метод
		/// SetInNet
		/// </summary>
		/// <param name="argB">bool</param>
		void SetInNet(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// InCoordinate
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool InCoordinate();

		/// <summary>
		/// Старый метод
		/// SetInCoordinate
		/// </summary>
		/// <param name="argB">bool</param>
		void SetInCoordinate(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// InDimension
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool InDimension();

		/// <summary>
		/// Старый метод
		/// SetInDimension
		/// </summary>
		/// <param name="argB">bool</param>
		void SetInDimension(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// InPolygonUnshelving
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool InPolygonUnshelving();

		/// <summary>
		/// Старый метод
		/// SetInPolygonUnshelving
		/// </summary>
		/// <param name="argB">bool</param>
		void SetInPolygonUnshelving(
			[MarshalAs(UnmanagedType.I1)]  bool argB);

		/// <summary>
		/// Старый метод
		/// IsElectricalPrim
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsElectricalPrim();

		/// <summary>
		/// Старый метод
		/// IsSaveable
		/// </summary>
		/// <param name="argRequiredVersion">RT_PCB.TAdvPCBFileFormatVersion</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSaveable(
			RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

		/// <summary>
		/// Старый метод
		/// GetHighLightColor
		/// </summary>
		/// <returns>uint</returns>
		uint GetHighLightColor();

		/// <summary>
		/// Старый метод
		/// GetLogicalNet
		/// </summary>
		/// <returns>Datalib0_intf.IGroupImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalNet();

		/// <summary>
		/// Старый метод
		/// GetLogicalComponent
		/// </summary>
		/// <returns>Datalib0_intf.IGroupImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalComponent();

		/// <summary>
		/// Старый метод
		/// GetLogicalPolygon
		/// </summary>
		/// <returns>Datalib0_intf.IGroupImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalPolygon();

		/// <summary>
		/// Старый метод
		/// GetLogicalDifferentialPair
		/// </summary>
		/// <returns>Datalib0_intf.IPrimitiveImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

		/// <summary>
		/// Старый метод
		/// GetBoardOriginX
		/// </summary>
		/// <returns>int</returns>
		int GetBoardOriginX();

		/// <summary>
		/// Старый метод
		/// GetBoardOriginY
		/// </summary>
		/// <returns>int</returns>
		int GetBoardOriginY();

		/// <summary>
		/// Старый метод
		/// DrawUsingViolationColor
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool DrawUsingViolationColor();

		/// <summary>
		/// Старый метод
		/// HandleNeeded
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool HandleNeeded();

		/// <summary>
		/// Старый метод
		/// CreateHandle
		/// </summary>
		void CreateHandle();

		/// <summary>
		/// Старый метод
		/// DestroyHandle
		/// </summary>
		void DestroyHandle();

		/// <summary>
		/// Старый метод
		/// ResetUniqueIds
		/// </summary>
		void ResetUniqueIds();

		/// <summary>
		/// Старый метод
		/// ResetGuids
		/// </summary>
		void ResetGuids();

		/// <summary>
		/// Старый метод
		/// Set_State_Preview
		/// </summary>
		/// <param name="argEnable">bool</param>
		/// <param name="argColor">uint</param>
		/// <param name="argOpacity">float</param>
		/// <param name="argZ">int</param>
		/// <param name="argHeight">int</param>
		/// <param name="argSX">float</param>
		/// <param name="argSY">float</param>
		/// <param name="argSZ">float</param>
		void SetState_Preview(
			[MarshalAs(UnmanagedType.I1)]  bool argEnable,
			uint argColor,
			float argOpacity,
			int argZ,
			int argHeight,
			float argSX,
			float argSY,
			float argSZ);

		/// <summary>
		/// Старый метод
		/// GatherConnectedNets
		/// </summary>
		/// <param name="argNetList">AbstractContainer_intf.IContainerImplementation</param>
		void GatherConnectedNets(
			[In] [MarshalAs(UnmanagedType.Interface)]  AbstractContainer_intf.IContainerImplementation argNetList);

		/// <summary>
		/// Старый метод
		/// SwapAssemblyTestPoint
		/// </summary>
		void SwapAssemblyTestPoint();

		/// <summary>
		/// Старый метод
		/// SwapFabricationTestPoint
		/// </summary>
		void SwapFabricationTestPoint();

		/// <summary>
		/// Свитч Tenting слоя
		/// SwapTenting
		/// </summary>
		void SwapTenting();

		/// <summary>
		/// IsEqualTo
		/// </summary>
		/// <param name="argPrimitive">Datalib0_intf.IPrimitiveImplementation</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// <summary>
		/// Старый метод
		/// HasOwnPropertiesDialog
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();

		/// <summary>
		/// Старый метод
		/// GetForbiddenLayers
		/// </summary>
		/// <returns>RT_PCB.IPCB_LayerSet</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet GetForbiddenLayers();

		/// <summary>
		/// Старый метод
		/// DefaultLayerForPlacement
		/// </summary>
		/// <returns>RT_PCB.TV7_LayerWrapper</returns>
		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

		/// <summary>
		/// Старый метод
		/// TryReplaceLayerByKind
		/// </summary>
		/// <param name="argLayerMap">RT_PCB.IMechanicalLayerKindMap</param>
		/// <param name="argKind">RT_PCB.TMechanicalLayerKind</param>
		/// <param name="argBoard">Datalib0_intf.IPrimitiveImplementation</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKind(
			[In] [MarshalAs(UnmanagedType.Interface)]  RT_PCB.IMechanicalLayerKindMap argLayerMap,
			RT_PCB.TMechanicalLayerKind argKind,
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argBoard);

		/// <summary>
		/// Старый метод
		/// TryReplaceLayerByKindMap
		/// </summary>
		/// <param name="argLayerMap">RT_PCB.IMechanicalLayerKindMap</param>
		/// <param name="argBoard">Datalib0_intf.IPrimitiveImplementation</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap(
			[In] [MarshalAs(UnmanagedType.Interface)]  RT_PCB.IMechanicalLayerKindMap argLayerMap,
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argBoard);

		/// <summary>
		/// Старый метод
		/// TryReplaceLayerByLayer
		/// </summary>
		/// <param name="argBoard">Datalib0_intf.IPrimitiveImplementation</param>
		/// <param name="argLayerMap">RT_PCB.ILayersMap</param>
		void TryReplaceLayerByLayer(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argBoard,
			[In] [MarshalAs(UnmanagedType.Interface)]  RT_PCB.ILayersMap argLayerMap);

		/// <summary>
		/// Старый метод
		/// SwitchOnManualExpansionMode
		/// </summary>
		/// <param name="argLayer">RT_PCB.TV7_LayerWrapper</param>
		void SwitchOnManualExpansionMode(
			RT_PCB.TV7_LayerWrapper argLayer);

		/// <summary>
		/// DMGeometricPrimitive
		/// </summary>
		/// <returns>PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

		/// <summary>
		/// Старый метод
		/// InKeepoutRestriction
		/// </summary>
		/// <param name="argKeepoutRestrictionsSet">RT_PCB.TKeepoutRestrictionsSet</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool InKeepoutRestriction(
			RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

		/// <summary>
		/// ApplyPadSpecificProperties
		/// </summary>
		/// <param name="argPad">Datalib0_intf.IPrimitiveImplementation</param>
		void ApplyPadSpecificProperties(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argPad);

		/// <summary>
		/// Старый метод
		/// IsSplitPlaneRegion
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSplitPlaneRegion();

		/// <summary>
		/// SetKeepoutIfPrimOnKeepOutLayer
		/// </summary>
		void SetKeepoutIfPrimOnKeepOutLayer();

		/// <summary>
		/// Старый метод
		/// HelpObjectIDStrings
		/// </summary>
		/// <returns>string</returns>
		[return: MarshalAs(UnmanagedType.BStr)]
		string HelpObjectIDStrings();

		/// <summary>
		/// Старый метод
		/// IsData3DDefined
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsData3DDefined();

		/// <summary>
		/// NewSharedUnion
		/// </summary>
		void NewSharedUnion();

		/// <summary>
		/// NeedsToProcessSharedUnion
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool NeedsToProcessSharedUnion();

		/// <summary>
		/// ExpandPrimitive
		/// </summary>
		/// <param name="argProc">Datalib0_intf.IProcPrimitive</param>
		void ExpandPrimitive(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IProcPrimitive argProc);

		/// <summary>
		/// HandleBeforeClear
		/// </summary>
		void HandleBeforeClear();

		/// <summary>
		/// HandleClear
		/// </summary>
		void HandleClear();

		/// <summary>
		/// Старый метод
		/// GetRule
		/// </summary>
		/// <returns>Datalib0_intf.IPrimitiveImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetRule();

		/// <summary>
		/// Старый метод
		/// SetRule
		/// </summary>
		/// <param name="argRule">Datalib0_intf.IPrimitiveImplementation</param>
		void SetRule(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argRule);

		/// <summary>
		/// GetRuleKind
		/// </summary>
		/// <returns>RT_PCB.TRuleKind</returns>
		RT_PCB.TRuleKind GetRuleKind();

		/// <summary>
		/// Get_Name
		/// </summary>
		/// <returns>string</returns>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Name();

		/// <summary>
		/// Set_Name
		/// </summary>
		/// <param name="argValue">string</param>
		void SetProperty_Name(
			[In] [MarshalAs(UnmanagedType.BStr)]  string argValue);

		/// <summary>
		/// DoCrossProbe
		/// </summary>
		void DoCrossProbe();

		/// <summary>
		/// IsCustomDrawViolation
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsCustomDrawViolation();

		/// <summary>
		/// Highlight_IAbstractViolationImplementation
		/// </summary>
		/// <param name="argHighlightManager">HighlightManager_intf.IGroupHighlightManagerImplementation</param>
		/// <param name="argMasking">bool</param>
		void Highlight_IAbstractViolationImplementation(
			[In] [MarshalAs(UnmanagedType.Interface)]  HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager,
			[In] [MarshalAs(UnmanagedType.I1)]  bool argMasking);

		/// <summary>
		/// MakeViolationLayerCurrent
		/// </summary>
		void MakeViolationLayerCurrent();

		/// <summary>
		/// Старый метод
		/// IsForAnyRuleKindInSet
		/// </summary>
		/// <param name="argRuleKindSet">RT_PCB.TRuleSet&amp;</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsForAnyRuleKindInSet(
			[In] ref RT_PCB.TRuleSet argRuleKindSet);

		/// <summary>
		/// IsForRuleKind
		/// </summary>
		/// <param name="argRuleKind">RT_PCB.TRuleKind</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsForRuleKind(
			RT_PCB.TRuleKind argRuleKind);

		/// <summary>
		/// Старый метод
		/// Get_OriginalPrimitive
		/// </summary>
		/// <param name="argRelatedPRimitive">Datalib0_intf.IPrimitiveImplementation</param>
		/// <returns>Datalib0_intf.IPrimitiveImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);

		/// <summary>
		/// ClearAndRemoveLinkFromRelatedPrimitive
		/// </summary>
		/// <param name="argPrimitive">Datalib0_intf.IPrimitiveImplementation</param>
		void ClearAndRemoveLinkFromRelatedPrimitive(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// <summary>
		/// UnlinkPrimitive
		/// </summary>
		/// <param name="argPrimitive">Datalib0_intf.IPrimitiveImplementation</param>
		void UnlinkPrimitive(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// <summary>
		/// LinkToPrimitive
		/// </summary>
		/// <param name="argPrimitive">Datalib0_intf.IPrimitiveImplementation</param>
		void LinkToPrimitive(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// <summary>
		/// FillHighlightParameters
		/// </summary>
		/// <param name="argParameters">RT_ParameterList.IParameterList</param>
		void FillHighlightParameters(
			[In] [MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// InitAfterCreation
		/// </summary>
		/// <param name="argRule">Datalib0_intf.IPrimitiveImplementation</param>
		/// <param name="argP1">Datalib0_intf.IPrimitiveImplementation</param>
		/// <param name="argP2">Datalib0_intf.IPrimitiveImplementation</param>
		void InitAfterCreation_IViolationImplementation(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argRule,
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argP1,
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argP2);

		/// <summary>
		/// Старый метод
		/// Get_Primitive1
		/// </summary>
		/// <returns>Datalib0_intf.IPrimitiveImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetPrimitive1();

		/// <summary>
		/// Старый метод
		/// Get_Primitive2
		/// </summary>
		/// <returns>Datalib0_intf.IPrimitiveImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetPrimitive2();

		/// <summary>
		/// Старый метод
		/// Set_Primitive1
		/// </summary>
		/// <param name="argPrim">Datalib0_intf.IPrimitiveImplementation</param>
		void SetPrimitive1(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argPrim);

		/// <summary>
		/// Старый метод
		/// Set_Primitive2
		/// </summary>
		/// <param name="argPrim">Datalib0_intf.IPrimitiveImplementation</param>
		void SetPrimitive2(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argPrim);

		/// <summary>
		/// Старый метод
		/// Get_CustomRect
		/// </summary>
		/// <returns>RT_PCB.TCoordRectWrapper</returns>
		RT_PCB.TCoordRectWrapper GetCustomRect();

		/// <summary>
		/// Старый метод
		/// Get_InvolvedPrims
		/// </summary>
		/// <returns>AbstractContainer_intf.IContainerImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();

		/// <summary>
		/// Старый метод
		/// Set_CustomRect
		/// </summary>
		/// <param name="argValue">RT_PCB.TCoordRectWrapper</param>
		void SetCustomRect(
			[In] RT_PCB.TCoordRectWrapper argValue);

		/// <summary>
		/// Старый метод
		/// Get_IsWaiveable
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsWaiveable();

		/// <summary>
		/// Старый метод
		/// Get_IsWaived
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsWaived();

		/// <summary>
		/// Старый метод
		/// Get_ViolationColor
		/// </summary>
		/// <returns>uint</returns>
		uint GetViolationColor();

		/// <summary>
		/// Старый метод
		/// Get_WaivedInfo
		/// </summary>
		/// <returns>RT_PCB.IPCB_WaivedViolationInfo</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();

		/// <summary>
		/// Старый метод
		/// Set_WaivedInfo
		/// </summary>
		/// <param name="argInfo">RT_PCB.IPCB_WaivedViolationInfo</param>
		void SetWaivedInfo(
			[In] [MarshalAs(UnmanagedType.Interface)]  RT_PCB.IPCB_WaivedViolationInfo argInfo);

		/// <summary>
		/// Старый метод
		/// Set_State_Description
		/// </summary>
		/// <param name="argValue">string</param>
		void SetState_Description(
			[In] [MarshalAs(UnmanagedType.BStr)]  string argValue);

		/// <summary>
		/// Старый метод
		/// Get_State_Description
		/// </summary>
		/// <returns>string</returns>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Description();

		/// <summary>
		/// Старый метод
		/// Get_SubPolyIndex_1
		/// </summary>
		/// <returns>int</returns>
		int GetSubPolyIndex1();

		/// <summary>
		/// Старый метод
		/// Get_SubPolyIndex_2
		/// </summary>
		/// <returns>int</returns>
		int GetSubPolyIndex2();

		/// <summary>
		/// Старый метод
		/// Set_SubPolyIndex_1
		/// </summary>
		/// <param name="argValue">int</param>
		void SetSubPolyIndex1(
			int argValue);

		/// <summary>
		/// Старый метод
		/// Set_SubPolyIndex_2
		/// </summary>
		/// <param name="argValue">int</param>
		void SetSubPolyIndex2(
			int argValue);

		/// <summary>
		/// Init_IViolationImplementation
		/// </summary>
		void Init_IViolationImplementation();

		/// <summary>
		/// UpdateDisplayForAssociatedPrimitives
		/// </summary>
		void UpdateDisplayForAssociatedPrimitives();

		/// <summary>
		/// UpdateDisplayForAssociatedPrimitivesWithParams
		/// </summary>
		/// <param name="argPrimitive1">Datalib0_intf.IPrimitiveImplementation</param>
		/// <param name="argPrimitive2">Datalib0_intf.IPrimitiveImplementation</param>
		void UpdateDisplayForAssociatedPrimitivesWithParams(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argPrimitive1,
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argPrimitive2);

		/// <summary>
		/// IsViolationUnary
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsViolationUnary();

		/// <summary>
		/// GetState_SpecificDetailsString
		/// </summary>
		/// <returns>string</returns>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_SpecificDetailsString();

		/// <summary>
		/// DoHighlight
		/// </summary>
		void DoHighlight();

		/// <summary>
		/// Get_PrimitiveDescription
		/// </summary>
		/// <param name="argPrimitive">Datalib0_intf.IPrimitiveImplementation</param>
		/// <returns>string</returns>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetPrimitiveDescription(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// <summary>
		/// Get_PrimitiveKindDescription
		/// </summary>
		/// <param name="argPrimitive">Datalib0_intf.IPrimitiveImplementation</param>
		/// <returns>string</returns>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetPrimitiveKindDescription(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// <summary>
		/// RemovePrimitiveFromViolation
		/// </summary>
		/// <param name="argPrimitive">Datalib0_intf.IPrimitiveImplementation</param>
		void RemovePrimitiveFromViolation(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// <summary>
		/// Get_State_Primitive1
		/// </summary>
		/// <returns>Datalib0_intf.IPrimitiveImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();

		/// <summary>
		/// Get_State_Primitive2
		/// </summary>
		/// <returns>Datalib0_intf.IPrimitiveImplementation</returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();

		/// <summary>
		/// IsValid
		/// </summary>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsValid();

		/// <summary>
		/// IsTheSameViolation
		/// </summary>
		/// <param name="argViolation">GenericViolation_intf.IViolationImplementation</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTheSameViolation(
			[In] [MarshalAs(UnmanagedType.Interface)]  GenericViolation_intf.IViolationImplementation argViolation);

		/// <summary>
		/// ReplacePrimitive1
		/// </summary>
		/// <param name="argPrimitive">Datalib0_intf.IPrimitiveImplementation</param>
		void ReplacePrimitive1(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// <summary>
		/// ReplacePrimitive2
		/// </summary>
		/// <param name="argPrimitive">Datalib0_intf.IPrimitiveImplementation</param>
		void ReplacePrimitive2(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// <summary>
		/// AddInvolvedPrimitive
		/// </summary>
		/// <param name="argPrimitive">Datalib0_intf.IPrimitiveImplementation</param>
		void AddInvolvedPrimitive(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// <summary>
		/// IsDirectlyConnectedPrimitive
		/// </summary>
		/// <param name="argPrimitive">Datalib0_intf.IPrimitiveImplementation</param>
		/// <returns>bool</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsDirectlyConnectedPrimitive(
			[In] [MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argPrimitive);

		#endregion
	}
}
