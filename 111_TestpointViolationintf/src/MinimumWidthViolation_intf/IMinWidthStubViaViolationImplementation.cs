using System;
using System.Runtime.InteropServices;
using RT_PCB;

//----------------------------
// Interface definitions
//----------------------------

namespace MinimumWidthViolation_intf
{
  /// !!! COM-visible interface IMinWidthStubViaViolationImplementation is derived from IMinWidthStubViolation_BaseImplementation for PCB API (CP8420) !!!
  // Type: COM-visible interface. Is derived from: IMinWidthStubViolation_BaseImplementation
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("64e13804-4fc2-5ec0-a7c0-52541038db5b")]
  public interface IMinWidthStubViaViolationImplementation : MinimumWidthViolation_intf.IMinWidthStubViolation_BaseImplementation
  {
    // Native wrapper
    [DispId((int)CDispIds.Dispid_IBaseImplementation_GetOrCreateNativeWrapper)]
    new IntPtr GetOrCreateNativeWrapper();
    [DispId((int)CDispIds.Dispid_IBaseImplementation_SetNativeWrapper)]
    new void SetNativeWrapper(IntPtr argValue);
    [DispId((int)CDispIds.Dispid_IBaseImplementation_GetOrCreateManagedWrapper)]
    [return: MarshalAs(UnmanagedType.Interface)]
    new object GetOrCreateManagedWrapper();
    [DispId((int)CDispIds.Dispid_IBaseImplementation_SetManagedWrapper)]
    new void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);
    // Disposal
    [DispId((int)CDispIds.Dispid_IBaseImplementation_DoDispose)]
    new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

    // ContainedObject_intf.IContainedObjectImplementation methods
    [DispId((int)CDispIds.Dispid_IContainedObjectImplementation_Get_LastState)]
    [return: MarshalAs(UnmanagedType.Interface)]
    new ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
    [DispId((int)CDispIds.Dispid_IContainedObjectImplementation_Get_QuadTreeNode)]
    new IntPtr GetProperty_vQuadTreeNode();
    [DispId((int)CDispIds.Dispid_IContainedObjectImplementation_Set_QuadTreeNode)]
    new void SetProperty_vQuadTreeNode([In] IntPtr argValue);
    [DispId((int)CDispIds.Dispid_IContainedObjectImplementation_Replicate)]
    [return: MarshalAs(UnmanagedType.Interface)]
    new ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
#if DOTNET
  [DispId((int)CDispIds.Dispid_IContainedObjectImplementation_CopyTo)]
#else
    [PreserveSig]
#endif
    new void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);
    [DispId((int)CDispIds.Dispid_IContainedObjectImplementation_PushSelfOnly)]
    new void PushSelfOnly();
    [DispId((int)CDispIds.Dispid_IContainedObjectImplementation_PushState)]
    new void PushState(TCopyMode argCopyMode);
    [DispId((int)CDispIds.Dispid_IContainedObjectImplementation_PopState)]
    new void PopState();
    [DispId((int)CDispIds.Dispid_IContainedObjectImplementation_ClearLastState)]
    new void ClearLastState();
    [DispId((int)(400 + (int)CDispIds.Dispid_IContainedObjectImplementation_GetState_BoundingRectangle))]
    [PreserveSig]
    new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    [DispId((int)CDispIds.Dispid_IContainedObjectImplementation_Get_BoundingRectangle)]
    new TCoordRectWrapper Get_BoundingRectangle();
    [DispId((int)CDispIds.Dispid_IContainedObjectImplementation_InitAfterCreation)]
    [PreserveSig]
    new void InitAfterCreation();
    [DispId((int)CDispIds.Dispid_IContainedObjectImplementation_InitAfterCreation_IContainedObjectImplementation)]
    [PreserveSig]
    new void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    // Datalib0_intf.IPrimitiveImplementation methods
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_OwnerBoard)]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_OwnerBoard)]
    new void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_GetGuid)]
    new Guid GetGuid();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_SetGuid)]
    new void SetGuid([In] Guid argGuid);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_SetBitField1)]
    new void SetBitField1(ushort argMask);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_SetBitField2)]
    new void SetBitField2(byte argMask);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_SetBitField3)]
    new void SetBitField3(ushort argMask);
    [DispId((int)(100 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_InSelectionMemory))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_InSelectionMemory(int argMemoryIndex);
    [DispId((int)(100 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_InSelectionMemory))]
    [PreserveSig]
    new void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_IsPreRoute)]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_IsPreRoute();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_IsPreRoute)]
    new void SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] bool argValue);
#if DOTNET
  [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_DanglingEnd1)]
#else
    [PreserveSig]
#endif
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_DanglingEnd1();
#if DOTNET
  [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_DanglingEnd2)]
#else
    [PreserveSig]
#endif
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_DanglingEnd2();
#if DOTNET
  [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_DanglingEnd1)]
#else
    [PreserveSig]
#endif
    new void SetProperty_DanglingEnd1([In][MarshalAs(UnmanagedType.I1)] bool argValue);
#if DOTNET
  [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_DanglingEnd2)]
#else
    [PreserveSig]
