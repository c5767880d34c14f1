namespace Rule_RoutingTopology_intf
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using Datalib0_intf;
    using AbstractContainer_intf;
    using AdditionalPrimitive3DInformation_intf;
    using Coordinates_intf;
    using ContainedObject_intf;
    using EnumTypes_intf;
    using GenericViolation_intf;
    using Rule_Abstract_intf;
    
    
    [Guid("046132b5-d816-579a-8574-be7e4598b7f1")]
    [ComVisibleAttribute(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRoutingTopologyRuleImplementation : Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        
        System.IntPtr GetOrCreateNativeWrapper();
        
        void SetNativeWrapper(System.IntPtr argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        
        void SetManagedWrapper([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] object argValue);
        
        void DoDispose([MarshalAsAttribute(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        
        System.IntPtr GetProperty_vQuadTreeNode();
        
        void SetProperty_vQuadTreeNode([InAttribute()] System.IntPtr argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        
        void CopyTo([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        
        void PushSelfOnly();
        
        void PushState(RT_PCB.TCopyMode argCopyMode);
        
        void PopState();
        
        void ClearLastState();
        
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        
        void InitAfterCreation();
        
        void InitAfterCreation([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        
        void SetInstance_OwnerBoard([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        System.Guid GetGuid();
        
        void SetGuid([InAttribute()] System.Guid argGuid);
        
        void SetBitField1(ushort argMask);
        
        void SetBitField2(byte argMask);
        
        void SetBitField3(ushort argMask);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        
        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        
        void SetProperty_IsPreRoute([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        
        void SetProperty_DanglingEnd1([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_DanglingEnd2([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        
        void SetProperty_ForceHollowDashedDraw([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        
        void SetProperty_ForceHollowHatchedDraw([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        
        void SetProperty_InBackground([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        
        void SetState_LayerKindMap([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        
        ushort GetBitField1();
        
        byte GetState_BitField2();
        
        ushort GetState_BitField3();
        
        int GetState_IndexForSave();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        
        uint GetState_LocalUniqueID();
        
        ushort GetState_vIndex();
        
        ushort GetState_vTag();
        
        void SetState_IndexForSave([InAttribute()] int argValue);
        
        void SetState_vIndex([InAttribute()] ushort argValue);
        
        void SetState_vTag([InAttribute()] ushort argValue);
        
        void SetState_InDRCCheck([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        
        void SetState_PasteMaskExpansionModeDirect([InAttribute()] RT_PCB.TMaskExpansionMode argValue);
        
        int GetState_PasteMaskManualExpansionDirect();
        
        void SetState_PasteMaskManualExpansionDirect([InAttribute()] int argValue);
        
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        
        void SetState_SolderMaskExpansionModeDirect([InAttribute()] RT_PCB.TMaskExpansionMode argValue);
        
        int GetState_SolderMaskManualExpansionDirect();
        
        void SetState_SolderMaskManualExpansionDirect([InAttribute()] int argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        
        int GetState_PasteMaskExpansion();
        
        int GetState_PasteMaskManualExpansion();
        
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        
        int GetState_SolderMaskExpansion();
        
        int GetState_SolderMaskManualExpansion();
        
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        
        void SetState_PasteMaskExpansion(int argValue);
        
        void SetState_PasteMaskManualExpansion(int argValue);
        
        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        
        void SetState_SolderMaskExpansion(int argValue);
        
        void SetState_SolderMaskManualExpansion(int argValue);
        
        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Enabled();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Enabled_Direct();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Enabled_vNet();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Enabled_vPolygon();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Enabled_vComponent();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Enabled_vCoordinate();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Enabled_vDimension();
        
        void SetProperty_Enabled([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_Direct([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vNet([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vPolygon([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vComponent([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vCoordinate([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vDimension([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool Get_DynamicDraw();
        
        void Set_DynamicDraw([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        
        void SetProperty_UniqueID([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        
        void Set_DrawAsPreview([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        double GetState_PropagationDelay();
        
        void SetState_PropagationDelay([InAttribute()] double argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        
        void SetState_PadOwner([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        RT_PCB.TObjectId GetInstance_ObjectID();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        
        void SetQueuedForRedraw([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetIsModified();
        
        uint GetDRCErrorColor();
        
        RT_PCB.TDRCState GetDRCState();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        
        void SetState_PasteMaskEnabled([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        
        void SetState_PasteMaskManualEnabled([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        
        void SetState_PasteMaskUsePercent([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        double GetState_PasteMaskPercent();
        
        void SetState_PasteMaskPercent([InAttribute()] double argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        
        void SetState_PasteMaskManualUsePercent([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        double GetState_PasteMaskManualPercent();
        
        void SetState_PasteMaskManualPercent([InAttribute()] double argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        
        void SetOperState_IsModifying([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        byte GetOperState_SelectionMemoryFlags();
        
        void SetOperState_SelectionMemoryFlags(byte argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        
        void SetOperState_BackConnectedPrim([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        
        void SetOperState_ForwardConnectedPrim([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        System.IntPtr GetOperState_ConnectiveNode();
        
        void SetOperState_ConnectiveNode(System.IntPtr argValue);
        
        uint GetOperState_PreviewColor();
        
        void SetOperState_PreviewColor(uint argValue);
        
        float GetOperState_PreviewOpacity();
        
        void SetOperState_PreviewOpacity(float argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        
        void SetOperState_vPolygon([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        
        void SetOperState_vComponent([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        
        void SetOperState_vCoordinate([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        
        void SetOperState_vDimension([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        
        void SetOperState_vLibComponent([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        System.IntPtr GetOperState_FFPGAPin();
        
        void SetOperState_FFPGAPin(System.IntPtr argValue);
        
        int GetOperState_SubPolyIndex();
        
        void SetOperState_SubPolyIndex(int argValue);
        
        uint GetOperState_DeletionTimestamp();
        
        void SetOperState_DeletionTimestamp(uint argValue);
        
        uint GetOperState_TouchTimestamp();
        
        void SetOperState_TouchTimestamp(uint argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        
        void SetOperState_Violations([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        
        void SetOperState_vSharedUnion([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        
        void SetOperState_SharedUnionOwner([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        
        void SetProperty_VNext([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        void SetProperty_VPrev([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        void SetProperty_VTail([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        
        void SetOperState_vNet([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        int GetOperState_UnionIndex();
        
        void SetOperState_UnionIndex(int argValue);
        
        uint GetOperState_CreationTimestamp();
        
        void SetOperState_CreationTimestamp(uint argValue);
        
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        
        void SetProperty_KeepoutRestrictions([InAttribute()] RT_PCB.TKeepoutRestrictionsSet argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAsAttribute(UnmanagedType.I1)] bool argExpressionResult);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAsAttribute(UnmanagedType.I1), OutAttribute()] out bool argExpressionResult);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        
        void SwapLayerPairsForCustomMaskLayers();
        
        void Export_ToParameters_CustomPadShape([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_CustomPadShape([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Init([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        
        void BeginModify([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argDoPushState);
        
        void EndModify([InAttribute()] System.IntPtr argEventData);
        
        void CancelModify([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argDoPopState);
        
        void EndCancelModify([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argDoFinishModify, [InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argDoPopState);
        
        void CheckBeginModify([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argDoPushState);
        
        void CheckCancelModify([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argDoPopState);
        
        void CheckEndOrCancelModify([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argIsFinishModify, [InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argDoPopState);
        
        void CheckEndModify([InAttribute()] System.IntPtr argEventData);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        
        void SetState_Default();
        
        RT_PCB.TCoordPointWrapper GetState_Location();
        
        int Getstate_x();
        
        int Getstate_y();
        
        void SetState_Location([InAttribute()] RT_PCB.TCoordPointWrapper argLocation);
        
        void Setstate_x(int argx);
        
        void Setstate_y(int argy);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        
        int ViolationCount();
        
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        
        RT_PCB.TChangeScope Import_FromUser([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] object argGraphicalInterface);
        
        void Import_FromUser_PreProcess();
        
        RT_PCB.TChangeScope Import_FromUser_Execute([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] object argGraphicalInterface);
        
        void Import_FromUser_PostProcess();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsHidden();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsFreePrimitive();
        
        void RepositionInSpatialTree();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        
        void SetState_LayersUsed();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsRedundent();
        
        void On_RegisterWithPrimaryWarehouse();
        
        void On_CancelPrimaryWarehouseRegistration();
        
        void On_RegisterWithSpatialWarehouse([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        void On_CancelSpatialWarehouseRegistration([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [InAttribute()] RT_PCB.TCoordRectWrapper argRect);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [InAttribute()] RT_PCB.TCoordRectWrapper argRect);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        
        void HighLight();
        
        void ConnectivelyInValidate();
        
        void HideNetConnects();
        
        void ShowNetConnects();
        
        void HideNetJumpers();
        
        void ShowNetJumpers();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool SetState_FromParameters([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void FreeRotate(int argx, int argy);
        
        void MoveByXY(int argx, int argy);
        
        void FastMoveByXY(int argx, int argy);
        
        void MoveToXY(int argx, int argy);
        
        void SetState_RotateBy(double argRotationAngle);
        
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        
        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        
        void SetState_SwapLayerPairs();
        
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_Identifier();
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_DescriptorString();
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_DetailString();
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_Handle();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([InAttribute()] RT_PCB.TV7_LayerWrapper argLayer);
        
        void ResetIndex();
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        
        void Import_FromParameters([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_Version4([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters_Version4([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_Version6([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters_Version6([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_Version7([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters_Version7([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        int RequiredParamterSpace();
        
        void Import_FromParameters_Version3([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAsAttribute(UnmanagedType.I1)] bool argAplyExtendData);
        
        void RevertPadTransformation();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsRoom();
        
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        
        int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        
        void NormalizeComponentRotation();
        
        void RemoveFromGraphicalView();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argIsLastState, [InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argTreatViasAsTracks);
        
        void GetTouchedPadVia([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        
        void SetState_Board([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        int GetState_Calculated_RoutingMinWidth();
        
        RT_PCB.TNetTopology GetState_Calculated_Topology();
        
        int GetState_Calculated_RoutingViaWidth();
        
        int GetState_Calculated_ReliefConductorWidth();
        
        int GetState_Calculated_ReliefEntries();
        
        int GetState_Calculated_ReliefAirGap();
        
        int GetState_Calculated_PasteMaskExpansion();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();
        
        int GetState_Calculated_SolderMaskExpansion();
        
        int GetState_Calculated_PowerPlaneClearance();
        
        int GetState_Calculated_PowerPlaneReliefExpansion();
        
        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Selected();
        
        void SetProperty_Selected([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        void SetSelectedBitField([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool PrimUsed();
        
        void SetPrimUsed([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool DRCError();
        
        void SetRealTimeDRCError([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool MiscFlag1();
        
        void SetMiscFlag1([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool MiscFlag2();
        
        void SetMiscFlag2([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool MiscFlag3();
        
        void SetMiscFlag3([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool EnableDraw();
        
        void SetEnableDraw([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool Moveable();
        
        void SetMoveable([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetUserRouted();
        
        void SetUserRouted([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool TearDrop();
        
        void SetTearDrop([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsTenting();
        
        void SetIsTenting([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsTenting_Top();
        
        void SetIsTenting_Top([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsTenting_Bottom();
        
        void SetIsTenting_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsPasteEnabled_Top();
        
        void SetIsPasteEnabled_Top([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();
        
        void SetIsPasteEnabled_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsTestPoint_Top();
        
        void SetIsTestPoint_Top([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsTestPoint_Bottom();
        
        void SetIsTestPoint_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();
        
        void SetIsAssyTestPoint_Top([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();
        
        void SetIsAssyTestPoint_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsGroup();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsKeepout();
        
        void SetIsKeepout([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsSmartUnion();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool AllowGlobalEdit();
        
        void SetAllowGlobalEdit([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool PolygonOutline();
        
        void SetPolygonOutline([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool TempLocked();
        
        void SetTempLocked([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool InBoard();
        
        void SetInBoard([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool InPolygon();
        
        void SetInPolygon([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool InComponent();
        
        void SetInComponent([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool InNet();
        
        void SetInNet([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool InCoordinate();
        
        void SetInCoordinate([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool InDimension();
        
        void SetInDimension([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool InPolygonUnshelving();
        
        void SetInPolygonUnshelving([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsElectricalPrim();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        
        uint GetHighLightColor();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        
        int GetBoardOriginX();
        
        int GetBoardOriginY();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool HandleNeeded();
        
        void CreateHandle();
        
        void DestroyHandle();
        
        void ResetUniqueIds();
        
        void ResetGuids();
        
        void SetState_Preview([MarshalAsAttribute(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        
        void GatherConnectedNets([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        
        void SwapAssemblyTestPoint();
        
        void SwapFabricationTestPoint();
        
        void SwapTenting();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsEqualTo([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        void TryReplaceLayerByLayer([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        
        void ApplyPadSpecificProperties([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        
        void SetKeepoutIfPrimOnKeepOutLayer();
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string HelpObjectIDStrings();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool IsData3DDefined();
        
        void NewSharedUnion();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        
        void ExpandPrimitive([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        
        void HandleBeforeClear();
        
        void HandleClear();
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetProperty_Scope1Expression();
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetProperty_Scope2Expression();
        
        void SetProperty_Scope1Expression([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string argValue);
        
        void SetProperty_Scope2Expression([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();
        
        void SetProperty_RSRule([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
        
        ushort GetProperty_TmpPriority();
        
        void SetProperty_TmpPriority([InAttribute()] ushort argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_DRCEnabled();
        
        void SetProperty_DRCEnabled([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_RestoringPushedState();
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetProperty_Comment();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_DefinedByLogicalDocument();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_IsAdvanced();
        
        RT_PCB.TRuleLayerKind GetProperty_LayerKind();
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetProperty_Name();
        
        int GetProperty_PassedCount();
        
        void SetProperty_Comment([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string argValue);
        
        void SetProperty_DefinedByLogicalDocument([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_IsAdvanced([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_LayerKind([InAttribute()] RT_PCB.TRuleLayerKind argValue);
        
        void SetProperty_Name([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string argValue);
        
        void SetProperty_PassedCount([InAttribute()] int argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_Data();
        
        void SetState_Data([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_RuleEnabled();
        
        void SetProperty_RuleEnabled([InAttribute()] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetId();
        
        void SetProperty_CustomRuleSetId([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string argValue);
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetName_ImportExport();
        
        void SetProperty_CustomRuleSetName_ImportExport([InAttribute()] [MarshalAsAttribute(UnmanagedType.BStr)] string argValue);
        
        void Initialize([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argSourceRule);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);
        
        RT_PCB.TUnit GetDisplayUnit();
        
        ushort Priority();
        
        void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
        
        void EndChange([InAttribute()] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetWhatsThisHelpString();
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool Scope1Includes([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool Scope2Includes([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool SubscopeMatches([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool CheckBinaryScope([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool CheckUnaryScope([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        
        int GetState_CollisionExpansion();
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_DataSummaryString();
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_DescriptorStringEx([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_ScopeDescriptorString();
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_AttributesDescriptorString([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_ViolationDescriptorString([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetGridEntryValue(int argi, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);
        
        RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] object argGraphicalInterface, [MarshalAsAttribute(UnmanagedType.I1)] bool argForceDialog);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool SameAs([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation ActualCheck([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        void ResetCache();
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetSearchKeywords();
        
        RT_PCB.TNetScope GetProperty_NetScope();
        
        void SetProperty_NetScope(RT_PCB.TNetScope argValue);
        
        RT_PCB.TRuleKind GetProperty_RuleKind();
        
        void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);
        
        void FillHighlightParameters([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: MarshalAsAttribute(UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        void ResetScope1Evaluator();
        
        void ResetScope2Evaluator();
        
        void UpdateScope1Evaluator(int argPostIndex);
        
        void UpdateScope2Evaluator(int argPostIndex);
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetGridEntry0Value();
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetGridEntry1Value([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetGridEntry2Value([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetGridEntry3Value([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetGridEntry4Value([InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [InAttribute()] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetGridEntry5Value();
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetGridEntry6Value();
        
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetGridEntry7Value();
        
        RT_PCB.TNetTopology GetState_Topology();
        
        void SetState_Topology([InAttribute()] RT_PCB.TNetTopology argValue);
    }
}
