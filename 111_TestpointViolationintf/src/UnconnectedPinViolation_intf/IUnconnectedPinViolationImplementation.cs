using System;
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro;
using Melnotro.Edp;
using Melnotro.Dxp.Interfaces;

namespace UnconnectedPinViolation_intf
{
    /// <summary>
    /// Interface for CUnconnectedPinViolation
    /// </summary>
    [ComVisible(true)]
    [Guid("bebe3bb7-d175-51c0-8f9f-bb4c97a56f1d")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUnconnectedPinViolationImplementation : BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation
    {
        /// <summary>
        /// Get the native wrapper
        /// </summary>
        nint GetOrCreateNativeWrapper();

        /// <summary>
        /// Set the native wrapper
        /// </summary>
        void SetNativeWrapper(nint argValue);

        /// <summary>
        /// Get the managed wrapper
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        /// <summary>
        /// Set the managed wrapper
        /// </summary>
        void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// Dispose of the interface
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// Gets the LastState generic container pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// Get the VQuadTreeNode property.
        /// </summary>
        nint GetProperty_vQuadTreeNode();

        /// <summary>
        /// Set the VQuadTreeNode property.
        /// </summary>
        void SetProperty_vQuadTreeNode([In] nint argValue);

        /// <summary>
        /// Replicate the object
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// Copy the object to another object
        /// </summary>
        void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// Push the state of the object manually for an undo operation.
        /// </summary>
        void PushSelfOnly();

        /// <summary>
        /// Push the state of the object either by pushing self and children or just self.
        /// </summary>
        void PushState(RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// Pop the state of the object.
        /// </summary>
        void PopState();

        /// <summary>
        /// Clear the last state container.
        /// </summary>
        void ClearLastState();

        /// <summary>
        /// Get the LastState bounding rectangle for an undo operation.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Get the bounding rectangle result internal type.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// Initialize the object after creation.
        /// </summary>
        void InitAfterCreation();

        /// <summary>
        /// Initialize the object after creation with owner.
        /// </summary>
        void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// Gets the OwnerBoard link for the primitive
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

        /// <summary>
        /// Sets the OwnerBoard link for the primitive
        /// </summary>
        void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// Returns the GUID for this object
        /// </summary>
        System.Guid GetGuid();

        /// <summary>
        /// Sets the GUID for this object
        /// </summary>
        void SetGuid([In] System.Guid argGuid);

        /// <summary>
        /// Set BitField1
        /// </summary>
        void SetBitField1(UInt16 argMask);

        /// <summary>
        /// Set the BitField2
        /// </summary>
        void SetBitField2(byte argMask);

        /// <summary>
        /// Set the BitField3
        /// </summary>
        void SetBitField3(UInt16 argMask);

        /// <summary>
        /// return whether this primitive is in the specified memory
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);

        /// <summary>
        /// set whether this primitive is in the specified memory
        /// </summary>
        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Gets the object's IsPreRoute value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();

        /// <summary>
        /// Sets the object's IsPreRoute value.
        /// </summary>
        void SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Returns true if this track end is dangling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();

        /// <summary>
        /// Returns true if this track end is dangling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();

        /// <summary>
        /// Sets the state of DanglingEnd1.
        /// </summary>
        void SetProperty_DanglingEnd1([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Sets the state of DanglingEnd2.
        /// </summary>
        void SetProperty_DanglingEnd2([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Returns the object's ForceHollowDashedDraw state value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();

        /// <summary>
        /// Sets the object's ForceHollowDashedDraw state value.
        /// </summary>
        void SetProperty_ForceHollowDashedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Returns the object's ForceHollowHatchedDraw state value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();

        /// <summary>
        /// Sets the object's ForceHollowHatchedDraw state value.
        /// </summary>
        void SetProperty_ForceHollowHatchedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Returns the object's WasInBoard state value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();

        /// <summary>
        /// Returns the object's InBackground state value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();

        /// <summary>
        /// Sets the object's InBackground state value.
        /// </summary>
        void SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Returns the object's LayerKindMap state value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

        /// <summary>
        /// Sets the object's LayerKindMap state value.
        /// </summary>
        void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

        /// <summary>
        /// get the bitfield1 value of this primitive
        /// </summary>
        UInt16 GetBitField1();

        /// <summary>
        /// get the bitField2 value for this primitive
        /// </summary>
        byte GetState_BitField2();

        /// <summary>
        /// get the bitField3 value of this primitive
        /// </summary>
        UInt16 GetState_BitField3();

        /// <summary>
        /// get the IndexForSave value of this object
        /// </summary>
        int GetState_IndexForSave();

        /// <summary>
        /// get whether this primitive is in DRCCheck value of this object
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();

        /// <summary>
        /// get the localUniqueId value of this object
        /// </summary>
        uint GetState_LocalUniqueID();

        /// <summary>
        /// get the spatial tree index of this object
        /// </summary>
        UInt16 GetState_vIndex();

        /// <summary>
        /// get the current tag of this object
        /// </summary>
        UInt16 GetState_vTag();

        /// <summary>
        /// set the IndexForSave value of this object
        /// </summary>
        void SetState_IndexForSave([In] int argValue);

        /// <summary>
        /// set the current index into the spatial tree for this object
        /// </summary>
        void SetState_vIndex([In] UInt16 argValue);

        /// <summary>
        /// set the current tag of this object
        /// </summary>
        void SetState_vTag([In] UInt16 argValue);

        /// <summary>
        /// set the InDRCCheck value of this object
        /// </summary>
        void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// get the vPasteMaskExpansionMode member
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

        /// <summary>
        /// set the vPasteMaskExpansionMode member
        /// </summary>
        void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

        /// <summary>
        /// get the vPasteMaskManualExpansion member
        /// </summary>
        int GetState_PasteMaskManualExpansionDirect();

        /// <summary>
        /// set the vPasteMaskManualExpansion member
        /// </summary>
        void SetState_PasteMaskManualExpansionDirect([In] int argValue);

        /// <summary>
        /// get the vSolderMaskExpansionMode member
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

        /// <summary>
        /// set the vSolderMaskExpansionMode member
        /// </summary>
        void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

        /// <summary>
        /// get the vSolderMaskManualExpansion member
        /// </summary>
        int GetState_SolderMaskManualExpansionDirect();

        /// <summary>
        /// set the vSolderMaskManualExpansion member
        /// </summary>
        void SetState_SolderMaskManualExpansionDirect([In] int argValue);

        /// <summary>
        /// Returns the DM_Primitive
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

        /// <summary>
        /// Retrieves the Paste mask expansion value currently in use by the pad
        /// </summary>
        int GetState_PasteMaskExpansion();

        /// <summary>
        /// Gets the manual expansion value for paste mask
        /// </summary>
        int GetState_PasteMaskManualExpansion();

        /// <summary>
        /// Retrieves the Paste mask expansion Mode currently in use by the pad
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

        /// <summary>
        /// Retrieves the Solder mask expansion value currently in use by the pad
        /// </summary>
        int GetState_SolderMaskExpansion();

        /// <summary>
        /// Gets the manual expansion value for solder mask
        /// </summary>
        int GetState_SolderMaskManualExpansion();

        /// <summary>
        /// Retrieves the Solder mask expansion Mode currently in use by the pad
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

        /// <summary>
        /// Sets LocalPasteMaskExpansion to argValue
        /// </summary>
        void SetState_PasteMaskExpansion(int argValue);

        /// <summary>
        /// Sets the manual expansion value for paste mask
        /// </summary>
        void SetState_PasteMaskManualExpansion(int argValue);

        /// <summary>
        /// Sets LocalPasteMaskExpansionMode to argValue
        /// </summary>
        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

        /// <summary>
        /// Sets LocalSolderMaskExpansion to argValue
        /// </summary>
        void SetState_SolderMaskExpansion(int argValue);

        /// <summary>
        /// Sets the manual expansion value for solder mask
        /// </summary>
        void SetState_SolderMaskManualExpansion(int argValue);

        /// <summary>
        /// Sets LocalSolderMaskExpansionMode to argValue
        /// </summary>
        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

        /// <summary>
        /// Gets the object's Enabled state switch.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled();

        /// <summary>
        /// Gets the object's Enabled state switch stored within the object itself.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_Direct();

        /// <summary>
        /// Gets the Enabled state switch for net.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vNet();

        /// <summary>
        /// Gets the Enabled state switch for polygon.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vPolygon();

        /// <summary>
        /// Gets the Enabled state switch for component.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vComponent();

        /// <summary>
        /// Gets the Enabled state switch for coordinate.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vCoordinate();

        /// <summary>
        /// Gets the Enabled state switch for dimension.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vDimension();

        /// <summary>
        /// Sets the object's Enabled state switch.
        /// </summary>
        void SetProperty_Enabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Sets the object's Enabled state switch stored within the object itself.
        /// </summary>
        void SetProperty_Enabled_Direct([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Sets the Enabled state switch for net.
        /// </summary>
        void SetProperty_Enabled_vNet([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Sets the Enabled state switch for polygon.
        /// </summary>
        void SetProperty_Enabled_vPolygon([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Sets the Enabled state switch for component.
        /// </summary>
        void SetProperty_Enabled_vComponent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Sets the Enabled state switch for coordinate.
        /// </summary>
        void SetProperty_Enabled_vCoordinate([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Sets the Enabled state switch for dimension.
        /// </summary>
        void SetProperty_Enabled_vDimension([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Gets the object's dynamic draw state switch (ignores everything as long as it's set to TRUE - do not set it outside view area).
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();

        /// <summary>
        /// Sets the object's dynamic draw state switch (ignores everything as long as it's set to TRUE - do not set it outside view area).
        /// </summary>
        void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Get the UniqueID from the object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();

        /// <summary>
        /// Set the UniqueID value in the object.
        /// </summary>
        void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// Gets the object's dynamic draw state switch (ignores everything as long as it's set to TRUE - do not set it outside view area).
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        /// <summary>
        /// Sets the object's dynamic draw state switch (ignores everything as long as it's set to TRUE - do not set it outside view area).
        /// </summary>
        void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Gets the object's propagation delay value.
        /// </summary>
        double GetState_PropagationDelay();

        /// <summary>
        /// Sets the object's propagation delay value.
        /// </summary>
        void SetState_PropagationDelay([In] double argValue);

        /// <summary>
        /// Check to see if this pad is on a cavity place for an embedded component and blind/buried via feature is present.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();

        /// <summary>
        /// Returns the object's PadOwner state value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

        /// <summary>
        /// Sets the object's PadOwner state value.
        /// </summary>
        void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// Returns the ObjectID value of the FInstance
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();

        /// <summary>
        /// Returns the QueuedForRedraw variable value of FInstance
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();

        /// <summary>
        /// Sets the QueuedForRedraw variable of FInstance to the argument
        /// </summary>
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Returns the Layer value of the FInstance
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();

        /// <summary>
        /// Sets the Layer variable of FInstance to the argument
        /// </summary>
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

        /// <summary>
        /// Boolean to check if the DRC is modified for the primitive or not.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();

        /// <summary>
        /// Returns color used to denote DRC error. Depending on the DRC Check value of the corresponding DRC rule, the color is determined.
        /// </summary>
        uint GetDRCErrorColor();

        /// <summary>
        /// Returns the DRC checking state for the primitive.
        /// Determines if a primitive is one of the following states.
        /// 1. In DRC checking process, primitive is quarantined.
        /// 2. A DRC error is found on the primitive.
        /// 3. There's violation marker and has exclude flag.
        /// </summary>
        RT_PCB.TDRCState GetDRCState();

        /// <summary>
        /// Retrieves the PreviousPasteExpansion_Enabled member
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();

        /// <summary>
        /// Sets the PreviousPasteExpansion_Enabled member
        /// </summary>
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Retrieves the PreviousPasteExpansionManual_Enabled member.
        /// PreviousPasteExpansionManual_Enabled is the flag to
        /// allow a manual value to be used for paste mask expansion.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();

        /// <summary>
        /// Sets the PreviousPasteExpansionManual_Enabled member.
        /// PreviousPasteExpansionManual_Enabled member is the flag to
        /// allow a manual value to be used for paste mask expansion.
        /// </summary>
        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Retrieves the UsePasteMaskPercent member
        /// </summary>"/>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();

        /// <summary>
        /// Sets the UsePasteMaskPercent member"/>
        /// </summary>
        void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Retrieves the PasteMaskPercent member"/>
        /// </summary>
        double GetState_PasteMaskPercent();

        /// <summary>
        /// Sets the PasteMaskPercent member"/>
        /// </summary>
        void SetState_PasteMaskPercent([In] double argValue);

        /// <summary>
        /// Retrieves the PasteMaskManualUsePercent member"/>
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();

        /// <summary>
        /// Sets the PasteMaskManualUsePercent member"/>
        /// </summary>
        void SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Retrieves the PasteMaskManualPercent member"/>
        /// </summary>
        double GetState_PasteMaskManualPercent();

        /// <summary>
        /// Sets the PasteMaskManualPercent member"/>
        /// </summary>
        void SetState_PasteMaskManualPercent([In] double argValue);

        /// <summary>
        /// Retrieves the IsModifying member
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();

        /// <summary>
        /// Sets the IsModifying member
        /// </summary>
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Retrieves the SelectionMemoryFlags member
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();

        /// <summary>
        /// Sets the SelectionMemoryFlags member
        /// </summary>
        void SetOperState_SelectionMemoryFlags(byte argValue);

        /// <summary>
        /// Retrieves the BackConnectedPrim member
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

        /// <summary>
        /// Sets the BackConnectedPrim member
        /// </summary>
        void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// Retrieves the ForwardConnectedPrim member
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        /// <summary>
        /// Sets the ForwardConnectedPrim member
        /// </summary>
        void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// Retrieves the ConnectiveNode member
        /// </summary>
        nint GetOperState_ConnectiveNode();

        /// <summary>
        /// Sets the ConnectiveNode member
        /// </summary>
        void SetOperState_ConnectiveNode(nint argValue);

        /// <summary>
        /// Retrieves the PreviewColor member
        /// </summary>
        uint GetOperState_PreviewColor();

        /// <summary>
        /// Sets the PreviewColor member
        /// </summary>
        void SetOperState_PreviewColor(uint argValue);

        /// <summary>
        /// Retrieves the PreviewOpacity member
        /// </summary>
        float GetOperState_PreviewOpacity();

        /// <summary>
        /// Sets the PreviewOpacity member
        /// </summary>
        void SetOperState_PreviewOpacity(float argValue);

        /// <summary>
        /// Retrieves the vPolygon member
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

        /// <summary>
        /// Sets the vPolygon member
        /// </summary>
        void SetOperState_vPolygon([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        /// <summary>
        /// Retrieves the vComponent member
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();

        /// <summary>
        /// Sets the vComponent member
        /// </summary>
        void SetOperState_vComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        /// <summary>
        /// Retrieves the vCoordinate member
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

        /// <summary>
        /// Sets the vCoordinate member
        /// </summary>
        void SetOperState_vCoordinate([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        /// <summary>
        /// Retrieves the vDimension member
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();

        /// <summary>
        /// Sets the vDimension member
        /// </summary>
        void SetOperState_vDimension([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        /// <summary>
        /// Retrieves the vLibComponent member
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

        /// <summary>
        /// Sets the vLibComponent member
        /// </summary>
        void SetOperState_vLibComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        /// <summary>
        /// Retrieves the FFPGAPin member
        /// </summary>
        nint GetOperState_FFPGAPin();

        /// <summary>
        /// Sets the FFPGAPin member
        /// </summary>
        void SetOperState_FFPGAPin(nint argValue);

        /// <summary>
        /// Retrieves the FSubPolyIndex member
        /// </summary>
        int GetOperState_SubPolyIndex();

        /// <summary>
        /// Sets the FSubPolyIndex member
        /// </summary>
        void SetOperState_SubPolyIndex(int argValue);

        /// <summary>
        /// Retrieves the FDeletionTimestamp member
        /// </summary>
        uint GetOperState_DeletionTimestamp();

        /// <summary>
        /// Sets the FDeletionTimestamp member
        /// </summary>
        void SetOperState_DeletionTimestamp(uint argValue);

        /// <summary>
        /// Retrieves the FTouchTimestamp member
        /// </summary>
        uint GetOperState_TouchTimestamp();

        /// <summary>
        /// Sets the FTouchTimestamp member
        /// </summary>
        void SetOperState_TouchTimestamp(uint argValue);

        /// <summary>
        /// Retrieves the Violations member
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

        /// <summary>
        /// Sets the Violations member
        /// </summary>
        void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

        /// <summary>
        /// Retrieves the vSharedUnion member
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

        /// <summary>
        /// Sets the vSharedUnion member
        /// </summary>
        void SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

        /// <summary>
        /// Retrieves the SharedUnionOwner member
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

        /// <summary>
        /// Sets the SharedUnionOwner member
        /// </summary>
        void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// Retrieves the vNext member
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

        /// <summary>
        /// Retrieves the vPrev member
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

        /// <summary>
        /// Retrieves the vTail member
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

        /// <summary>
        /// Retrieves the v_3DInformation member
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

        /// <summary>
        /// Sets the vNext member
        /// </summary>
        void SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// Sets the vPrev member
        /// </summary>
        void SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// Sets the vTail member
        /// </summary>
        void SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// Retrieves the vNet member
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();

        /// <summary>
        /// Sets the vNet member
        /// </summary>
        void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        /// <summary>
        /// Retrieves the UnionIndex member
        /// </summary>
        int GetOperState_UnionIndex();

        /// <summary>
        /// Sets the UnionIndex member
        /// </summary>
        void SetOperState_UnionIndex(int argValue);

        /// <summary>
        /// Retrieves the FCreationTimestamp member
        /// </summary>
        uint GetOperState_CreationTimestamp();

        /// <summary>
        /// Sets the FCreationTimestamp member
        /// </summary>
        void SetOperState_CreationTimestamp(uint argValue);

        /// <summary>
        /// Gets the KeepoutRestrictionsSet member
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        /// <summary>
        /// Sets the KeepoutRestrictionsSet member
        /// </summary>
        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

        /// <summary>
        /// Gets the Keepout result member
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        /// <summary>
        /// Sets an expression result value. Index starts from 0.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

        /// <summary>
        /// Gets an expression result value. Index starts from 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

        /// <summary>
        /// Clears all expression result values.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        /// <summary>
        /// Swaps the layer pairs for masks in a custom shape pad
        /// </summary>
        void SwapLayerPairsForCustomMaskLayers();

        /// <summary>
        /// Export the custom padshape data using the given parameters list interface.
        /// </summary>
        void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Import the custom padshape data from the given parameter list interface.
        /// </summary>
        void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Init the pad object.
        /// </summary>
        void Init([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// Pushes the state to the associated lastState-object and pushes children recursively.
        /// </summary>
        void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        /// <summary>
        /// Calls checkEndModify and fires the event pOnModified.
        /// </summary>
        void EndModify([In] nint argEventData);

        /// <summary>
        /// Cancels the modification of the state - if argDoPopState==FALSE) does not restore state automatically, but clears lastState.
        /// </summary>
        void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        /// <summary>
        /// End the cancel modify command.
        /// </summary>
        void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        /// <summary>
        /// Checks to see if the object itself can be pushed.  If FIsModifying and IndexForSave>0 does nothing.
        /// </summary>
        void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        /// <summary>
        /// Checks to see if the object itself can be pushed.  If FIsModifying and IndexForSave>0 does nothing.
        /// </summary>
        void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        /// <summary>
        /// Checks to see if the object itself can be ended (or canceled) update.
        /// </summary>
        void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        /// <summary>
        /// Checks to see if the object itself can be finished update.
        /// </summary>
        void CheckEndModify([In] nint argEventData);

        /// <summary>
        /// Replicate a Primitive copying the Primitives data into a new object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// Get the ViewableObjectID value.
        /// </summary>
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();

        /// <summary>
        /// Set the object to have default parameters.
        /// </summary>
        void SetState_Default();

        /// <summary>
        /// Get the location.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();

        /// <summary>
        /// Get the horizontal location of the object.
        /// </summary>
        int Getstate_x();

        /// <summary>
        /// Get the vertical location of the object.
        /// </summary>
        int Getstate_y();

        /// <summary>
        /// Set the location.
        /// </summary>
        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

        /// <summary>
        /// Sets the horizontal state of the object.
        /// </summary>
        void Setstate_x(int argx);

        /// <summary>
        /// Sets the vertical state of the object.
        /// </summary>
        void Setstate_y(int argy);

        /// <summary>
        /// Method to determine if a point is within an object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);

        /// <summary>
        /// Returns the number of violations.
        /// </summary>
        int ViolationCount();

        /// <summary>
        /// Get the bounding rectangle of the object to support drag.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Get the bounding rectangle of the object to support selection.
        /// </summary>
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Get the bounding rectangle of the children objects.
        /// </summary>
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Get the bounding rectangle of the object to support painting.
        /// </summary>
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Get the bounding rectangle of the object to support painting.
        /// </summary>
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Get the bounding rectangle of the object on a specific layer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Get the ObjectIDString value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();

        /// <summary>
        /// Performs the possible coordinates conversion after the import.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

        /// <summary>
        /// Performs a pre-process on the object.
        /// </summary>
        void Import_FromUser_PreProcess();

        /// <summary>
        /// Performs a processing of the data.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser_Execute([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

        /// <summary>
        /// Performs a post-process on the object.
        /// </summary>
        void Import_FromUser_PostProcess();

        /// <summary>
        /// Check if the object is considered hidden.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();

        /// <summary>
        /// Checks if the object is a free primitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();

        /// <summary>
        /// Update the required coordinates of the given object.
        /// </summary>
        void RepositionInSpatialTree();

        /// <summary>
        /// Update the x and y size of the ball grid array.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();

        /// <summary>
        /// Updates the expressions based on LayersUsed.
        /// </summary>
        void SetState_LayersUsed();

        /// <summary>
        /// Check if the object is equivalent to another object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();

        /// <summary>
        /// Register to proper places in primary warehouse.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();

        /// <summary>
        /// To cancel primary warehouse registration.
        /// </summary>
        void On_CancelPrimaryWarehouseRegistration();

        /// <summary>
        /// Register the object with the spatial warehouse.
        /// </summary>
        void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// Cancels the spatial warehouse registration.
        /// </summary>
        void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// This function fills the supplied coordinate collection with a list of objects that when combined encompasses the shape of the object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// Returns the shape of the object given that it falls within the specified rectangle.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

        /// <summary>
        /// This function fills the supplied coordinate collection with all objects (the paramater coordinates)
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// This function fills the supplied coordinate collection with all objects (the paramater coordinates) that fall within the specified rectangle.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

        /// <summary>
        /// This function fills the supplied coordinate collection with a list of objects that when combined encompasses the shape of the object used for ClosestCoord method.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// Closest point.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

        /// <summary>
        /// Return known location closest by area to the specified locx,locy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

        /// <summary>
        /// Return anchor index for closest anchor to the the specified locx,locy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);

        /// <summary>
        /// Return location coordinates for the anchor specified.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

        /// <summary>
        /// Display the highlight outline for the net containing this object.
        /// </summary>
        void HighLight();

        /// <summary>
        /// Sets the fields controlling connectivity within the object to false if the item is not already highlighted.
        /// </summary>
        void ConnectivelyInValidate();

        /// <summary>
        /// Hides connecting lines.
        /// </summary>
        void HideNetConnects();

        /// <summary>
        /// Shows connecting lines.
        /// </summary>
        void ShowNetConnects();

        /// <summary>
        /// Hides jumpers.
        /// </summary>
        void HideNetJumpers();

        /// <summary>
        /// Shows jumpers.
        /// </summary>
        void ShowNetJumpers();

        /// <summary>
        /// Change the parameters from the given settings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Check to see if the given value list can be used for this object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Rotate an object about a selected rotation point.
        /// </summary>
        void FreeRotate(int argx, int argy);

        /// <summary>
        /// Move the object by a horizontal and vertical distance.
        /// </summary>
        void MoveByXY(int argx, int argy);

        /// <summary>
        /// Move the object by a horizontal and vertical distance.
        /// </summary>
        void FastMoveByXY(int argx, int argy);

        /// <summary>
        /// Move the object to a horizontal and vertical location.
        /// </summary>
        void MoveToXY(int argx, int argy);

        /// <summary>
        /// This function rotates the object. The object is rotate about its lower left corner.
        /// </summary>
        void SetState_RotateBy(double argRotationAngle);

        /// <summary>
        /// This function swaps an object between the top and the bottom Boards.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        /// <summary>
        /// This function mirrors an object across the horizontal or vertical axis.
        /// </summary>
        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        /// <summary>
        /// This function switches Top layer to Bottom and vise versa for applicable primitives.
        /// </summary>
        void SetState_SwapLayerPairs();

        /// <summary>
        /// Rotate an object about an external selected rotation point.
        /// </summary>
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

        /// <summary>
        /// Drag test for objects.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);

        /// <summary>
        /// Gets the text string that represents this pad.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Identifier();

        /// <summary>
        /// Gets the summary string of the pad.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorString();

        /// <summary>
        /// Gets the detailed string of the pad.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DetailString();

        /// <summary>
        /// Get the handle string of the object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle();

        /// <summary>
        /// Checks to see if the pad mask is defined on the mask layer argLayer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// Resets index of the pad object.
        /// </summary>
        void ResetIndex();

        /// <summary>
        /// Gets the summary string of the pad.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();

        /// <summary>
        /// Import the object from the parameter list.
        /// </summary>
        void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Export the object from the parameter list.
        /// </summary>
        void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Import the object from the parameter list using version4 format.
        /// </summary>
        void Import_FromParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Export the object from the parameter list using version4 format.
        /// </summary>
        void Export_ToParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Import the object from the parameter list using version6 format.
        /// </summary>
        void Import_FromParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Export the object from the parameter list using version6 format.
        /// </summary>
        void Export_ToParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Import the object from the parameter list using version7 format.
        /// </summary>
        void Import_FromParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Export the object from the parameter list using version7 format.
        /// </summary>
        void Export_ToParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Set the SetRequiredParameterSpace values.
        /// </summary>
        int RequiredParamterSpace();

        /// <summary>
        /// Import the object from the parameter list using version3 format.
        /// </summary>
        void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Export the object from the parameter list using version3 format.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Apply the pad margin transformation to the Pad primitive, return the transformed Pad primitive.
        /// </summary>
        /// <param name="argAplyExtendData">if argAplyExtendData is true, Sames extended properties is applied.</param>
        /// <returns>Transformed Pad</returns>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

        /// <summary>
        /// Revert the pad margin transformation on the Pad primitive
        /// </summary>
        void RevertPadTransformation();

        /// <summary>
        /// Returns true if the pad is a PCB cad room.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();

        /// <summary>
        /// Get the ObjectId, use owner if the pad is in a component.
        /// </summary>
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();

        /// <summary>
        /// Get the locked state either from the pad or the owner if the pad is in a component
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();

        /// <summary>
        /// Calculates the total expansion for the pad on the mask layer.
        /// </summary>
        int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

        /// <summary>
        /// Get the paste and solder mask expansion.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

        /// <summary>
        /// Normalize the component rotation.
        /// </summary>
        void NormalizeComponentRotation();

        /// <summary>
        /// Remove the pad from the graphical primitive view.
        /// </summary>
        void RemoveFromGraphicalView();

        /// <summary>
        /// Returns true if the pad has a paste mask expansion that is not zero.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();

        /// <summary>
        /// Returns true if the pad has a solder mask expansion that is not zero.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();

        /// <summary>
        /// Get the touching tracks and arcs to the pad on its copper layers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

        /// <summary>
        /// Get the touching pad and via to the pad on its copper layers.
        /// </summary>
        void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// Set the board pointer for this pad component.
        /// </summary>
        void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// Calculate the width of the routing minimum.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();

        /// <summary>
        /// The topology suggested by rules for a net.
        /// </summary>
        RT_PCB.TNetTopology GetState_Calculated_Topology();

        /// <summary>
        /// The routing via width suggested by rules for a net.
        /// </summary>
        int GetState_Calculated_RoutingViaWidth();

        /// <summary>
        /// Calculate the polygon relief width of the net.
        /// </summary>
        int GetState_Calculated_ReliefConductorWidth();

        /// <summary>
        /// Als. should be 4.
        /// </summary>
        int GetState_Calculated_ReliefEntries();

        /// <summary>
        /// The airgap suggested by rules for a net.
        /// </summary>
        int GetState_Calculated_ReliefAirGap();

        /// <summary>
        /// The paste mask expansion suggested by rules for a net.
        /// </summary>
        int GetState_Calculated_PasteMaskExpansion();

        /// <summary>
        /// The paste mask enable property suggested by rules for a net.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();

        /// <summary>
        /// The solder mask expansion suggested by rules for a net.
        /// </summary>
        int GetState_Calculated_SolderMaskExpansion();

        /// <summary>
        /// The Power plane clearance suggested by rules for a net.
        /// </summary>
        int GetState_Calculated_PowerPlaneClearance();

        /// <summary>
        /// The Power plane relief suggested by rules for a net.
        /// </summary>
        int GetState_Calculated_PowerPlaneReliefExpansion();

        /// <summary>
        /// The Power plane connect style suggested by rules for a net.
        /// </summary>
        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

        /// <summary>
        /// Gets the mask expansion for the mask percentage.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

        /// <summary>
        /// Gets the mask percentage from the mask expansion.
        /// </summary>
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

        /// <summary>
        /// Get the selected status for an object.
        /// Use when checking at object-level (such as object === swchsuVEObjectLevel).
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();

        /// <summary>
        /// set the select status for an object.
        /// </summary>
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// set the FSelected argument to the given value.
        /// </summary>
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// The primitive is not visible in the current view.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();

        /// <summary>
        /// This Bit-Flag is used to temporarily mark objects for deletion - even before their undo-flag is set.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();

        /// <summary>
        /// Sets the PrimUsed property of the primitive.
        /// </summary>
        void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Set the real time DRС Error
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DRCError();

        /// <summary>
        /// Sets the DRCError value of primitive to true or false. DRCError is the real time error status of primitive.
        /// This method must be used instead of setting DRCError bit field to any value other than 0 or 1 in critical code paths.
        /// </summary>
        void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Get the miscflag1 for an object.
        /// This is a general purpose flag that objects are able to manage
        /// internally in order to for used separate for any purpose.
        /// It flag would never be persisted to disk files, so should be
        /// handled with care for cleanup.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag1();

        /// <summary>
        /// Get the miscflag1 for an object.
        /// This is a general purpose flag that objects are able to manage
        /// internally in order to for used separate for any purpose.
        /// It flag would never be persisted to disk files, so should be
        /// handled with care for cleanup.
        /// </summary>
        void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// This is a general purpose flag that objects are able to manage
        /// internally in order to for used separate for any purpose.
        /// It flag would never be persisted to disk files, so should be
        /// handled with care for cleanup.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag2();

        /// <summary>
        /// This is a general purpose flag that objects are able to manage
        /// internally in order to for used separate for any purpose.
        /// It flag would never be persisted to disk files, so should be
        /// handled with care for cleanup.
        /// </summary>
        void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// This is a general purpose flag that objects are able to manage
        /// internally in order to for used separate for any purpose.
        /// It flag would never be persisted to disk files, so should be
        /// handled with care for cleanup.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag3();

        /// <summary>
        /// This is a general purpose flag that objects are able to manage
        /// internally in order to for used separate for any purpose.
        /// It flag would never be persisted to disk files, so should be
        /// handled with care for cleanup.
        /// </summary>
        void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Get the enable draw object flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool EnableDraw();

        /// <summary>
        /// Sets the enable draw object flag.
        /// </summary>
        void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Get the moveable flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Moveable();

        /// <summary>
        /// Sets the moveable flag.
        /// </summary>
        void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Get the userrouted flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUserRouted();

        /// <summary>
        /// Sets the userrouted flag.
        /// </summary>
        void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Set or clear the tear drop profile.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TearDrop();

        /// <summary>
        /// Set or clear the tear drop profile.
        /// </summary>
        void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Retrieves the TentingTop property.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting();

        /// <summary>
        /// Sets the TentingTop property.
        /// </summary>
        void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Retrieves the TentingTop property.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Top();

        /// <summary>
        /// Sets the TentingTop property.
        /// </summary>
        void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Retrieves the TentingBackProfile property.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Bottom();

        /// <summary>
        /// Sets the TentingBackProfile property.
        /// </summary>
        void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Retrieves the PasteEnable_Top property.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Top();

        /// <summary>
        /// Sets the PasteEnable_Top property.
        /// </summary>
        void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Retrieves the PasteEnable_Bottom property.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();

        /// <summary>
        /// Sets the PasteEnable_Bottom property.
        /// </summary>
        void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Retrieves the TestPointTop property.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Top();

        /// <summary>
        /// Sets the TestPointTop property.
        /// </summary>
        void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Retrieves the TestPointBottom property.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Bottom();

        /// <summary>
        /// Sets the TestPointBottom property.
        /// </summary>
        void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Retrieves the AssyTestPointTop property.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();

        /// <summary>
        /// Sets the AssyTestPointTop property.
        /// </summary>
        void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Retrieves the AssyTestPointBottom property.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();

        /// <summary>
        /// Sets the AssyTestPointBottom property.
        /// </summary>
        void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Checks if the object is a GroupClass.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGroup();

        /// <summary>
        /// Checks if the object is a Keepout.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsKeepout();

        /// <summary>
        /// Sets if the object is a Keepout.
        /// </summary>
        void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Checks if the object is a smart union object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSmartUnion();

        /// <summary>
        /// Check to see if the given object should be editable from a global variable selection.
        /// This property is for use when editing global primitive properties through the properties/list or similar dialogs and should not be tied to any other editing. 
        /// For instance, if your primitive has special editing from another graph object then you should avoid using this property.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowGlobalEdit();

        /// <summary>
        /// Set to the flag that determines if the object is allowed to be edited interactively from a global variable interface.
        /// This property is for use when editing global primitive properties through the properties/list or similar dialogs and should not be tied to any other editing. 
        /// For instance, if your primitive has special editing from another graph object then you should avoid using this property.
        /// </summary>
        void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Returns true if we are drawing the polygons border only, without any contents.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PolygonOutline();

        /// <summary>
        /// Set if the polygon should be drawn in outline mode. It can override the current board view preference of strict outline
        /// </summary>
        void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Locks / Unlocks the pad.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TempLocked();

        /// <summary>
        /// Locks / Unlocks the pad.
        /// </summary>
        void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Get/set the InBoard flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InBoard();

        /// <summary>
        /// Get/set the InBoard flag.
        /// </summary>
        void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Get/set the InPolygon flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygon();

        /// <summary>
        /// Get/set the InPolygon flag.
        /// </summary>
        void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Get/set the InComponent flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InComponent();

        /// <summary>
        /// Get/set the InComponent flag.
        /// </summary>
        void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Get/set the InNet flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InNet();

        /// <summary>
        /// Get/set the InNet flag.
        /// </summary>
        void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Get/set the InCoordinate flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InCoordinate();

        /// <summary>
        /// Get/set the InCoordinate flag.
        /// </summary>
        void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Get/set the InDimension flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InDimension();

        /// <summary>
        /// Get/set the InDimension flag.
        /// </summary>
        void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Get/set the Unshelve flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygonUnshelving();

        /// <summary>
        /// Get/set the Unshelve flag.
        /// </summary>
        void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Is the prim an electrical primitive?.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsElectricalPrim();

        /// <summary>
        /// Determines if an object can be held in the requested file version.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

        /// <summary>
        /// Get the highlight color of the primitive.
        /// </summary>
        uint GetHighLightColor();

        /// <summary>
        /// Get the net object for the primitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();

        /// <summary>
        /// Get the component object for the primitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();

        /// <summary>
        /// Get the polygon object for the primitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();

        /// <summary>
        /// Get the differential pair for the primitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

        /// <summary>
        /// Get the x-coordinate board origin for the primitive.
        /// </summary>
        int GetBoardOriginX();

        /// <summary>
        /// get the y-coordinate board origin for the primitive.
        /// </summary>
        int GetBoardOriginY();

        /// <summary>
        /// Check to see if the object should be drawn using its DRC color (if it is in violation of a DRC test).
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();

        /// <summary>
        /// Determines if a primitive needs an associated graphical handle.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();

        /// <summary>
        /// Create a handle for a pad object.
        /// </summary>
        void CreateHandle();

        /// <summary>
        /// Destroy the handle for a pad object.
        /// </summary>
        void DestroyHandle();

        /// <summary>
        /// Reset the unique id of the primitive and its children.
        /// </summary>
        void ResetUniqueIds();

        /// <summary>
        /// Reset the guid of the primitive and its children.
        /// </summary>
        void ResetGuids();

        /// <summary>
        /// Sets the preview mode.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

        /// <summary>
        /// Gathers the nets of the primitive into the container.
        /// </summary>
        void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

        /// <summary>
        /// Switch the Assembly test point flag for pad.
        /// </summary>
        void SwapAssemblyTestPoint();

        /// <summary>
        /// Switch the Fabrication test point flag.
        /// </summary>
        void SwapFabricationTestPoint();

        /// <summary>
        /// Switch the Tenting flag.
        /// </summary>
        void SwapTenting();

        /// <summary>
        /// Check to see if the data stored in this object is the same as another object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// Check to see if the object has a special interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();

        /// <summary>
        /// Returns the forbidden layers for a component
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();

        /// <summary>
        /// Returns the default layer for a given component
        /// </summary>
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// Returns a locked object if possible
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// Returns a locked object if possible
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// Sets the specified layer to the primitive
        /// </summary>
        void TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

        /// <summary>
        /// Set the pad to use the calculated value instead of the rules values.
        /// </summary>
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// Get the geometric object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        /// <summary>
        /// Check to see if the primitive falls within the given the keepout restrictions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        /// <summary>
        /// Applies some special properties from the specified pad to this one.
        /// </summary>
        void ApplyPadSpecificProperties([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

        /// <summary>
        /// Checks whether or not the polygon region is an laser cut region.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();

        /// <summary>
        /// Indicates the object should be a keepout
        /// </summary>
        void SetKeepoutIfPrimOnKeepOutLayer();

        /// <summary>
        /// Returns the help object for this object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string HelpObjectIDStrings();

        /// <summary>
        /// Check to see if this object type has any 3D data at all.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();

        /// <summary>
        /// Create a new smart union if needed
        /// </summary>
        void NewSharedUnion();

        /// <summary>
        /// Check to see if the shared union field should be populated.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();

        /// <summary>
        /// Exansion function called from TProcPrimitive
        /// </summary>
        void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

        /// <summary>
        /// Handler for primitive-specific events that have to occur on primitives right before a Board Clear occurs
        /// </summary>
        void HandleBeforeClear();

        /// <summary>
        /// Handler for primitive-specific events that have to occur on primitives right after a Board Clear occurs
        /// </summary>
        void HandleClear();

        /// <summary>
        /// Get the primitive's rule object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetRule();

        /// <summary>
        /// Set the rule object for the primitive.
        /// </summary>
        void SetRule([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);

        /// <summary>
        /// Get the rule kind of the primitive.
        /// </summary>
        RT_PCB.TRuleKind GetRuleKind();

        /// <summary>
        /// Get the name of the primitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();

        /// <summary>
        /// Set the name of the primitive.
        /// </summary>
        void SetProperty_Name([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// Perform cross probing for the primitive.
        /// </summary>
        void DoCrossProbe();

        /// <summary>
        /// Return if this violation points to a center in the primary violation object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCustomDrawViolation();

        /// <summary>
        /// Do a default highlight for the violation, use its owner rule and make it current.
        /// </summary>
        void Highlight_IAbstractViolationImplementation([In][MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [In][MarshalAs(UnmanagedType.I1)] bool argMasking);

        /// <summary>
        /// Make the or layer current.
        /// </summary>
        void MakeViolationLayerCurrent();

        /// <summary>
        /// Checks if the rule violation is for any rule kind specified in the set.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);

        /// <summary>
        /// Checks if the rule violation is for the specified rule kind.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);

        /// <summary>
        /// Returns the primitive related to the related primitiveforView of the violation
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);

        /// <summary>
        /// Unlink related primitive
        /// </summary>
        void ClearAndRemoveLinkFromRelatedPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// Unlink related primitive
        /// </summary>
        void UnlinkPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// Link a related primitive to the view of this primitive
        /// </summary>
        void LinkToPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// Fill the list of highlight parameters to be able to deselect them from any other violation.
        /// </summary>
        void FillHighlightParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Init the model after into the owner object constructor has been created
        /// </summary>
        void InitAfterCreation_IViolationImplementation([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        /// <summary>
        /// Returns primitive 1 .
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive1();

        /// <summary>
        /// Returns primitive 2 .
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive2();

        /// <summary>
        /// Sets primitive 1 .
        /// </summary>
        void SetPrimitive1([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);

        /// <summary>
        /// Sets primitive 2 .
        /// </summary>
        void SetPrimitive2([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);

        /// <summary>
        /// Get custom rect coordinates.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetCustomRect();

        /// <summary>
        /// Get involved primitives of violation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();

        /// <summary>
        /// Set custom rect coordinates.
        /// </summary>
        void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue);

        /// <summary>
        /// Returns true if the violation is on a waiveable test.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaiveable();

        /// <summary>
        /// Returns true if the violation has been waived.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaived();

        /// <summary>
        /// Get the color that should be used to show this violation.
        /// </summary>
        uint GetViolationColor();

        /// <summary>
        /// Retrieves the WaivedInfo member
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();

        /// <summary>
        /// Sets the WaivedInfo member
        /// </summary>
        void SetWaivedInfo([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);

        /// <summary>
        /// Set a description to be dispplayed about this violation.
        /// </summary>
        void SetState_Description([In][MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// Get a description about this violation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Description();

        /// <summary>
        /// Get the sub-poly index of the first primitive of the clearance violation.
        /// </summary>
        int GetSubPolyIndex1();

        /// <summary>
        /// Get the sub-poly index of the second primitive of the clearance violation.
        /// </summary>
        int GetSubPolyIndex2();

        /// <summary>
        /// Set the sub-poly index of the first primitive of the clearance violation.
        /// </summary>
        void SetSubPolyIndex1(int argValue);

        /// <summary>
        /// Set the sub-poly index of the second primitive of the clearance violation.
        /// </summary>
        void SetSubPolyIndex2(int argValue);

        /// <summary>
        /// Initalize the violation object.
        /// </summary>
        void Init_IViolationImplementation();

        /// <summary>
        /// Update the display of the two associated objects.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitives();

        /// <summary>
        /// Update the display of the two associated objects.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitivesWithParams([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);

        /// <summary>
        /// Do we have one primitive or two.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsViolationUnary();

        /// <summary>
        /// Return specific KeepoutError details.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SpecificDetailsString();

        /// <summary>
        /// Do highlight.
        /// </summary>
        void DoHighlight();

        /// <summary>
        /// Return the description string of the primitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveDescription([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// Return the object kind string of the primitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveKindDescription([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// Remove the involved primitive from the violation. This will lower the total number of primitives by 1.
        /// </summary>
        void RemovePrimitiveFromViolation([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// Returns primitive 1 .
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();

        /// <summary>
        /// Returns primitive 2 .
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();

        /// <summary>
        /// Check to see if the object is a valid one in the eye of the user.  '
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValid();

        /// <summary>
        /// Compare the violation with another violation and see if it is the same.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTheSameViolation([In][MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);

        /// <summary>
        /// Replace the first stored involved primitive with the one passed as parameter.
        /// </summary>
        void ReplacePrimitive1([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// Replace the second stored involved primitive with the one passed as parameter.
        /// </summary>
        void ReplacePrimitive2([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// Add an involved primitive in the list of involved primitives.
        /// </summary>
        void AddInvolvedPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// Check if the primitive is linked to a term that is directly connected the primitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDirectlyConnectedPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// Gets the BoundingRect.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetBoundingRect();

        /// <summary>
        /// Sets the BoundingRect value
        /// </summary>
        void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue);

        /// <summary>
        /// Gets the CircleRadius property.
        /// </summary>
        int GetProperty_CircleRadius();

        /// <summary>
        /// Gets the Location property.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetProperty_Location();

        /// <summary>
        /// Sets the CircleRadius property. Valid only if State = rsCircularNum.
        /// </summary>
        void SetProperty_CircleRadius([In] int argValue);

        /// <summary>
        /// Sets the Location property. Valid only if State = rsCircularNum.
        /// </summary>
        void SetProperty_Location([In] RT_PCB.TCoordPointWrapper argValue);
        /// <summary>
        /// Returns the DotsArray for this region
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_DotsArray();

        /// <summary>
        /// Returns the corresponding PadSymCenter value
        /// </summary>
        RT_PCB.TCoordPointWrapper GetProperty_PadSymCenter();

        /// <summary>
        /// Return the location of the object.
        /// </summary>
        RT_PCB.TCoordLine GetProperty_TrackLine();
    }
}