#endif
    new void SetProperty_DanglingEnd2([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_ForceHollowDashedDraw)]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_ForceHollowDashedDraw();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_ForceHollowDashedDraw)]
    new void SetProperty_ForceHollowDashedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_ForceHollowHatchedDraw)]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_ForceHollowHatchedDraw();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_ForceHollowHatchedDraw)]
    new void SetProperty_ForceHollowHatchedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_WasInBoard)]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_WasInBoard();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_InBackground)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_InBackground();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_InBackground)]
    [PreserveSig]
    new void SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_LayerKindMap))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new IMechanicalLayerKindMap GetState_LayerKindMap();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_LayerKindMap))]
    [PreserveSig]
    new void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_GetBitField1)]
    new ushort GetBitField1();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_BitField2))]
    [PreserveSig]
    new byte GetState_BitField2();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_BitField3))]
    [PreserveSig]
    new ushort GetState_BitField3();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_IndexForSave))]
    [PreserveSig]
    new int GetState_IndexForSave();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_InDRCCheck))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_InDRCCheck();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_LocalUniqueID))]
    [PreserveSig]
    new uint GetState_LocalUniqueID();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_vIndex))]
    [PreserveSig]
    new ushort GetState_vIndex();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_vTag))]
    [PreserveSig]
    new ushort GetState_vTag();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_IndexForSave))]
    [PreserveSig]
    new void SetState_IndexForSave([In] int argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_vIndex))]
    [PreserveSig]
    new void SetState_vIndex([In] ushort argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_vTag))]
    [PreserveSig]
    new void SetState_vTag([In] ushort argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_InDRCCheck))]
    [PreserveSig]
    new void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_PasteMaskExpansionModeDirect))]
    [PreserveSig]
    new TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_PasteMaskExpansionModeDirect))]
    [PreserveSig]
    new void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_PasteMaskManualExpansionDirect))]
    [PreserveSig]
    new int GetState_PasteMaskManualExpansionDirect();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_PasteMaskManualExpansionDirect))]
    [PreserveSig]
    new void SetState_PasteMaskManualExpansionDirect([In] int argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_SolderMaskExpansionModeDirect))]
    [PreserveSig]
    new TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_SolderMaskExpansionModeDirect))]
    [PreserveSig]
    new void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_SolderMaskManualExpansionDirect))]
    [PreserveSig]
    new int GetState_SolderMaskManualExpansionDirect();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_SolderMaskManualExpansionDirect))]
    [PreserveSig]
    new void SetState_SolderMaskManualExpansionDirect([In] int argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_vDMPrimitive))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_GetSolderMaskExpansion))]
    [PreserveSig]
    new int GetState_PasteMaskExpansion();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_GetSolderMaskManualExpansion))]
    [PreserveSig]
    new int GetState_PasteMaskManualExpansion();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_GetSolderMaskExpansionMode))]
    [PreserveSig]
    new TMaskExpansionMode GetState_PasteMaskExpansionMode();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_GetSolderMaskExpansion))]
    [PreserveSig]
    new int GetState_SolderMaskExpansion();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_GetSolderMaskManualExpansion))]
    [PreserveSig]
    new int GetState_SolderMaskManualExpansion();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_GetSolderMaskExpansionMode))]
    [PreserveSig]
    new TMaskExpansionMode GetState_SolderMaskExpansionMode();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_SetSolderMaskExpansion))]
    [PreserveSig]
    new void SetState_PasteMaskExpansion(int argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_SetSolderMaskManualExpansion))]
    [PreserveSig]
    new void SetState_PasteMaskManualExpansion(int argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_SetSolderMaskExpansionMode))]
    [PreserveSig]
    new void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_SetSolderMaskExpansion))]
    [PreserveSig]
    new void SetState_SolderMaskExpansion(int argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_SetSolderMaskManualExpansion))]
    [PreserveSig]
    new void SetState_SolderMaskManualExpansion(int argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_SetSolderMaskExpansionMode))]
    [PreserveSig]
    new void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_Enabled)]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_Enabled();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_Enabled_Direct)]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_Enabled_Direct();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_Enabled_vNet))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_Enabled_vNet();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_Enabled_vPolygon))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_Enabled_vPolygon();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_Enabled_vComponent))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_Enabled_vComponent();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_Enabled_vCoordinate))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_Enabled_vCoordinate();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_Enabled_vDimension))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_Enabled_vDimension();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_Enabled)]
    [PreserveSig]
    new void SetProperty_Enabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_Enabled_Direct)]
    [PreserveSig]
    new void SetProperty_Enabled_Direct([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_Enabled_vNet)]
    [PreserveSig]
    new void SetProperty_Enabled_vNet([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_Enabled_vPolygon)]
    [PreserveSig]
    new void SetProperty_Enabled_vPolygon([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_Enabled_vComponent)]
    [PreserveSig]
    new void SetProperty_Enabled_vComponent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_Enabled_vCoordinate)]
    [PreserveSig]
    new void SetProperty_Enabled_vCoordinate([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_Enabled_vDimension)]
    [PreserveSig]
    new void SetProperty_Enabled_vDimension([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_DynamicDraw)]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool Get_DynamicDraw();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_DynamicDraw)]
    [PreserveSig]
    new void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_UniqueID)]
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_UniqueID();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_UniqueID)]
    new void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_DrawAsPreview)]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool Get_DrawAsPreview();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_DrawAsPreview)]
    new void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_PropagationDelay))]
    [PreserveSig]
    new double GetState_PropagationDelay();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_PropagationDelay))]
    [PreserveSig]
    new void SetState_PropagationDelay([In] double argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_IsEmbeddedComponentCavity))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IsEmbeddedComponentCavity();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_PadOwner))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_PadOwner))]
    [PreserveSig]
    new void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_ViewableObjectID_Local)]
    [PreserveSig]
    new TObjectId GetInstance_ObjectID();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_QueuedForRedraw)]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetQueuedForRedraw();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_QueuedForRedraw)]
    new void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_Layer)]
    [PreserveSig]
    new TV7_LayerWrapper GetInstance_Layer();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_Layer)]
    new void SetInstance_Layer(TV7_LayerWrapper argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_IsModified)]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetIsModified();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_DRCErrorColor))]
    [PreserveSig]
    new uint GetDRCErrorColor();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_DRCState))]
    [PreserveSig]
    new TDRCState GetDRCState();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_PasteMaskEnabled))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_PasteMaskEnabled();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_PasteMaskEnabled))]
    [PreserveSig]
    new void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_PasteMaskManualEnabled))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_PasteMaskManualEnabled();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_PasteMaskManualEnabled))]
    [PreserveSig]
    new void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_PasteMaskUsePercent))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_PasteMaskUsePercent();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_PasteMaskUsePercent))]
    [PreserveSig]
    new void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_PasteMaskPercent))]
    [PreserveSig]
    new double GetState_PasteMaskPercent();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_PasteMaskPercent))]
    [PreserveSig]
    new void SetState_PasteMaskPercent([In] double argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_PasteMaskManualUsePercent))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_PasteMaskManualUsePercent();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_PasteMaskManualUsePercent))]
    [PreserveSig]
    new void SetState_PasteMaskManualUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_PasteMaskManualPercent))]
    [PreserveSig]
    new double GetState_PasteMaskManualPercent();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_PasteMaskManualPercent))]
    [PreserveSig]
    new void SetState_PasteMaskManualPercent([In] double argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_IsModifying)]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetOperState_IsModifying();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_IsModifying)]
    new void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_SelectionMemoryFlags)]
    [PreserveSig]
    new byte GetOperState_SelectionMemoryFlags();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_SelectionMemoryFlags)]
    new void SetOperState_SelectionMemoryFlags(byte argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_BackConnectedPrim)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_BackConnectedPrim)]
    new void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_ForwardConnectedPrim)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_ForwardConnectedPrim)]
    new void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_ConnectiveNode)]
    [PreserveSig]
    new IntPtr GetOperState_ConnectiveNode();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_ConnectiveNode)]
    new void SetOperState_ConnectiveNode(IntPtr argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_PreviewColor)]
    [PreserveSig]
    new uint GetOperState_PreviewColor();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_PreviewColor)]
    new void SetOperState_PreviewColor(uint argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_PreviewOpacity)]
    [PreserveSig]
    new float GetOperState_PreviewOpacity();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_PreviewOpacity)]
    new void SetOperState_PreviewOpacity(float argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_vPolygon)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_vPolygon)]
    new void SetOperState_vPolygon([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_vComponent)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vComponent();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_vComponent)]
    new void SetOperState_vComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_vCoordinate)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_vCoordinate)]
    new void SetOperState_vCoordinate([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_vDimension)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vDimension();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_vDimension)]
    new void SetOperState_vDimension([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_vLibComponent)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_vLibComponent)]
    new void SetOperState_vLibComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_FFPGAPin))]
    [PreserveSig]
    new IntPtr GetOperState_FFPGAPin();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_FFPGAPin))]
    [PreserveSig]
    new void SetOperState_FFPGAPin(IntPtr argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_SubPolyIndex)]
    [PreserveSig]
    new int GetOperState_SubPolyIndex();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_SubPolyIndex)]
    new void SetOperState_SubPolyIndex(int argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_DeletionTimestamp)]
    [PreserveSig]
    new uint GetOperState_DeletionTimestamp();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_DeletionTimestamp)]
    new void SetOperState_DeletionTimestamp(uint argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_TouchTimestamp)]
    [PreserveSig]
    new uint GetOperState_TouchTimestamp();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_TouchTimestamp)]
    new void SetOperState_TouchTimestamp(uint argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_Violations)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_Violations)]
    new void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_vSharedUnion)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new IPCB_SharedUnion GetOperState_vSharedUnion();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_vSharedUnion)]
    new void SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_SharedUnionOwner)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_SharedUnionOwner)]
    new void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_vNext))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_vPrev))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_vTail))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_3DData))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_vNext))]
    [PreserveSig]
    new void SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_vPrev))]
    [PreserveSig]
    new void SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_vTail))]
    [PreserveSig]
    new void SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_GetOperState_vNet)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vNet();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_SetOperState_vNet)]
    new void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Get_UnionIndex))]
    [PreserveSig]
    new int GetOperState_UnionIndex();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Set_UnionIndex))]
    [PreserveSig]
    new void SetOperState_UnionIndex(int argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_CreationTimestamp)]
    [PreserveSig]
    new uint GetOperState_CreationTimestamp();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_CreationTimestamp)]
    new void SetOperState_CreationTimestamp(uint argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_KeepoutRestrictions)]
    [PreserveSig]
    new TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Set_KeepoutRestrictions)]
    new void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Get_KeepoutEnabled)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool Get_KeepoutEnabled();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_ExpressionResults_Set))]
    [PreserveSig]
    new void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
    [DispId((int)(500 + (int)CDispIds.Dispid_IPrimitiveImplementation_ExpressionResults_Get))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool ExpressionResults_Get(int argExpressionIndex, [Out][MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_ExpressionResults_Clear))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool ExpressionResults_Clear();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_SwapLayerPairsForCustomMaskLayers))]
    [PreserveSig]
    new void SwapLayerPairsForCustomMaskLayers();
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Export_ToParameters_CustomPadShape))]
    [PreserveSig]
    new void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Import_FromParameters_CustomPadShape))]
    [PreserveSig]
    new void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_Init)]
#if DOTNET
  [PreserveSig]
#endif
    new void Init([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_BeginModify)]
    [PreserveSig]
    new void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_EndModify)]
    [PreserveSig]
    new void EndModify([In] IntPtr argEventData);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_CancelModify)]
    [PreserveSig]
    new void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    [DispId((int)CDispIds.Dispid_IPrimitiveImplementation_EndCancelModify)]
    [PreserveSig]
    new void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_CheckBeginModify))]
    [PreserveSig]
    new void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_CheckCancelModify))]
    [PreserveSig]
    new void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_CheckEndOrCancelModify))]
    [PreserveSig]
    new void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_CheckEndModify))]
    [PreserveSig]
    new void CheckEndModify([In] IntPtr argEventData);
    [DispId((int)(400 + (int)CDispIds.Dispid_IPrimitiveImplementation_Replicate_IPrimitiveImplementation))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
    [DispId((int)(200 + (int)CDispIds.Dispid_IPrimitiveImplementation_GetState_ObjectID_Local))]
    [PreserveSig]
    new TViewableObjectID GetState_ViewableObjectID();
    [DispId((int)(20 + (int)CDispIds.Dispid_IPrimitiveImplementation_SetState_Default))]
    [PreserveSig]
    new void SetState_Default();
    // IAbstractViolation Derived Type Implementation Methods
    // Backing store for ICenteredCustomDrawnViolationImplementation implementation methods
    [DispId((int)(400 + (int)CDispIds.Dispid_ICenteredCustomDrawnViolationImplementation_Get_Location))]
    [PreserveSig]
    new TCoordPointWrapper GetState_Location();
    [DispId((int)(400 + (int)CDispIds.Dispid_ICenteredCustomDrawnViolationImplementation_Getstate_x))]
    [PreserveSig]
    new int Getstate_x();
    [DispId((int)(400 + (int)CDispIds.Dispid_ICenteredCustomDrawnViolationImplementation_Getstate_y))]
    [PreserveSig]
    new int Getstate_y();
    [DispId((int)(400 + (int)CDispIds.Dispid_ICenteredCustomDrawnViolationImplementation_Set_Location))]
    [PreserveSig]
    new void SetState_Location([In] TCoordPointWrapper argLocation);
    [DispId((int)(400 + (int)CDispIds.Dispid_ICenteredCustomDrawnViolationImplementation_Setstate_x))]
    [PreserveSig]
    new void Setstate_x(int argx);
    [DispId((int)(400 + (int)CDispIds.Dispid_ICenteredCustomDrawnViolationImplementation_Setstate_y))]
    [PreserveSig]
    new void Setstate_y(int argy);
    // IBaseCustomDrawnViolationImplementation implementation methods
    [DispId((int)(200 + (int)CDispIds.Dispid_IBaseCustomDrawnViolationImplementation_GetState_StrictHitTest))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_StrictHitTest(int argHitX, int argHitY);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_ViolationCount)]
    new int ViolationCount();
    [DispId((int)(300 + (int)CDispIds.Dispid_IViolationImplementation_GetState_BoundingRectangle_ForJumping))]
    [PreserveSig]
    new void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    [DispId((int)(500 + (int)CDispIds.Dispid_IViolationImplementation_GetState_BoundingRectangleForSelection))]
    [PreserveSig]
    new void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    [DispId((int)(600 + (int)CDispIds.Dispid_IViolationImplementation_GetState_BoundingRectangleChildren))]
    [PreserveSig]
    new void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    [DispId((int)(700 + (int)CDispIds.Dispid_IViolationImplementation_GetState_BoundingRectangleForPainting))]
    [PreserveSig]
    new void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    [DispId((int)(800 + (int)CDispIds.Dispid_IViolationImplementation_GetState_BoundingRectangleWithSolderMask))]
    [PreserveSig]
    new void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_GetState_BoundingRectangle_OnLayer)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    [DispId((int)(600 + (int)CDispIds.Dispid_IViolationImplementation_GetState_ObjectIDString))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_ObjectIDString();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_Import_FromUser)]
    [PreserveSig]
    new TChangeScope Import_FromUser([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_Import_FromUser_PreProcess)]
    [PreserveSig]
    new void Import_FromUser_PreProcess();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_Import_FromUser_Execute)]
    [PreserveSig]
    new TChangeScope Import_FromUser_Execute([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_Import_FromUser_PostProcess)]
    [PreserveSig]
    new void Import_FromUser_PostProcess();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_IsHidden)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsHidden();
    [DispId((int)(700 + (int)CDispIds.Dispid_IViolationImplementation_IsFreePrimitive))]
    [PreserveSig]
#if DOTNET
  [return: MarshalAs(UnmanagedType.I1)]
#endif
    new bool IsFreePrimitive();
    [DispId((int)(800 + (int)CDispIds.Dispid_IViolationImplementation_RepositionInSpatialTree))]
    [PreserveSig]
    new void RepositionInSpatialTree();
    [DispId((int)(1000 + (int)CDispIds.Dispid_IViolationImplementation_SetState_XSizeYSize))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool SetState_XSizeYSize();
    [DispId((int)(1100 + (int)CDispIds.Dispid_IViolationImplementation_SetState_LayersUsed))]
    [PreserveSig]
    new void SetState_LayersUsed();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_IsRedundent)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsRedundent();
    [DispId((int)(1400 + (int)CDispIds.Dispid_IViolationImplementation_On_RegisterWithPrimaryWarehouse))]
    [PreserveSig]
    new void On_RegisterWithPrimaryWarehouse();
    [DispId((int)(1500 + (int)CDispIds.Dispid_IViolationImplementation_On_CancelPrimaryWarehouseRegistration))]
    [PreserveSig]
    new void On_CancelPrimaryWarehouseRegistration();
    [DispId((int)(1600 + (int)CDispIds.Dispid_IViolationImplementation_On_RegisterWithSpatialWarehouse))]
    [PreserveSig]
    new void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    [DispId((int)(1700 + (int)CDispIds.Dispid_IViolationImplementation_On_CancelSpatialWarehouseRegistration))]
    [PreserveSig]
    new void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    [DispId((int)(1800 + (int)CDispIds.Dispid_IViolationImplementation_FillCoordinateCollection))]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    [DispId((int)(1900 + (int)CDispIds.Dispid_IViolationImplementation_FillCoordinateCollectionInRect))]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
    [DispId((int)(2000 + (int)CDispIds.Dispid_IViolationImplementation_FillAnchorCoordinateCollection))]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    [DispId((int)(2100 + (int)CDispIds.Dispid_IViolationImplementation_FillAnchorCoordinateCollectionInRect))]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
    [DispId((int)(2200 + (int)CDispIds.Dispid_IViolationImplementation_FillCoordinateCollectionForHotspot))]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    [DispId((int)(2300 + (int)CDispIds.Dispid_IViolationImplementation_ClosestHotSpot))]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
    [DispId((int)(2400 + (int)CDispIds.Dispid_IViolationImplementation_ClosestAnchor_Coord))]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
    [DispId((int)(2500 + (int)CDispIds.Dispid_IViolationImplementation_ClosestAnchor_Index))]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
    [DispId((int)(2600 + (int)CDispIds.Dispid_IViolationImplementation_AnchorIndexToCoord))]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
    [DispId((int)(2700 + (int)CDispIds.Dispid_IViolationImplementation_HighLight))]
    [PreserveSig]
    new void HighLight();
    [DispId((int)(2800 + (int)CDispIds.Dispid_IViolationImplementation_ConnectivelyInValidate))]
    [PreserveSig]
    new void ConnectivelyInValidate();
    [DispId((int)(2900 + (int)CDispIds.Dispid_IViolationImplementation_HideNetConnects))]
    [PreserveSig]
    new void HideNetConnects();
    [DispId((int)(3000 + (int)CDispIds.Dispid_IViolationImplementation_ShowNetConnects))]
    [PreserveSig]
    new void ShowNetConnects();
    [DispId((int)(3100 + (int)CDispIds.Dispid_IViolationImplementation_HideNetJumpers))]
    [PreserveSig]
    new void HideNetJumpers();
    [DispId((int)(3200 + (int)CDispIds.Dispid_IViolationImplementation_ShowNetJumpers))]
    [PreserveSig]
    new void ShowNetJumpers();
    [DispId((int)(3300 + (int)CDispIds.Dispid_IViolationImplementation_SetState_FromParameters))]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [DispId((int)(3400 + (int)CDispIds.Dispid_IViolationImplementation_PrepareForParametricPlacement))]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [DispId((int)(3500 + (int)CDispIds.Dispid_IViolationImplementation_FreeRotate))]
    [PreserveSig]
    new void FreeRotate(int argx, int argy);
    [DispId((int)(3600 + (int)CDispIds.Dispid_IViolationImplementation_MoveByXY))]
    [PreserveSig]
    new void MoveByXY(int argx, int argy);
    [DispId((int)(3700 + (int)CDispIds.Dispid_IViolationImplementation_FastMoveByXY))]
    [PreserveSig]
    new void FastMoveByXY(int argx, int argy);
    [DispId((int)(3800 + (int)CDispIds.Dispid_IViolationImplementation_MoveToXY))]
    [PreserveSig]
    new void MoveToXY(int argx, int argy);
    [DispId((int)(3900 + (int)CDispIds.Dispid_IViolationImplementation_SetState_RotateBy))]
    [PreserveSig]
    new void SetState_RotateBy(double argRotationAngle);
    [DispId((int)(4000 + (int)CDispIds.Dispid_IViolationImplementation_SetState_SwapToOtherSide))]
    [PreserveSig]
    new void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);
    [DispId((int)(4100 + (int)CDispIds.Dispid_IViolationImplementation_SetState_Mirror))]
    [PreserveSig]
    new void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);
    [DispId((int)(4200 + (int)CDispIds.Dispid_IViolationImplementation_SetState_SwapLayerPairs))]
    [PreserveSig]
    new void SetState_SwapLayerPairs();
    [DispId((int)(4300 + (int)CDispIds.Dispid_IViolationImplementation_SetState_RotateAroundXY))]
    [PreserveSig]
    new void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
    [DispId((int)(4400 + (int)CDispIds.Dispid_IViolationImplementation_GetState_DragTest))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_DragTest(int argPntX, int argPntY);
    [DispId((int)(900 + (int)CDispIds.Dispid_IViolationImplementation_GetState_Identifier))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_Identifier();
    [DispId((int)(1000 + (int)CDispIds.Dispid_IViolationImplementation_GetState_DescriptorString))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_DescriptorString();
    [DispId((int)(1100 + (int)CDispIds.Dispid_IViolationImplementation_GetState_DetailString))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_DetailString();
    [DispId((int)(1200 + (int)CDispIds.Dispid_IViolationImplementation_GetState_Handle))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_Handle();
    [DispId((int)(4700 + (int)CDispIds.Dispid_IViolationImplementation_MaskIsDefinedOnLayer))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool MaskIsDefinedOnLayer([In] TV7_LayerWrapper argLayer);
    [DispId((int)(4800 + (int)CDispIds.Dispid_IViolationImplementation_ResetIndex))]
    [PreserveSig]
    new void ResetIndex();
    [DispId((int)(1400 + (int)CDispIds.Dispid_IViolationImplementation_GetState_ShortDescriptorString))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_ShortDescriptorString();
    [DispId((int)(5000 + (int)CDispIds.Dispid_IViolationImplementation_Import_FromParameters))]
    [PreserveSig]
    new void Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [DispId((int)(5100 + (int)CDispIds.Dispid_IViolationImplementation_Export_ToParameters))]
    [PreserveSig]
    new void Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [DispId((int)(5200 + (int)CDispIds.Dispid_IViolationImplementation_Import_FromParameters_Version4))]
    [PreserveSig]
    new void Import_FromParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [DispId((int)(5300 + (int)CDispIds.Dispid_IViolationImplementation_Export_ToParameters_Version4))]
    [PreserveSig]
    new void Export_ToParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [DispId((int)(5400 + (int)CDispIds.Dispid_IViolationImplementation_Import_FromParameters_Version6))]
    [PreserveSig]
    new void Import_FromParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [DispId((int)(5500 + (int)CDispIds.Dispid_IViolationImplementation_Export_ToParameters_Version6))]
    [PreserveSig]
    new void Export_ToParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [DispId((int)(5600 + (int)CDispIds.Dispid_IViolationImplementation_Import_FromParameters_Version7))]
    [PreserveSig]
    new void Import_FromParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [DispId((int)(5700 + (int)CDispIds.Dispid_IViolationImplementation_Export_ToParameters_Version7))]
    [PreserveSig]
    new void Export_ToParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [DispId((int)(5800 + (int)CDispIds.Dispid_IViolationImplementation_RequiredParamterSpace))]
    [PreserveSig]
    new int RequiredParamterSpace();
    [DispId((int)(5900 + (int)CDispIds.Dispid_IViolationImplementation_Import_FromParameters_Version3))]
    [PreserveSig]
    new void Import_FromParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [DispId((int)(6000 + (int)CDispIds.Dispid_IViolationImplementation_Export_ToParameters_Version3))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool Export_ToParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [DispId((int)(6100 + (int)CDispIds.Dispid_IViolationImplementation_ApplyPadTransformation))]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
    [DispId((int)(6200 + (int)CDispIds.Dispid_IViolationImplementation_RevertPadTransformation))]
    [PreserveSig]
    new void RevertPadTransformation();
    [DispId((int)(6300 + (int)CDispIds.Dispid_IViolationImplementation_IsRoom))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsRoom();
    [DispId((int)(6400 + (int)CDispIds.Dispid_IViolationImplementation_GetState_ObjectIdUseOwner))]
    [PreserveSig]
    new TObjectId GetState_ObjectIdUseOwner();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_GetState_LockedUseOwner)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_LockedUseOwner();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_MaskExpansion)]
    new int MaskExpansion(TV7_LayerWrapper argMaskLayer);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_HasMaskExpansion)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool HasMaskExpansion(TV7_LayerWrapper argMaskLayer);
    [DispId((int)(6800 + (int)CDispIds.Dispid_IViolationImplementation_NormalizeComponentRotation))]
    [PreserveSig]
    new void NormalizeComponentRotation();
    [DispId((int)(6900 + (int)CDispIds.Dispid_IViolationImplementation_RemoveFromGraphicalView))]
    [PreserveSig]
    new void RemoveFromGraphicalView();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_HasPasteMaskExpansion)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool HasPasteMaskExpansion();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_HasSolderMaskExpansion)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool HasSolderMaskExpansion();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_GetTouchingTracksArcs)]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In] [MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In] [MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_GetTouchedPadVia)]
    [PreserveSig]
    new void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);
    [DispId((int)(7300 + (int)CDispIds.Dispid_IViolationImplementation_SetState_Board))]
    [PreserveSig]
    new void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    [DispId((int)(7600 + (int)CDispIds.Dispid_IViolationImplementation_GetState_Calculated_RoutingMinWidth))]
    [PreserveSig]
    new int GetState_Calculated_RoutingMinWidth();
    [DispId((int)(7700 + (int)CDispIds.Dispid_IViolationImplementation_GetState_Calculated_Topology))]
    [PreserveSig]
    new TNetTopology GetState_Calculated_Topology();
    [DispId((int)(7800 + (int)CDispIds.Dispid_IViolationImplementation_GetState_Calculated_RoutingViaWidth))]
    [PreserveSig]
    new int GetState_Calculated_RoutingViaWidth();
    [DispId((int)(7900 + (int)CDispIds.Dispid_IViolationImplementation_GetState_Calculated_ReliefConductorWidth))]
    [PreserveSig]
    new int GetState_Calculated_ReliefConductorWidth();
    [DispId((int)(8000 + (int)CDispIds.Dispid_IViolationImplementation_GetState_Calculated_ReliefEntries))]
    [PreserveSig]
    new int GetState_Calculated_ReliefEntries();
    [DispId((int)(8100 + (int)CDispIds.Dispid_IViolationImplementation_GetState_Calculated_ReliefAirGap))]
    [PreserveSig]
    new int GetState_Calculated_ReliefAirGap();
    [DispId((int)(8200 + (int)CDispIds.Dispid_IViolationImplementation_GetState_Calculated_PasteMaskExpansion))]
    [PreserveSig]
    new int GetState_Calculated_PasteMaskExpansion();
    [DispId((int)(8300 + (int)CDispIds.Dispid_IViolationImplementation_GetState_Calculated_PasteMaskEnabled))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_Calculated_PasteMaskEnabled();
    [DispId((int)(8400 + (int)CDispIds.Dispid_IViolationImplementation_GetState_Calculated_SolderMaskExpansion))]
    [PreserveSig]
    new int GetState_Calculated_SolderMaskExpansion();
    [DispId((int)(8500 + (int)CDispIds.Dispid_IViolationImplementation_GetState_Calculated_PowerPlaneClearance))]
    [PreserveSig]
    new int GetState_Calculated_PowerPlaneClearance();
    [DispId((int)(8600 + (int)CDispIds.Dispid_IViolationImplementation_GetState_Calculated_PowerPlaneReliefExpansion))]
    [PreserveSig]
    new int GetState_Calculated_PowerPlaneReliefExpansion();
    [DispId((int)(8700 + (int)CDispIds.Dispid_IViolationImplementation_GetState_Calculated_PowerPlaneConnectStyle))]
    [PreserveSig]
    new TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
    [DispId((int)(9300 + (int)CDispIds.Dispid_IViolationImplementation_GetState_MaskExpansionFromPercentageOnLayer))]
    [PreserveSig]
    new int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);
    [DispId((int)(9400 + (int)CDispIds.Dispid_IViolationImplementation_GetState_MaskPercentageFromExpansionOnLayer))]
    [PreserveSig]
    new double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_Get_Selected)]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_Selected();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_Set_Selected)]
    [PreserveSig]
    new void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetSelectedBitField)]
    [PreserveSig]
    new void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_DisplayOnHiddenLayers)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DisplayOnHiddenLayers();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_PrimUsed)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool PrimUsed();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetPrimUsed)]
    [PreserveSig]
    new void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_DRCError)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DRCError();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetRealTimeDRCError)]
    [PreserveSig]
    new void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_MiscFlag1)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool MiscFlag1();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetMiscFlag1)]
    [PreserveSig]
    new void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_MiscFlag2)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool MiscFlag2();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetMiscFlag2)]
    [PreserveSig]
    new void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_MiscFlag3)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool MiscFlag3();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetMiscFlag3)]
    [PreserveSig]
    new void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_EnableDraw)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool EnableDraw();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetEnableDraw)]
    [PreserveSig]
    new void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_Moveable)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool Moveable();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetMoveable)]
    [PreserveSig]
    new void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_GetUserRouted)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetUserRouted();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetUserRouted)]
    [PreserveSig]
    new void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_TearDrop)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool TearDrop();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetTearDrop)]
    [PreserveSig]
    new void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_IsTenting)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsTenting();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetIsTenting)]
    [PreserveSig]
    new void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_IsTenting_Top)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsTenting_Top();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetIsTenting_Top)]
    [PreserveSig]
    new void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_IsTenting_Bottom)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsTenting_Bottom();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetIsTenting_Bottom)]
    [PreserveSig]
    new void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_IsPasteEnabled_Top)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsPasteEnabled_Top();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetIsPasteEnabled_Top)]
    [PreserveSig]
    new void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_IsPasteEnabled_Bottom)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsPasteEnabled_Bottom();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetIsPasteEnabled_Bottom)]
    [PreserveSig]
    new void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_IsTestPoint_Top)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsTestPoint_Top();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetIsTestPoint_Top)]
    [PreserveSig]
    new void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_IsTestPoint_Bottom)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsTestPoint_Bottom();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetIsTestPoint_Bottom)]
    [PreserveSig]
    new void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_IsAssyTestPoint_Top)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsAssyTestPoint_Top();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetIsAssyTestPoint_Top)]
    [PreserveSig]
    new void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_IsAssyTestPoint_Bottom)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsAssyTestPoint_Bottom();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetIsAssyTestPoint_Bottom)]
    [PreserveSig]
    new void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_IsGroup)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsGroup();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_IsKeepout)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsKeepout();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetIsKeepout)]
    [PreserveSig]
    new void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_IsSmartUnion)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsSmartUnion();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_AllowGlobalEdit)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool AllowGlobalEdit();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetAllowGlobalEdit)]
    [PreserveSig]
    new void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_PolygonOutline)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool PolygonOutline();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetPolygonOutline)]
    [PreserveSig]
    new void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_TempLocked)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool TempLocked();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetTempLocked)]
    [PreserveSig]
    new void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_InBoard)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InBoard();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetInBoard)]
    [PreserveSig]
    new void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_InPolygon)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InPolygon();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetInPolygon)]
    [PreserveSig]
    new void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_InComponent)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InComponent();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetInComponent)]
    [PreserveSig]
    new void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_InNet)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InNet();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetInNet)]
    [PreserveSig]
    new void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_InCoordinate)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InCoordinate();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetInCoordinate)]
    [PreserveSig]
    new void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_InDimension)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InDimension();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetInDimension)]
    [PreserveSig]
    new void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_InPolygonUnshelving)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InPolygonUnshelving();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetInPolygonUnshelving)]
    [PreserveSig]
    new void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);
    [DispId((int)(9700 + (int)CDispIds.Dispid_IViolationImplementation_IsElectricalPrim))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsElectricalPrim();
    [DispId((int)(9800 + (int)CDispIds.Dispid_IViolationImplementation_IsSaveable))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_GetHighLightColor)]
    [PreserveSig]
    new uint GetHighLightColor();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_GetLogicalNet)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetLogicalNet();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_GetLogicalComponent)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetLogicalComponent();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_GetLogicalPolygon)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetLogicalPolygon();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_GetLogicalDifferentialPair)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_GetBoardOriginX)]
    [PreserveSig]
    new int GetBoardOriginX();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_GetBoardOriginY)]
    [PreserveSig]
    new int GetBoardOriginY();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_DrawUsingViolationColor)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DrawUsingViolationColor();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_HandleNeeded)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool HandleNeeded();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_CreateHandle)]
    [PreserveSig]
    new void CreateHandle();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_DestroyHandle)]
    [PreserveSig]
    new void DestroyHandle();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_ResetUniqueIds)]
    [PreserveSig]
    new void ResetUniqueIds();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_ResetGuids)]
    [PreserveSig]
    new void ResetGuids();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SetState_Preview)]
    [PreserveSig]
    new void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_GatherConnectedNets)]
    [PreserveSig]
    new void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SwapAssemblyTestPoint)]
    [PreserveSig]
    new void SwapAssemblyTestPoint();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SwapFabricationTestPoint)]
    [PreserveSig]
    new void SwapFabricationTestPoint();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SwapTenting)]
    [PreserveSig]
    new void SwapTenting();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_IsEqualTo)]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [DispId((int)(9900 + (int)CDispIds.Dispid_IViolationImplementation_HasOwnPropertiesDialog))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool HasOwnPropertiesDialog();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_GetForbiddenLayers)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new IPCB_LayerSet GetForbiddenLayers();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_DefaultLayerForPlacement)]
    [PreserveSig]
    new TV7_LayerWrapper DefaultLayerForPlacement();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_TryReplaceLayerByKind)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_TryReplaceLayerByKindMap)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_TryReplaceLayerByLayer)]
    [PreserveSig]
    new void TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_SwitchOnManualExpansionMode)]
    [PreserveSig]
    new void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
    [DispId((int)(10000 + (int)CDispIds.Dispid_IViolationImplementation_DMGeometricPrimitive))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_InKeepoutRestriction)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
    [DispId((int)CDispIds.Dispid_IViolationImplementation_ApplyPadSpecificProperties)]
    [PreserveSig]
    new void ApplyPadSpecificProperties([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
    [DispId((int)(10200 + (int)CDispIds.Dispid_IViolationImplementation_IsSplitPlaneRegion))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsSplitPlaneRegion();
    [DispId((int)(10300 + (int)CDispIds.Dispid_IViolationImplementation_SetKeepoutIfPrimOnKeepOutLayer))]
    [PreserveSig]
    new void SetKeepoutIfPrimOnKeepOutLayer();
    [DispId((int)(10400 + (int)CDispIds.Dispid_IViolationImplementation_HelpObjectIDStrings))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.BStr)]
    new string HelpObjectIDStrings();
    [DispId((int)(10500 + (int)CDispIds.Dispid_IViolationImplementation_IsData3DDefined))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsData3DDefined();
    [DispId((int)(10600 + (int)CDispIds.Dispid_IViolationImplementation_NewSharedUnion))]
    [PreserveSig]
    new void NewSharedUnion();
    [DispId((int)(10700 + (int)CDispIds.Dispid_IViolationImplementation_NeedsToProcessSharedUnion))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool NeedsToProcessSharedUnion();
    [DispId((int)(10800 + (int)CDispIds.Dispid_IViolationImplementation_ExpandPrimitive))]
    [PreserveSig]
    new void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
    [DispId((int)(10900 + (int)CDispIds.Dispid_IViolationImplementation_HandleBeforeClear))]
    [PreserveSig]
    new void HandleBeforeClear();
    [DispId((int)(11000 + (int)CDispIds.Dispid_IViolationImplementation_HandleClear))]
    [PreserveSig]
    new void HandleClear();
    [DispId((int)(11300 + (int)CDispIds.Dispid_IViolationImplementation_GetRule))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetRule();
    [DispId((int)(11400 + (int)CDispIds.Dispid_IViolationImplementation_SetRule))]
    [PreserveSig]
    new void SetRule([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);
    [DispId((int)(11500 + (int)CDispIds.Dispid_IViolationImplementation_GetRuleKind))]
    [PreserveSig]
    new TRuleKind GetRuleKind();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_Get_Name)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_Name();
    [DispId((int)CDispIds.Dispid_IViolationImplementation_Set_Name)]
    [PreserveSig]
    new void SetProperty_Name([In][MarshalAs(UnmanagedType.BStr)] string argValue);
    [DispId((int)(11800 + (int)CDispIds.Dispid_IViolationImplementation_DoCrossProbe))]
    [PreserveSig]
    new void DoCrossProbe();
    // Backing store for IAbstractViolationImplementation implementation methods
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_IsCustomDrawViolation)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsCustomDrawViolation();
    [DispId((int)(200 + (int)CDispIds.Dispid_IAbstractViolationImplementation_Highlight))]
    [PreserveSig]
    new void Highlight_IAbstractViolationImplementation([In][MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [In][MarshalAs(UnmanagedType.I1)] bool argMasking);
    [DispId((int)(900 + (int)CDispIds.Dispid_IAbstractViolationImplementation_MakeViolationLayerCurrent))]
    [PreserveSig]
    new void MakeViolationLayerCurrent();
    [DispId((int)(1000 + (int)CDispIds.Dispid_IAbstractViolationImplementation_IsForAnyRuleKindInSet))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsForAnyRuleKindInSet([In] ref TRuleSet argRuleKindSet);
    [DispId((int)(1100 + (int)CDispIds.Dispid_IAbstractViolationImplementation_IsForRuleKind))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsForRuleKind(TRuleKind argRuleKind);
    [DispId((int)(2000 + (int)CDispIds.Dispid_IAbstractViolationImplementation_GetOriginalPrimitive))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
    [DispId((int)(2100 + (int)CDispIds.Dispid_IAbstractViolationImplementation_ClearAndRemoveLinkFromRelatedPrimitive))]
    [PreserveSig]
    new void ClearAndRemoveLinkFromRelatedPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [DispId((int)(2200 + (int)CDispIds.Dispid_IAbstractViolationImplementation_UnlinkPrimitive))]
    [PreserveSig]
    new void UnlinkPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [DispId((int)(2300 + (int)CDispIds.Dispid_IAbstractViolationImplementation_LinkToPrimitive))]
    [PreserveSig]
    new void LinkToPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [DispId((int)(2400 + (int)CDispIds.Dispid_IAbstractViolationImplementation_FillHighlightParameters))]
    [PreserveSig]
    new void FillHighlightParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    [DispId((int)(2500 + (int)CDispIds.Dispid_IAbstractViolationImplementation_InitAfterCreation))]
    [PreserveSig]
    new void InitAfterCreation_IViolationImplementation([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_Get_Primitive1)]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_Get_Primitive2)]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_Set_Primitive1)]
    new void SetPrimitive1([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_Set_Primitive2)]
    new void SetPrimitive2([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_Get_CustomRect)]
    new TCoordRectWrapper GetCustomRect();
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_GetInvolvedPrims)]
    [return: MarshalAs(UnmanagedType.Interface)]
    new AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_Set_CustomRect)]
    [PreserveSig]
    new void SetCustomRect([In] TCoordRectWrapper argValue);
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_Get_IsWaiveable)]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetIsWaiveable();
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_Get_IsWaived)]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetIsWaived();
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_Get_ViolationColor)]
    [PreserveSig]
    new uint GetViolationColor();
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_Get_WaivedInfo)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new IPCB_WaivedViolationInfo GetWaivedInfo();
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_Set_WaivedInfo)]
    [PreserveSig]
    new void SetWaivedInfo([In][MarshalAs(UnmanagedType.Interface)] IPCB_WaivedViolationInfo argInfo);
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_Set_Description)]
    [PreserveSig]
    new void SetState_Description([In][MarshalAs(UnmanagedType.BStr)] string argValue);
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_Get_Description)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_Description();
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_Get_SubPolyIndex1)]
    [PreserveSig]
    new int GetSubPolyIndex1();
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_Get_SubPolyIndex2)]
    [PreserveSig]
    new int GetSubPolyIndex2();
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_Set_SubPolyIndex1)]
    [PreserveSig]
    new void SetSubPolyIndex1(int argValue);
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_Set_SubPolyIndex2)]
    [PreserveSig]
    new void SetSubPolyIndex2(int argValue);
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_Init)]
    [PreserveSig]
    new void Init_IViolationImplementation();
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_UpdateDisplayForAssociatedPrimitives)]
    [PreserveSig]
    new void UpdateDisplayForAssociatedPrimitives();
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_UpdateDisplayForAssociatedPrimitivesWithParams)]
    [PreserveSig]
    new void UpdateDisplayForAssociatedPrimitivesWithParams([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_IsViolationUnary)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsViolationUnary();
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_GetState_SpecificDetailsString)]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_SpecificDetailsString();
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_DoHighlight)]
    [PreserveSig]
    new void DoHighlight();
    [DispId((int)(1400 + (int)CDispIds.Dispid_IAbstractViolationImplementation_GetPrimitiveDescription))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetPrimitiveDescription([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [DispId((int)(1500 + (int)CDispIds.Dispid_IAbstractViolationImplementation_GetPrimitiveKindDescription))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetPrimitiveKindDescription([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [DispId((int)(1600 + (int)CDispIds.Dispid_IAbstractViolationImplementation_RemovePrimitiveFromViolation))]
    [PreserveSig]
    new void RemovePrimitiveFromViolation([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [DispId((int)(1700 + (int)CDispIds.Dispid_IAbstractViolationImplementation_GetState_Primitive1))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
    [DispId((int)(1800 + (int)CDispIds.Dispid_IAbstractViolationImplementation_GetState_Primitive2))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
    [DispId((int)(1900 + (int)CDispIds.Dispid_IAbstractViolationImplementation_IsValid))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsValid();
    [DispId((int)(2000 + (int)CDispIds.Dispid_IAbstractViolationImplementation_IsTheSameViolation))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsTheSameViolation([In][MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);
    [DispId((int)(2100 + (int)CDispIds.Dispid_IAbstractViolationImplementation_ReplacePrimitive1))]
    [PreserveSig]
    new void ReplacePrimitive1([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [DispId((int)(2200 + (int)CDispIds.Dispid_IAbstractViolationImplementation_ReplacePrimitive2))]
    [PreserveSig]
    new void ReplacePrimitive2([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [DispId((int)(2300 + (int)CDispIds.Dispid_IAbstractViolationImplementation_AddInvolvedPrimitive))]
    [PreserveSig]
    new void AddInvolvedPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [DispId((int)(2400 + (int)CDispIds.Dispid_IAbstractViolationImplementation_IsDirectlyConnectedPrimitive))]
    [PreserveSig]
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsDirectlyConnectedPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_Get_BoundingRect)]
    [PreserveSig]
    new TCoordRectWrapper GetBoundingRect();
    [DispId((int)CDispIds.Dispid_IAbstractViolationImplementation_Set_BoundingRect)]
    [PreserveSig]
    new void SetBoundingRect([In] TCoordRectWrapper argValue);
    [DispId((int)CDispIds.Dispid_IMinWidthStubViolation_BaseImplementation_GetProperty_CircleRadius)]
    [PreserveSig]
    new int GetProperty_CircleRadius();
    [DispId((int)CDispIds.Dispid_IMinWidthStubViolation_BaseImplementation_GetProperty_Location)]
    [PreserveSig]
    new TCoordPointWrapper GetProperty_Location();
    [DispId((int)CDispIds.Dispid_IMinWidthStubViolation_BaseImplementation_SetProperty_CircleRadius)]
    new void SetProperty_CircleRadius([In]int argValue);
    [DispId((int)CDispIds.Dispid_IMinWidthStubViolation_BaseImplementation_SetProperty_Location)]
    [PreserveSig]
    new void SetProperty_Location([In]TCoordPointWrapper argValue);
    // Backing store for IMinWidthStubViolation_BaseImplementation implementation methods
    [DispId((int)(400 + (int)CDispIds.Dispid_IMinWidthStubViolation_BaseImplementation_InitAfterCreation))]
    [PreserveSig]
    new void InitAfterCreation_IMinWidthStubViolation_BaseImplementation([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2, TV7_LayerWrapper argViolLayer, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argHelperPrim, [In][MarshalAs(UnmanagedType.BStr)] string argLSID);
    // MinWidthViolation.pas begin
    [DispId(700 + 1)]
    TCoordLine GetProperty_1StArrowLine();
    [DispId(900 + 1)]
    [return: MarshalAs(UnmanagedType.Interface)]
    PointArray_intf.IPointArray GetProperty_1StVLine();
    [DispId(800 + 1)]
    TCoordLine GetProperty_2NdArrowLine();
    [DispId(1000 + 1)]
    [return: MarshalAs(UnmanagedType.Interface)]
    PointArray_intf.IPointArray GetProperty_2NdVLine();
    [DispId(1100 + 1)]
    [return: MarshalAs(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_HelperPrim();
    [DispId(400 + 1)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_LSID();
    [DispId(200 + 1)]
    TCoordPointWrapper GetProperty_MidPoint();
    [DispId(500 + 1)]
    double GetProperty_TextAngle();
    [DispId(300 + 1)]
    int GetProperty_TextHeight();
    [DispId(100 + 1)]
    TCoordPointWrapper GetProperty_TextLocation();
    [DispId(600 + 1)]
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_ViolationText();
    [DispId(1100 + 1)]
    void SetProperty_HelperPrim([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
    [DispId(200 + 1)]
    void SetProperty_MidPoint([In] TCoordPointWrapper argValue);
    // MinWidthViolation.pas end
  }
}
