using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.Primitive;
using Rule_Abstract_intf;
using Datalib0_intf;
using ContainedObject_intf;
using BaseImplementation_intf;
using RT_PCB;
using RT_ParameterList;
using PCBRuleSystem.Interfaces.Rule;
using GenericViolation_intf;
using AbstractContainer_intf;
using Coordinates_intf;
using AdditionalPrimitive3DInformation_intf;
using PCBDataModel.Interfaces.GeometricPrimitive;
using BaseCustomDrawViolation_intf;


namespace Rule_MatchedNetLengths_intf
{
    /// <summary>
    /// Defines the COM interface of the matched net lengths rule implementation.
    /// </summary>
    [Guid("9c4f8a88-6c71-5f1c-a9e0-117619fd3eb3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IMatchedNetLengthsConstraintImplementation: Rule_Abstract_intf.IRuleImplementation,
                                                                 Datalib0_intf.IPrimitiveImplementation,
                                                                 ContainedObject_intf.IContainedObjectImplementation,
                                                                 BaseImplementation_intf.IBaseImplementation
    {
        #region IMatchedNetLengthsConstraintImplementation
        // method: GetOrCreateNativeWrapper
        IntPtr
            GetOrCreateNativeWrapper();

        // method: SetNativeWrapper
        void
            SetNativeWrapper(IntPtr argValue);


        // method: GetOrCreateManagedWrapper
        [return: MarshalAs(UnmanagedType.Interface)]
        object
            GetOrCreateManagedWrapper();

        // method: SetManagedWrapper
        void
            SetManagedWrapper([In,
                               MarshalAs(UnmanagedType.Interface)]
                                      object argValue);


        // method: DoDispose
        void
            DoDispose([MarshalAs(UnmanagedType.I1)]
                             bool argDestroyNativeWrapper);


        // method: GetProperty_LastState
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation
            GetProperty_LastState();
        #pragma warning restore CS1591

        // method: GetProperty_vQuadTreeNode
        IntPtr
            GetProperty_vQuadTreeNode();

        // method: SetProperty_vQuadTreeNode
        void
            SetProperty_vQuadTreeNode([In]
                                             IntPtr argValue);


        // method: Replicate
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation
            Replicate(TCopyMode argCopyMode);
        #pragma warning restore CS1591

        // method: CopyTo
        #pragma warning restore CS1591
        void
            CopyTo([In,
                    MarshalAs(UnmanagedType.Interface)]
                           ContainedObject_intf.IContainedObjectImplementation argP,
                   TCopyMode argCopyMode);
        #pragma warning restore CS1591

        // method: PushSelfOnly
        #pragma warning restore CS1591
        void
            PushSelfOnly();
        #pragma warning restore CS1591

        // method: PushState
        #pragma warning restore CS1591
        void
            PushState(TCopyMode argCopyMode);
        #pragma warning restore CS1591

        // method: PopState
        #pragma warning restore CS1591
        void
            PopState();
        #pragma warning restore CS1591

        // method: ClearLastState
        #pragma warning restore CS1591
        void
            ClearLastState();
        #pragma warning restore CS1591

        // method: GetState_BoundingRectangle
        #pragma warning restore CS1591
        void
            GetState_BoundingRectangle(ref int argLowX,
                                       ref int argLowY,
                                       ref int argHighX,
                                       ref int argHighY);
        #pragma warning restore CS1591

        // method: Get_BoundingRectangle
        #pragma warning restore CS1591
        TCoordRectWrapper
            Get_BoundingRectangle();
        #pragma warning restore CS1591

        // method: InitAfterCreation
        #pragma warning restore CS1591
        void
            InitAfterCreation();
        #pragma warning restore CS1591

        // method: InitAfterCreation
        #pragma warning restore CS1591
        void
            InitAfterCreation([In,
                               MarshalAs(UnmanagedType.Interface)]
                                      PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        #pragma warning restore CS1591

        // method: GetInstance_OwnerBoard
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation
            GetInstance_OwnerBoard();

        // method: SetInstance_OwnerBoard
        #pragma warning restore CS1591
        void
            SetInstance_OwnerBoard([In,
                                    MarshalAs(UnmanagedType.Interface)]
                                           Datalib0_intf.IPrimitiveImplementation argValue);


        // method: GetGuid
        #pragma warning restore CS1591
        Guid
            GetGuid();

        // method: SetGuid
        #pragma warning restore CS1591
        void
            SetGuid([In]
                           Guid argGuid);


        // method: SetBitField1
        #pragma warning restore CS1591
        void
            SetBitField1(ushort argMask);


        // method: SetBitField2
        #pragma warning restore CS1591
        void
            SetBitField2(byte argMask);


        // method: SetBitField3
        #pragma warning restore CS1591
        void
            SetBitField3(ushort argMask);


        // method: GetProperty_InSelectionMemory
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetProperty_InSelectionMemory(int argMemoryIndex);
        #pragma warning restore CS1591

        // method: SetProperty_InSelectionMemory
        #pragma warning restore CS1591
        void
            SetProperty_InSelectionMemory(int argMemoryIndex,
                                          [MarshalAs(UnmanagedType.I1)]
                                                     bool argValue);


        // method: GetProperty_IsPreRoute
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetProperty_IsPreRoute();
        #pragma warning restore CS1591

        // method: SetProperty_IsPreRoute
        #pragma warning restore CS1591
        void
            SetProperty_IsPreRoute([In,
                                   MarshalAs(UnmanagedType.I1)]
                                              bool argValue);


        // method: GetProperty_DanglingEnd1
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetProperty_DanglingEnd1();
        #pragma warning restore CS1591

        // method: GetProperty_DanglingEnd2
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetProperty_DanglingEnd2();
        #pragma warning restore CS1591

        // method: SetProperty_DanglingEnd1
        #pragma warning restore CS1591
        void
            SetProperty_DanglingEnd1([In,
                                      MarshalAs(UnmanagedType.I1)]
                                                 bool argValue);


        // method: SetProperty_DanglingEnd2
        #pragma warning restore CS1591
        void
            SetProperty_DanglingEnd2([In,
                                      MarshalAs(UnmanagedType.I1)]
                                                 bool argValue);


        // method: GetProperty_ForceHollowDashedDraw
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetProperty_ForceHollowDashedDraw();
        #pragma warning restore CS1591

        // method: SetProperty_ForceHollowDashedDraw
        #pragma warning restore CS1591
        void
            SetProperty_ForceHollowDashedDraw([In,
                                               MarshalAs(UnmanagedType.I1)]
                                                          bool argValue);


        // method: GetProperty_ForceHollowHatchedDraw
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetProperty_ForceHollowHatchedDraw();
        #pragma warning restore CS1591

        // method: SetProperty_ForceHollowHatchedDraw
        #pragma warning restore CS1591
        void
            SetProperty_ForceHollowHatchedDraw([In,
                                                MarshalAs(UnmanagedType.I1)]
                                                           bool argValue);


        // method: GetProperty_WasInBoard
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetProperty_WasInBoard();
        #pragma warning restore CS1591

        // method: GetProperty_InBackground
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetProperty_InBackground();
        #pragma warning restore CS1591

        // method: SetProperty_InBackground
        #pragma warning restore CS1591
        void
            SetProperty_InBackground([In,
                                      MarshalAs(UnmanagedType.I1)]
                                                 bool argValue);


        // method: GetState_LayerKindMap
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap
            GetState_LayerKindMap();

        // method: SetState_LayerKindMap
        #pragma warning restore CS1591
        void
            SetState_LayerKindMap([In,
                                   MarshalAs(UnmanagedType.Interface)]
                                          RT_PCB.IMechanicalLayerKindMap argValue);


        // method: GetBitField1
        #pragma warning restore CS1591
        ushort
            GetBitField1();


        // method: GetState_BitField2
        #pragma warning restore CS1591
        byte
            GetState_BitField2();


        // method: GetState_BitField3
        #pragma warning restore CS1591
        ushort
            GetState_BitField3();


        // method: GetState_IndexForSave
        #pragma warning restore CS1591
        int
            GetState_IndexForSave();


        // method: GetState_InDRCCheck
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetState_InDRCCheck();
        #pragma warning restore CS1591

        // method: GetState_LocalUniqueID
        #pragma warning restore CS1591
        uint
            GetState_LocalUniqueID();


        // method: GetState_vIndex
        #pragma warning restore CS1591
        ushort
            GetState_vIndex();


        // method: GetState_vTag
        #pragma warning restore CS1591
        ushort
            GetState_vTag();


        // method: SetState_IndexForSave
        #pragma warning restore CS1591
        void
            SetState_IndexForSave([In]
                                         int argValue);


        // method: SetState_vIndex
        #pragma warning restore CS1591
        void
            SetState_vIndex([In]
                                   ushort argValue);


        // method: SetState_vTag
        #pragma warning restore CS1591
        void
            SetState_vTag([In]
                                 ushort argValue);


        // method: SetState_InDRCCheck
        #pragma warning restore CS1591
        void
            SetState_InDRCCheck([In,
                                 MarshalAs(UnmanagedType.I1)]
                                            bool argValue);


        // method: GetState_PasteMaskExpansionModeDirect
        #pragma warning restore CS1591
        TMaskExpansionMode
            GetState_PasteMaskExpansionModeDirect();


        // method: SetState_PasteMaskExpansionModeDirect
        #pragma warning restore CS1591
        void
            SetState_PasteMaskExpansionModeDirect([In]
                                                           TMaskExpansionMode argValue);


        // method: GetState_PasteMaskManualExpansionDirect
        #pragma warning restore CS1591
        int
            GetState_PasteMaskManualExpansionDirect();


        // method: SetState_PasteMaskManualExpansionDirect
        #pragma warning restore CS1591
        void
            SetState_PasteMaskManualExpansionDirect([In]
                                                             int argValue);


        // method: GetState_SolderMaskExpansionModeDirect
        #pragma warning restore CS1591
        TMaskExpansionMode
            GetState_SolderMaskExpansionModeDirect();


        // method: SetState_SolderMaskExpansionModeDirect
        #pragma warning restore CS1591
        void
            SetState_SolderMaskExpansionModeDirect([In]
                                                            TMaskExpansionMode argValue);


        // method: GetState_SolderMaskManualExpansionDirect
        #pragma warning restore CS1591
        int
            GetState_SolderMaskManualExpansionDirect();


        // method: SetState_SolderMaskManualExpansionDirect
        #pragma warning restore CS1591
        void
            SetState_SolderMaskManualExpansionDirect([In]
                                                              int argValue);


        // method: GetProperty_DMPrimitive
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive
            GetProperty_DMPrimitive();

        // method: GetState_PasteMaskExpansion
        #pragma warning restore CS1591
        int
            GetState_PasteMaskExpansion();


        // method: GetState_PasteMaskManualExpansion
        #pragma warning restore CS1591
        int
            GetState_PasteMaskManualExpansion();


        // method: GetState_PasteMaskExpansionMode
        #pragma warning restore CS1591
        TMaskExpansionMode
            GetState_PasteMaskExpansionMode();


        // method: GetState_SolderMaskExpansion
        #pragma warning restore CS1591
        int
            GetState_SolderMaskExpansion();


        // method: GetState_SolderMaskManualExpansion
        #pragma warning restore CS1591
        int
            GetState_SolderMaskManualExpansion();


        // method: GetState_SolderMaskExpansionMode
        #pragma warning restore CS1591
        TMaskExpansionMode
            GetState_SolderMaskExpansionMode();


        // method: SetState_PasteMaskExpansion
        #pragma warning restore CS1591
        void
            SetState_PasteMaskExpansion(int argValue);
        #pragma warning restore CS1591

        // method: SetState_PasteMaskManualExpansion
        #pragma warning restore CS1591
        void
            SetState_PasteMaskManualExpansion(int argValue);
        #pragma warning restore CS1591

        // method: SetState_PasteMaskExpansionMode
        #pragma warning restore CS1591
        void
            SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);
        #pragma warning restore CS1591

        // method: SetState_SolderMaskExpansion
        #pragma warning restore CS1591
        void
            SetState_SolderMaskExpansion(int argValue);
        #pragma warning restore CS1591

        // method: SetState_SolderMaskManualExpansion
        #pragma warning restore CS1591
        void
            SetState_SolderMaskManualExpansion(int argValue);
        #pragma warning restore CS1591

        // method: SetState_SolderMaskExpansionMode
        #pragma warning restore CS1591
        void
            SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);
        #pragma warning restore CS1591

        // method: GetProperty_Enabled
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetProperty_Enabled();
        #pragma warning restore CS1591

        // method: GetProperty_Enabled_Direct
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetProperty_Enabled_Direct();
        #pragma warning restore CS1591

        // method: GetProperty_Enabled_vNet
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetProperty_Enabled_vNet();
        #pragma warning restore CS1591

        // method: GetProperty_Enabled_vPolygon
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetProperty_Enabled_vPolygon();
        #pragma warning restore CS1591

        // method: GetProperty_Enabled_vComponent
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetProperty_Enabled_vComponent();
        #pragma warning restore CS1591

        // method: GetProperty_Enabled_vCoordinate
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetProperty_Enabled_vCoordinate();
        #pragma warning restore CS1591

        // method: GetProperty_Enabled_vDimension
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetProperty_Enabled_vDimension();
        #pragma warning restore CS1591

        // method: SetProperty_Enabled
        #pragma warning restore CS1591
        void
            SetProperty_Enabled([In,
                                 MarshalAs(UnmanagedType.I1)]
                                            bool argValue);


        // method: SetProperty_Enabled_Direct
        #pragma warning restore CS1591
        void
            SetProperty_Enabled_Direct([In,
                                        MarshalAs(UnmanagedType.I1)]
                                                   bool argValue);


        // method: SetProperty_Enabled_vNet
        #pragma warning restore CS1591
        void
            SetProperty_Enabled_vNet([In,
                                      MarshalAs(UnmanagedType.I1)]
                                                 bool argValue);


        // method: SetProperty_Enabled_vPolygon
        #pragma warning restore CS1591
        void
            SetProperty_Enabled_vPolygon([In,
                                          MarshalAs(UnmanagedType.I1)]
                                                     bool argValue);


        // method: SetProperty_Enabled_vComponent
        #pragma warning restore CS1591
        void
            SetProperty_Enabled_vComponent([In,
                                            MarshalAs(UnmanagedType.I1)]
                                                       bool argValue);


        // method: SetProperty_Enabled_vCoordinate
        #pragma warning restore CS1591
        void
            SetProperty_Enabled_vCoordinate([In,
                                             MarshalAs(UnmanagedType.I1)]
                                                        bool argValue);


        // method: SetProperty_Enabled_vDimension
        #pragma warning restore CS1591
        void
            SetProperty_Enabled_vDimension([In,
                                            MarshalAs(UnmanagedType.I1)]
                                                       bool argValue);


        // method: Get_DynamicDraw
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            Get_DynamicDraw();
        #pragma warning restore CS1591

        // method: Set_DynamicDraw
        #pragma warning restore CS1591
        void
            Set_DynamicDraw([In,
                             MarshalAs(UnmanagedType.I1)]
                                        bool argValue);


        // method: GetProperty_UniqueID
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetProperty_UniqueID();
        #pragma warning restore CS1591

        // method: SetProperty_UniqueID
        #pragma warning restore CS1591
        void
            SetProperty_UniqueID([In,
                                  MarshalAs(UnmanagedType.BStr)]
                                             string argValue);


        // method: Get_DrawAsPreview
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            Get_DrawAsPreview();
        #pragma warning restore CS1591

        // method: Set_DrawAsPreview
        #pragma warning restore CS1591
        void
            Set_DrawAsPreview([In,
                               MarshalAs(UnmanagedType.I1)]
                                          bool argValue);


        // method: GetState_PropagationDelay
        #pragma warning restore CS1591
        double
            GetState_PropagationDelay();


        // method: SetState_PropagationDelay
        #pragma warning restore CS1591
        void
            SetState_PropagationDelay([In]
                                              double argValue);


        // method: GetState_IsEmbeddedComponentCavity
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetState_IsEmbeddedComponentCavity();
        #pragma warning restore CS1591

        // method: GetState_PadOwner
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation
            GetState_PadOwner();

        // method: SetState_PadOwner
        #pragma warning restore CS1591
        void
            SetState_PadOwner([In,
                               MarshalAs(UnmanagedType.Interface)]
                                      Datalib0_intf.IPrimitiveImplementation argValue);


        // method: GetInstance_ObjectID
        #pragma warning restore CS1591
        TObjectId
            GetInstance_ObjectID();


        // method: GetQueuedForRedraw
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetQueuedForRedraw();
        #pragma warning restore CS1591

        // method: SetQueuedForRedraw
        #pragma warning restore CS1591
        void
            SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)]
                                         bool argValue);


        // method: GetInstance_Layer
        #pragma warning restore CS1591
        TV7_LayerWrapper
            GetInstance_Layer();


        // method: SetInstance_Layer
        #pragma warning restore CS1591
        void
            SetInstance_Layer(TV7_LayerWrapper argValue);


        // method: GetIsModified
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetIsModified();
        #pragma warning restore CS1591

        // method: GetDRCErrorColor
        #pragma warning restore CS1591
        uint
            GetDRCErrorColor();


        // method: GetDRCState
        #pragma warning restore CS1591
        TDRCState
            GetDRCState();


        // method: GetState_PasteMaskEnabled
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetState_PasteMaskEnabled();
        #pragma warning restore CS1591

        // method: SetState_PasteMaskEnabled
        #pragma warning restore CS1591
        void
            SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)]
                                                bool argValue);


        // method: GetState_PasteMaskManualEnabled
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetState_PasteMaskManualEnabled();
        #pragma warning restore CS1591

        // method: SetState_PasteMaskManualEnabled
        #pragma warning restore CS1591
        void
            SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)]
                                                      bool argValue);


        // method: GetState_PasteMaskUsePercent
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetState_PasteMaskUsePercent();
        #pragma warning restore CS1591

        // method: SetState_PasteMaskUsePercent
        #pragma warning restore CS1591
        void
            SetState_PasteMaskUsePercent([In,
                                          MarshalAs(UnmanagedType.I1)]
                                                     bool argValue);


        // method: GetState_PasteMaskPercent
        #pragma warning restore CS1591
        double
            GetState_PasteMaskPercent();


        // method: SetState_PasteMaskPercent
        #pragma warning restore CS1591
        void
            SetState_PasteMaskPercent([In]
                                              double argValue);


        // method: GetState_PasteMaskManualUsePercent
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetState_PasteMaskManualUsePercent();
        #pragma warning restore CS1591

        // method: SetState_PasteMaskManualUsePercent
        #pragma warning restore CS1591
        void
            SetState_PasteMaskManualUsePercent([In,
                                                MarshalAs(UnmanagedType.I1)]
                                                           bool argValue);


        // method: GetState_PasteMaskManualPercent
        #pragma warning restore CS1591
        double
            GetState_PasteMaskManualPercent();


        // method: SetState_PasteMaskManualPercent
        #pragma warning restore CS1591
        void
            SetState_PasteMaskManualPercent([In]
                                                    double argValue);


        // method: GetOperState_IsModifying
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetOperState_IsModifying();
        #pragma warning restore CS1591

        // method: SetOperState_IsModifying
        #pragma warning restore CS1591
        void
            SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)]
                                               bool argValue);


        // method: GetOperState_SelectionMemoryFlags
        #pragma warning restore CS1591
        byte
            GetOperState_SelectionMemoryFlags();


        // method: SetOperState_SelectionMemoryFlags
        #pragma warning restore CS1591
        void
            SetOperState_SelectionMemoryFlags(byte argValue);


        // method: GetOperState_BackConnectedPrim
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation
            GetOperState_BackConnectedPrim();

        // method: SetOperState_BackConnectedPrim
        #pragma warning restore CS1591
        void
            SetOperState_BackConnectedPrim([In,
                                            MarshalAs(UnmanagedType.Interface)]
                                                   Datalib0_intf.IPrimitiveImplementation argValue);


        // method: GetOperState_ForwardConnectedPrim
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation
            GetOperState_ForwardConnectedPrim();

        // method: SetOperState_ForwardConnectedPrim
        #pragma warning restore CS1591
        void
            SetOperState_ForwardConnectedPrim([In,
                                               MarshalAs(UnmanagedType.Interface)]
                                                      Datalib0_intf.IPrimitiveImplementation argValue);


        // method: GetOperState_ConnectiveNode
        #pragma warning restore CS1591
        IntPtr
            GetOperState_ConnectiveNode();


        // method: SetOperState_ConnectiveNode
        #pragma warning restore CS1591
        void
            SetOperState_ConnectiveNode(IntPtr argValue);


        // method: GetOperState_PreviewColor
        #pragma warning restore CS1591
        uint
            GetOperState_PreviewColor();


        // method: SetOperState_PreviewColor
        #pragma warning restore CS1591
        void
            SetOperState_PreviewColor(uint argValue);


        // method: GetOperState_PreviewOpacity
        #pragma warning restore CS1591
        float
            GetOperState_PreviewOpacity();


        // method: SetOperState_PreviewOpacity
        #pragma warning restore CS1591
        void
            SetOperState_PreviewOpacity(float argValue);


        // method: GetOperState_vPolygon
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation
            GetOperState_vPolygon();

        // method: SetOperState_vPolygon
        #pragma warning restore CS1591
        void
            SetOperState_vPolygon([In,
                                   MarshalAs(UnmanagedType.Interface)]
                                          Datalib0_intf.IGroupImplementation argValue);


        // method: GetOperState_vComponent
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation
            GetOperState_vComponent();

        // method: SetOperState_vComponent
        #pragma warning restore CS1591
        void
            SetOperState_vComponent([In,
                                     MarshalAs(UnmanagedType.Interface)]
                                            Datalib0_intf.IGroupImplementation argValue);


        // method: GetOperState_vCoordinate
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation
            GetOperState_vCoordinate();

        // method: SetOperState_vCoordinate
        #pragma warning restore CS1591
        void
            SetOperState_vCoordinate([In,
                                      MarshalAs(UnmanagedType.Interface)]
                                             Datalib0_intf.IGroupImplementation argValue);


        // method: GetOperState_vDimension
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation
            GetOperState_vDimension();

        // method: SetOperState_vDimension
        #pragma warning restore CS1591
        void
            SetOperState_vDimension([In,
                                     MarshalAs(UnmanagedType.Interface)]
                                            Datalib0_intf.IGroupImplementation argValue);


        // method: GetOperState_vLibComponent
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation
            GetOperState_vLibComponent();

        // method: SetOperState_vLibComponent
        #pragma warning restore CS1591
        void
            SetOperState_vLibComponent([In,
                                        MarshalAs(UnmanagedType.Interface)]
                                               Datalib0_intf.IGroupImplementation argValue);


        // method: GetOperState_FFPGAPin
        #pragma warning restore CS1591
        IntPtr
            GetOperState_FFPGAPin();


        // method: SetOperState_FFPGAPin
        #pragma warning restore CS1591
        void
            SetOperState_FFPGAPin(IntPtr argValue);


        // method: GetOperState_SubPolyIndex
        #pragma warning restore CS1591
        int
            GetOperState_SubPolyIndex();


        // method: SetOperState_SubPolyIndex
        #pragma warning restore CS1591
        void
            SetOperState_SubPolyIndex(int argValue);


        // method: GetOperState_DeletionTimestamp
        #pragma warning restore CS1591
        uint
            GetOperState_DeletionTimestamp();


        // method: SetOperState_DeletionTimestamp
        #pragma warning restore CS1591
        void
            SetOperState_DeletionTimestamp(uint argValue);


        // method: GetOperState_TouchTimestamp
        #pragma warning restore CS1591
        uint
            GetOperState_TouchTimestamp();


        // method: SetOperState_TouchTimestamp
        #pragma warning restore CS1591
        void
            SetOperState_TouchTimestamp(uint argValue);


        // method: GetOperState_Violations
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation
            GetOperState_Violations();

        // method: SetOperState_Violations
        #pragma warning restore CS1591
        void
            SetOperState_Violations([In,
                                     MarshalAs(UnmanagedType.Interface)]
                                            AbstractContainer_intf.IContainerImplementation argValue);


        // method: GetOperState_vSharedUnion
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion
            GetOperState_vSharedUnion();

        // method: SetOperState_vSharedUnion
        #pragma warning restore CS1591
        void
            SetOperState_vSharedUnion([In,
                                       MarshalAs(UnmanagedType.Interface)]
                                              RT_PCB.IPCB_SharedUnion argValue);


        // method: GetOperState_SharedUnionOwner
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation
            GetOperState_SharedUnionOwner();

        // method: SetOperState_SharedUnionOwner
        #pragma warning restore CS1591
        void
            SetOperState_SharedUnionOwner([In,
                                           MarshalAs(UnmanagedType.Interface)]
                                                  Datalib0_intf.IPrimitiveImplementation argValue);


        // method: GetProperty_VNext
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation
            GetProperty_VNext();

        // method: GetProperty_VPrev
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation
            GetProperty_VPrev();

        // method: GetProperty_VTail
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation
            GetProperty_VTail();

        // method: GetProperty_3DData
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation
            GetProperty_3DData();

        // method: SetProperty_VNext
        #pragma warning restore CS1591
        void
            SetProperty_VNext([In,
                               MarshalAs(UnmanagedType.Interface)]
                                      Datalib0_intf.IPrimitiveImplementation argValue);


        // method: SetProperty_VPrev
        #pragma warning restore CS1591
        void
            SetProperty_VPrev([In,
                               MarshalAs(UnmanagedType.Interface)]
                                      Datalib0_intf.IPrimitiveImplementation argValue);


        // method: SetProperty_VTail
        #pragma warning restore CS1591
        void
            SetProperty_VTail([In,
                               MarshalAs(UnmanagedType.Interface)]
                                      Datalib0_intf.IPrimitiveImplementation argValue);


        // method: GetOperState_vNet
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation
            GetOperState_vNet();

        // method: SetOperState_vNet
        #pragma warning restore CS1591
        void
            SetOperState_vNet([In,
                               MarshalAs(UnmanagedType.Interface)]
                                      Datalib0_intf.IGroupImplementation argValue);


        // method: GetOperState_UnionIndex
        #pragma warning restore CS1591
        int
            GetOperState_UnionIndex();


        // method: SetOperState_UnionIndex
        #pragma warning restore CS1591
        void
            SetOperState_UnionIndex(int argValue);


        // method: GetOperState_CreationTimestamp
        #pragma warning restore CS1591
        uint
            GetOperState_CreationTimestamp();


        // method: SetOperState_CreationTimestamp
        #pragma warning restore CS1591
        void
            SetOperState_CreationTimestamp(uint argValue);


        // method: GetProperty_KeepoutRestrictions
        #pragma warning restore CS1591
        TKeepoutRestrictionsSet
            GetProperty_KeepoutRestrictions();


        // method: SetProperty_KeepoutRestrictions
        #pragma warning restore CS1591
        void
            SetProperty_KeepoutRestrictions([In]
                                                   TKeepoutRestrictionsSet argValue);


        // method: Get_KeepoutEnabled
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            Get_KeepoutEnabled();
        #pragma warning restore CS1591

        // method: ExpressionResults_Set
        #pragma warning restore CS1591
        void
            ExpressionResults_Set(int argExpressionIndex,
                                  [MarshalAs(UnmanagedType.I1)]
                                         bool argExpressionResult);


        // method: ExpressionResults_Get
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            ExpressionResults_Get(int argExpressionIndex,
                                  [MarshalAs(UnmanagedType.I1)]
                                             out bool argExpressionResult);


        // method: ExpressionResults_Clear
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            ExpressionResults_Clear();
        #pragma warning restore CS1591

        // method: SwapLayerPairsForCustomMaskLayers
        #pragma warning restore CS1591
        void
            SwapLayerPairsForCustomMaskLayers();
        #pragma warning restore CS1591

        // method: Export_ToParameters_CustomPadShape
        #pragma warning restore CS1591
        void
            Export_ToParameters_CustomPadShape([In,
                                                MarshalAs(UnmanagedType.Interface)]
                                                       RT_ParameterList.IParameterList argParameters);


        // method: Import_FromParameters_CustomPadShape
        #pragma warning restore CS1591
        void
            Import_FromParameters_CustomPadShape([In,
                                                  MarshalAs(UnmanagedType.Interface)]
                                                         RT_ParameterList.IParameterList argParameters);


        // method: Init
        #pragma warning restore CS1591
        void
            Init([In,
                  MarshalAs(UnmanagedType.Interface)]
                         PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);


        // method: BeginModify
        #pragma warning restore CS1591
        void
            BeginModify([In,
                         MarshalAs(UnmanagedType.I1)]
                                    bool argDoPushState);


        // method: EndModify
        #pragma warning restore CS1591
        void
            EndModify([In]
                             IntPtr argEventData);


        // method: CancelModify
        #pragma warning restore CS1591
        void
            CancelModify([In,
                          MarshalAs(UnmanagedType.I1)]
                                     bool argDoPopState);


        // method: EndCancelModify
        #pragma warning restore CS1591
        void
            EndCancelModify([In,
                             MarshalAs(UnmanagedType.I1)]
                                        bool argDoFinishModify,
                            [In,
                             MarshalAs(UnmanagedType.I1)]
                                        bool argDoPopState);


        // method: CheckBeginModify
        #pragma warning restore CS1591
        void
            CheckBeginModify([In,
                              MarshalAs(UnmanagedType.I1)]
                                         bool argDoPushState);


        // method: CheckCancelModify
        #pragma warning restore CS1591
        void
            CheckCancelModify([In,
                               MarshalAs(UnmanagedType.I1)]
                                          bool argDoPopState);


        // method: CheckEndOrCancelModify
        #pragma warning restore CS1591
        void
            CheckEndOrCancelModify([In,
                                    MarshalAs(UnmanagedType.I1)]
                                               bool argIsFinishModify,
                                   [In,
                                    MarshalAs(UnmanagedType.I1)]
                                               bool argDoPopState);


        // method: CheckEndModify
        #pragma warning restore CS1591
        void
            CheckEndModify([In]
                                  IntPtr argEventData);


        // method: Replicate_IPrimitiveImplementation
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation
            Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
        #pragma warning restore CS1591

        // method: GetState_ViewableObjectID
        #pragma warning restore CS1591
        TViewableObjectID
            GetState_ViewableObjectID();


        // method: SetState_Default
        #pragma warning restore CS1591
        void
            SetState_Default();
        #pragma warning restore CS1591

        // method: GetState_Location
        #pragma warning restore CS1591
        TCoordPointWrapper
            GetState_Location();


        // method: Getstate_x
        #pragma warning restore CS1591
        int
            Getstate_x();


        // method: Getstate_y
        #pragma warning restore CS1591
        int
            Getstate_y();


        // method: SetState_Location
        #pragma warning restore CS1591
        void
            SetState_Location([In]
                                     TCoordPointWrapper argLocation);


        // method: Setstate_x
        #pragma warning restore CS1591
        void
            Setstate_x(int argx);


        // method: Setstate_y
        #pragma warning restore CS1591
        void
            Setstate_y(int argy);


        // method: GetState_StrictHitTest
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetState_StrictHitTest(int argHitX,
                                   int argHitY);
        #pragma warning restore CS1591

        // method: ViolationCount
        #pragma warning restore CS1591
        int
            ViolationCount();
        #pragma warning restore CS1591

        // method: GetState_BoundingRectangle_ForJumping
        #pragma warning restore CS1591
        void
            GetState_BoundingRectangle_ForJumping(ref int argLowX,
                                                  ref int argLowY,
                                                  ref int argHighX,
                                                  ref int argHighY);
        #pragma warning restore CS1591

        // method: GetState_BoundingRectangleForSelection
        #pragma warning restore CS1591
        void
            GetState_BoundingRectangleForSelection(ref int argLowX,
                                                   ref int argLowY,
                                                   ref int argHighX,
                                                   ref int argHighY);
        #pragma warning restore CS1591

        // method: GetState_BoundingRectangleChildren
        #pragma warning restore CS1591
        void
            GetState_BoundingRectangleChildren(ref int argLowX,
                                               ref int argLowY,
                                               ref int argHighX,
                                               ref int argHighY);
        #pragma warning restore CS1591

        // method: GetState_BoundingRectangleForPainting
        #pragma warning restore CS1591
        void
            GetState_BoundingRectangleForPainting(ref int argLowX,
                                                  ref int argLowY,
                                                  ref int argHighX,
                                                  ref int argHighY);
        #pragma warning restore CS1591

        // method: GetState_BoundingRectangleWithSolderMask
        #pragma warning restore CS1591
        void
            GetState_BoundingRectangleWithSolderMask(ref int argLowX,
                                                     ref int argLowY,
                                                     ref int argHighX,
                                                     ref int argHighY);
        #pragma warning restore CS1591

        // method: GetState_BoundingRectangle_OnLayer
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL,
                                               ref int argLowX,
                                               ref int argLowY,
                                               ref int argHighX,
                                               ref int argHighY);
        #pragma warning restore CS1591

        // method: GetState_ObjectIDString
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetState_ObjectIDString();
        #pragma warning restore CS1591

        // method: Import_FromUser
        #pragma warning restore CS1591
        TChangeScope
            Import_FromUser([In,
                             MarshalAs(UnmanagedType.Interface)]
                                    object argGraphicalInterface);
        #pragma warning restore CS1591

        // method: Import_FromUser_PreProcess
        #pragma warning restore CS1591
        void
            Import_FromUser_PreProcess();
        #pragma warning restore CS1591

        // method: Import_FromUser_Execute
        #pragma warning restore CS1591
        TChangeScope
            Import_FromUser_Execute([In,
                                     MarshalAs(UnmanagedType.Interface)]
                                            object argGraphicalInterface);
        #pragma warning restore CS1591

        // method: Import_FromUser_PostProcess
        #pragma warning restore CS1591
        void
            Import_FromUser_PostProcess();
        #pragma warning restore CS1591

        // method: IsHidden
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            IsHidden();
        #pragma warning restore CS1591

        // method: IsFreePrimitive
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            IsFreePrimitive();
        #pragma warning restore CS1591

        // method: RepositionInSpatialTree
        #pragma warning restore CS1591
        void
            RepositionInSpatialTree();
        #pragma warning restore CS1591

        // method: SetState_XSizeYSize
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            SetState_XSizeYSize();
        #pragma warning restore CS1591

        // method: SetState_LayersUsed
        #pragma warning restore CS1591
        void
            SetState_LayersUsed();
        #pragma warning restore CS1591

        // method: IsRedundent
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            IsRedundent();
        #pragma warning restore CS1591

        // method: On_RegisterWithPrimaryWarehouse
        #pragma warning restore CS1591
        void
            On_RegisterWithPrimaryWarehouse();
        #pragma warning restore CS1591

        // method: On_CancelPrimaryWarehouseRegistration
        #pragma warning restore CS1591
        void
            On_CancelPrimaryWarehouseRegistration();
        #pragma warning restore CS1591

        // method: On_RegisterWithSpatialWarehouse
        #pragma warning restore CS1591
        void
            On_RegisterWithSpatialWarehouse([In,
                                             MarshalAs(UnmanagedType.Interface)]
                                                    Datalib0_intf.IPrimitiveImplementation argBoard);


        // method: On_CancelSpatialWarehouseRegistration
        #pragma warning restore CS1591
        void
            On_CancelSpatialWarehouseRegistration([In,
                                                   MarshalAs(UnmanagedType.Interface)]
                                                          Datalib0_intf.IPrimitiveImplementation argBoard);


        // method: FillCoordinateCollection
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)]
                                                ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        #pragma warning restore CS1591

        // method: FillCoordinateCollectionInRect
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)]
                                                       ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
                                           [In]
                                                   TCoordRectWrapper argRect);
        #pragma warning restore CS1591

        // method: FillAnchorCoordinateCollection
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)]
                                                       ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        #pragma warning restore CS1591

        // method: FillAnchorCoordinateCollectionInRect
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)]
                                                             ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
                                                 [In]
                                                         TCoordRectWrapper argRect);
        #pragma warning restore CS1591

        // method: FillCoordinateCollectionForHotspot
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)]
                                                           ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        #pragma warning restore CS1591

        // method: ClosestHotSpot
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            ClosestHotSpot(int argLocX,
                           int argLocY,
                           ref int argHotSpotX,
                           ref int argHotSpotY);
        #pragma warning restore CS1591

        // method: ClosestAnchor_Coord
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            ClosestAnchor_Coord(int argLocX,
                                int argLocY,
                                ref int argAnchorX,
                                ref int argAnchorY);
        #pragma warning restore CS1591

        // method: ClosestAnchor_Index
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            ClosestAnchor_Index(int argLocX,
                                int argLocY,
                                ref int argAnchorIndex);
        #pragma warning restore CS1591

        // method: AnchorIndexToCoord
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            AnchorIndexToCoord(int argAnchorIndex,
                               ref int argAnchorX,
                               ref int argAnchorY);
        #pragma warning restore CS1591

        // method: HighLight
        #pragma warning restore CS1591
        void
            HighLight();
        #pragma warning restore CS1591

        // method: ConnectivelyInValidate
        #pragma warning restore CS1591
        void
            ConnectivelyInValidate();
        #pragma warning restore CS1591

        // method: HideNetConnects
        #pragma warning restore CS1591
        void
            HideNetConnects();
        #pragma warning restore CS1591

        // method: ShowNetConnects
        #pragma warning restore CS1591
        void
            ShowNetConnects();
        #pragma warning restore CS1591

        // method: HideNetJumpers
        #pragma warning restore CS1591
        void
            HideNetJumpers();
        #pragma warning restore CS1591

        // method: ShowNetJumpers
        #pragma warning restore CS1591
        void
            ShowNetJumpers();
        #pragma warning restore CS1591

        // method: SetState_FromParameters
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            SetState_FromParameters([In,
                                     MarshalAs(UnmanagedType.Interface)]
                                            RT_ParameterList.IParameterList argParameters);
        #pragma warning restore CS1591

        // method: PrepareForParametricPlacement
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            PrepareForParametricPlacement([In,
                                           MarshalAs(UnmanagedType.Interface)]
                                                  RT_ParameterList.IParameterList argParameters);
        #pragma warning restore CS1591

        // method: FreeRotate
        #pragma warning restore CS1591
        void
            FreeRotate(int argx,
                       int argy);
        #pragma warning restore CS1591

        // method: MoveByXY
        #pragma warning restore CS1591
        void
            MoveByXY(int argx,
                     int argy);
        #pragma warning restore CS1591

        // method: FastMoveByXY
        #pragma warning restore CS1591
        void
            FastMoveByXY(int argx,
                         int argy);
        #pragma warning restore CS1591

        // method: MoveToXY
        #pragma warning restore CS1591
        void
            MoveToXY(int argx,
                     int argy);
        #pragma warning restore CS1591

        // method: SetState_RotateBy
        #pragma warning restore CS1591
        void
            SetState_RotateBy(double argRotationAngle);
        #pragma warning restore CS1591

        // method: SetState_SwapToOtherSide
        #pragma warning restore CS1591
        void
            SetState_SwapToOtherSide(int argAxis,
                                     TMirrorOperation argMirrorOperation);
        #pragma warning restore CS1591

        // method: SetState_Mirror
        #pragma warning restore CS1591
        void
            SetState_Mirror(int argAxis,
                            TMirrorOperation argMirrorOperation);
        #pragma warning restore CS1591

        // method: SetState_SwapLayerPairs
        #pragma warning restore CS1591
        void
            SetState_SwapLayerPairs();
        #pragma warning restore CS1591

        // method: SetState_RotateAroundXY
        #pragma warning restore CS1591
        void
            SetState_RotateAroundXY(int argx,
                                    int argy,
                                    double argRotationAngle);
        #pragma warning restore CS1591

        // method: GetState_DragTest
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetState_DragTest(int argPntX,
                              int argPntY);
        #pragma warning restore CS1591

        // method: GetState_Identifier
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetState_Identifier();
        #pragma warning restore CS1591

        // method: GetState_DescriptorString
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetState_DescriptorString();
        #pragma warning restore CS1591

        // method: GetState_DetailString
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetState_DetailString();
        #pragma warning restore CS1591

        // method: GetState_Handle
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetState_Handle();
        #pragma warning restore CS1591

        // method: MaskIsDefinedOnLayer
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            MaskIsDefinedOnLayer([In]
                                        TV7_LayerWrapper argLayer);
        #pragma warning restore CS1591

        // method: ResetIndex
        #pragma warning restore CS1591
        void
            ResetIndex();
        #pragma warning restore CS1591

        // method: GetState_ShortDescriptorString
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetState_ShortDescriptorString();
        #pragma warning restore CS1591

        // method: Import_FromParameters
        #pragma warning restore CS1591
        void
            Import_FromParameters([In,
                                   MarshalAs(UnmanagedType.Interface)]
                                          RT_ParameterList.IParameterList argParameters);
        #pragma warning restore CS1591

        // method: Export_ToParameters
        #pragma warning restore CS1591
        void
            Export_ToParameters([In,
                                 MarshalAs(UnmanagedType.Interface)]
                                        RT_ParameterList.IParameterList argParameters);
        #pragma warning restore CS1591

        // method: Import_FromParameters_Version4
        #pragma warning restore CS1591
        void
            Import_FromParameters_Version4([In,
                                            MarshalAs(UnmanagedType.Interface)]
                                                   RT_ParameterList.IParameterList argParameters);
        #pragma warning restore CS1591

        // method: Export_ToParameters_Version4
        #pragma warning restore CS1591
        void
            Export_ToParameters_Version4([In,
                                          MarshalAs(UnmanagedType.Interface)]
                                                 RT_ParameterList.IParameterList argParameters);
        #pragma warning restore CS1591

        // method: Import_FromParameters_Version6
        #pragma warning restore CS1591
        void
            Import_FromParameters_Version6([In,
                                            MarshalAs(UnmanagedType.Interface)]
                                                   RT_ParameterList.IParameterList argParameters);
        #pragma warning restore CS1591

        // method: Export_ToParameters_Version6
        #pragma warning restore CS1591
        void
            Export_ToParameters_Version6([In,
                                          MarshalAs(UnmanagedType.Interface)]
                                                 RT_ParameterList.IParameterList argParameters);
        #pragma warning restore CS1591

        // method: Import_FromParameters_Version7
        #pragma warning restore CS1591
        void
            Import_FromParameters_Version7([In,
                                            MarshalAs(UnmanagedType.Interface)]
                                                   RT_ParameterList.IParameterList argParameters);
        #pragma warning restore CS1591

        // method: Export_ToParameters_Version7
        #pragma warning restore CS1591
        void
            Export_ToParameters_Version7([In,
                                          MarshalAs(UnmanagedType.Interface)]
                                                 RT_ParameterList.IParameterList argParameters);
        #pragma warning restore CS1591

        // method: RequiredParamterSpace
        #pragma warning restore CS1591
        int
            RequiredParamterSpace();
        #pragma warning restore CS1591

        // method: Import_FromParameters_Version3
        #pragma warning restore CS1591
        void
            Import_FromParameters_Version3([In,
                                            MarshalAs(UnmanagedType.Interface)]
                                                   RT_ParameterList.IParameterList argParameters);
        #pragma warning restore CS1591

        // method: Export_ToParameters_Version3
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            Export_ToParameters_Version3([In,
                                          MarshalAs(UnmanagedType.Interface)]
                                                 RT_ParameterList.IParameterList argParameters);
        #pragma warning restore CS1591

        // method: ApplyPadTransformation
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation
            ApplyPadTransformation([MarshalAs(UnmanagedType.I1)]
                                            bool argAplyExtendData);
        #pragma warning restore CS1591

        // method: RevertPadTransformation
        #pragma warning restore CS1591
        void
            RevertPadTransformation();
        #pragma warning restore CS1591

        // method: IsRoom
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            IsRoom();
        #pragma warning restore CS1591

        // method: GetState_ObjectIdUseOwner
        #pragma warning restore CS1591
        TObjectId
            GetState_ObjectIdUseOwner();
        #pragma warning restore CS1591

        // method: GetState_LockedUseOwner
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetState_LockedUseOwner();
        #pragma warning restore CS1591

        // method: MaskExpansion
        #pragma warning restore CS1591
        int
            MaskExpansion(TV7_LayerWrapper argMaskLayer);
        #pragma warning restore CS1591

        // method: HasMaskExpansion
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            HasMaskExpansion(TV7_LayerWrapper argMaskLayer);
        #pragma warning restore CS1591

        // method: NormalizeComponentRotation
        #pragma warning restore CS1591
        void
            NormalizeComponentRotation();
        #pragma warning restore CS1591

        // method: RemoveFromGraphicalView
        #pragma warning restore CS1591
        void
            RemoveFromGraphicalView();
        #pragma warning restore CS1591

        // method: HasPasteMaskExpansion
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            HasPasteMaskExpansion();
        #pragma warning restore CS1591

        // method: HasSolderMaskExpansion
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            HasSolderMaskExpansion();
        #pragma warning restore CS1591

        // method: GetTouchingTracksArcs
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetTouchingTracksArcs([In,
                                   MarshalAs(UnmanagedType.Interface)]
                                          AbstractContainer_intf.IContainerImplementation argTouchingPrims,
                                  [In,
                                   MarshalAs(UnmanagedType.I1)]
                                             bool argIsLastState,
                                  [In,
                                   MarshalAs(UnmanagedType.I1)]
                                             bool argTreatViasAsTracks);


        // method: GetTouchedPadVia
        #pragma warning restore CS1591
        void
            GetTouchedPadVia([In,
                              MarshalAs(UnmanagedType.Interface)]
                                     AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,
                             TV7_LayerWrapper argLayer);


        // method: SetState_Board
        #pragma warning restore CS1591
        void
            SetState_Board([In,
                            MarshalAs(UnmanagedType.Interface)]
                                   Datalib0_intf.IPrimitiveImplementation argBoard);
        #pragma warning restore CS1591

        // method: GetState_Calculated_RoutingMinWidth
        #pragma warning restore CS1591
        int
            GetState_Calculated_RoutingMinWidth();


        // method: GetState_Calculated_Topology
        #pragma warning restore CS1591
        TNetTopology
            GetState_Calculated_Topology();


        // method: GetState_Calculated_RoutingViaWidth
        #pragma warning restore CS1591
        int
            GetState_Calculated_RoutingViaWidth();


        // method: GetState_Calculated_ReliefConductorWidth
        #pragma warning restore CS1591
        int
            GetState_Calculated_ReliefConductorWidth();


        // method: GetState_Calculated_ReliefEntries
        #pragma warning restore CS1591
        int
            GetState_Calculated_ReliefEntries();


        // method: GetState_Calculated_ReliefAirGap
        #pragma warning restore CS1591
        int
            GetState_Calculated_ReliefAirGap();


        // method: GetState_Calculated_PasteMaskExpansion
        #pragma warning restore CS1591
        int
            GetState_Calculated_PasteMaskExpansion();


        // method: GetState_Calculated_PasteMaskEnabled
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetState_Calculated_PasteMaskEnabled();
        #pragma warning restore CS1591

        // method: GetState_Calculated_SolderMaskExpansion
        #pragma warning restore CS1591
        int
            GetState_Calculated_SolderMaskExpansion();


        // method: GetState_Calculated_PowerPlaneClearance
        #pragma warning restore CS1591
        int
            GetState_Calculated_PowerPlaneClearance();


        // method: GetState_Calculated_PowerPlaneReliefExpansion
        #pragma warning restore CS1591
        int
            GetState_Calculated_PowerPlaneReliefExpansion();


        // method: GetState_Calculated_PowerPlaneConnectStyle
        #pragma warning restore CS1591
        TPlaneConnectStyle
            GetState_Calculated_PowerPlaneConnectStyle();


        // method: GetState_MaskExpansionFromPercentageOnLayer
        #pragma warning restore CS1591
        int
            GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer,
                                                        double argMaskPercentage);
        #pragma warning restore CS1591

        // method: GetState_MaskPercentageFromExpansionOnLayer
        #pragma warning restore CS1591
        double
            GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer,
                                                        int argMaskExpansion);
        #pragma warning restore CS1591

        // method: GetProperty_Selected
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetProperty_Selected();
        #pragma warning restore CS1591

        // method: SetProperty_Selected
        #pragma warning restore CS1591
        void
            SetProperty_Selected([MarshalAs(UnmanagedType.I1)]
                                           bool argB);


        // method: SetSelectedBitField
        #pragma warning restore CS1591
        void
            SetSelectedBitField([MarshalAs(UnmanagedType.I1)]
                                          bool argB);


        // method: DisplayOnHiddenLayers
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            DisplayOnHiddenLayers();
        #pragma warning restore CS1591

        // method: PrimUsed
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            PrimUsed();
        #pragma warning restore CS1591

        // method: SetPrimUsed
        #pragma warning restore CS1591
        void
            SetPrimUsed([MarshalAs(UnmanagedType.I1)]
                                  bool argB);


        // method: DRCError
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            DRCError();
        #pragma warning restore CS1591

        // method: SetRealTimeDRCError
        #pragma warning restore CS1591
        void
            SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)]
                                          bool argB);


        // method: MiscFlag1
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            MiscFlag1();
        #pragma warning restore CS1591

        // method: SetMiscFlag1
        #pragma warning restore CS1591
        void
            SetMiscFlag1([MarshalAs(UnmanagedType.I1)]
                                   bool argB);


        // method: MiscFlag2
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            MiscFlag2();
        #pragma warning restore CS1591

        // method: SetMiscFlag2
        #pragma warning restore CS1591
        void
            SetMiscFlag2([MarshalAs(UnmanagedType.I1)]
                                   bool argB);


        // method: MiscFlag3
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            MiscFlag3();
        #pragma warning restore CS1591

        // method: SetMiscFlag3
        #pragma warning restore CS1591
        void
            SetMiscFlag3([MarshalAs(UnmanagedType.I1)]
                                   bool argB);


        // method: EnableDraw
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            EnableDraw();
        #pragma warning restore CS1591

        // method: SetEnableDraw
        #pragma warning restore CS1591
        void
            SetEnableDraw([MarshalAs(UnmanagedType.I1)]
                                    bool argB);


        // method: Moveable
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            Moveable();
        #pragma warning restore CS1591

        // method: SetMoveable
        #pragma warning restore CS1591
        void
            SetMoveable([MarshalAs(UnmanagedType.I1)]
                                  bool argB);


        // method: GetUserRouted
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetUserRouted();
        #pragma warning restore CS1591

        // method: SetUserRouted
        #pragma warning restore CS1591
        void
            SetUserRouted([MarshalAs(UnmanagedType.I1)]
                                    bool argB);


        // method: TearDrop
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            TearDrop();
        #pragma warning restore CS1591

        // method: SetTearDrop
        #pragma warning restore CS1591
        void
            SetTearDrop([MarshalAs(UnmanagedType.I1)]
                                  bool argB);


        // method: IsTenting
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            IsTenting();
        #pragma warning restore CS1591

        // method: SetIsTenting
        #pragma warning restore CS1591
        void
            SetIsTenting([MarshalAs(UnmanagedType.I1)]
                                   bool argB);


        // method: IsTenting_Top
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            IsTenting_Top();
        #pragma warning restore CS1591

        // method: SetIsTenting_Top
        #pragma warning restore CS1591
        void
            SetIsTenting_Top([MarshalAs(UnmanagedType.I1)]
                                       bool argB);


        // method: IsTenting_Bottom
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            IsTenting_Bottom();
        #pragma warning restore CS1591

        // method: SetIsTenting_Bottom
        #pragma warning restore CS1591
        void
            SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)]
                                          bool argB);


        // method: IsPasteEnabled_Top
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            IsPasteEnabled_Top();
        #pragma warning restore CS1591

        // method: SetIsPasteEnabled_Top
        #pragma warning restore CS1591
        void
            SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)]
                                            bool argB);


        // method: IsPasteEnabled_Bottom
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            IsPasteEnabled_Bottom();
        #pragma warning restore CS1591

        // method: SetIsPasteEnabled_Bottom
        #pragma warning restore CS1591
        void
            SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)]
                                               bool argB);


        // method: IsTestPoint_Top
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            IsTestPoint_Top();
        #pragma warning restore CS1591

        // method: SetIsTestPoint_Top
        #pragma warning restore CS1591
        void
            SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)]
                                         bool argB);


        // method: IsTestPoint_Bottom
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            IsTestPoint_Bottom();
        #pragma warning restore CS1591

        // method: SetIsTestPoint_Bottom
        #pragma warning restore CS1591
        void
            SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]
                                            bool argB);


        // method: IsAssyTestPoint_Top
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            IsAssyTestPoint_Top();
        #pragma warning restore CS1591

        // method: SetIsAssyTestPoint_Top
        #pragma warning restore CS1591
        void
            SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)]
                                             bool argB);


        // method: IsAssyTestPoint_Bottom
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            IsAssyTestPoint_Bottom();
        #pragma warning restore CS1591

        // method: SetIsAssyTestPoint_Bottom
        #pragma warning restore CS1591
        void
            SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]
                                                bool argB);


        // method: IsGroup
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            IsGroup();
        #pragma warning restore CS1591

        // method: IsKeepout
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            IsKeepout();
        #pragma warning restore CS1591

        // method: SetIsKeepout
        #pragma warning restore CS1591
        void
            SetIsKeepout([MarshalAs(UnmanagedType.I1)]
                                   bool argB);


        // method: IsSmartUnion
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            IsSmartUnion();
        #pragma warning restore CS1591

        // method: AllowGlobalEdit
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            AllowGlobalEdit();
        #pragma warning restore CS1591

        // method: SetAllowGlobalEdit
        #pragma warning restore CS1591
        void
            SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)]
                                         bool argB);


        // method: PolygonOutline
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            PolygonOutline();
        #pragma warning restore CS1591

        // method: SetPolygonOutline
        #pragma warning restore CS1591
        void
            SetPolygonOutline([MarshalAs(UnmanagedType.I1)]
                                        bool argB);


        // method: TempLocked
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            TempLocked();
        #pragma warning restore CS1591

        // method: SetTempLocked
        #pragma warning restore CS1591
        void
            SetTempLocked([MarshalAs(UnmanagedType.I1)]
                                    bool argB);


        // method: InBoard
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            InBoard();
        #pragma warning restore CS1591

        // method: SetInBoard
        #pragma warning restore CS1591
        void
            SetInBoard([MarshalAs(UnmanagedType.I1)]
                                 bool argB);


        // method: InPolygon
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            InPolygon();
        #pragma warning restore CS1591

        // method: SetInPolygon
        #pragma warning restore CS1591
        void
            SetInPolygon([MarshalAs(UnmanagedType.I1)]
                                   bool argB);


        // method: InComponent
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            InComponent();
        #pragma warning restore CS1591

        // method: SetInComponent
        #pragma warning restore CS1591
        void
            SetInComponent([MarshalAs(UnmanagedType.I1)]
                                     bool argB);


        // method: InNet
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            InNet();
        #pragma warning restore CS1591

        // method: SetInNet
        #pragma warning restore CS1591
        void
            SetInNet([MarshalAs(UnmanagedType.I1)]
                               bool argB);


        // method: InCoordinate
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            InCoordinate();
        #pragma warning restore CS1591

        // method: SetInCoordinate
        #pragma warning restore CS1591
        void
            SetInCoordinate([MarshalAs(UnmanagedType.I1)]
                                      bool argB);


        // method: InDimension
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            InDimension();
        #pragma warning restore CS1591

        // method: SetInDimension
        #pragma warning restore CS1591
        void
            SetInDimension([MarshalAs(UnmanagedType.I1)]
                                     bool argB);


        // method: InPolygonUnshelving
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            InPolygonUnshelving();
        #pragma warning restore CS1591

        // method: SetInPolygonUnshelving
        #pragma warning restore CS1591
        void
            SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)]
                                             bool argB);


        // method: IsElectricalPrim
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            IsElectricalPrim();
        #pragma warning restore CS1591

        // method: IsSaveable
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);
        #pragma warning restore CS1591

        // method: GetHighLightColor
        #pragma warning restore CS1591
        uint
            GetHighLightColor();
        #pragma warning restore CS1591

        // method: GetLogicalNet
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation
            GetLogicalNet();
        #pragma warning restore CS1591

        // method: GetLogicalComponent
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation
            GetLogicalComponent();
        #pragma warning restore CS1591

        // method: GetLogicalPolygon
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation
            GetLogicalPolygon();
        #pragma warning restore CS1591

        // method: GetLogicalDifferentialPair
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation
            GetLogicalDifferentialPair();
        #pragma warning restore CS1591

        // method: GetBoardOriginX
        #pragma warning restore CS1591
        int
            GetBoardOriginX();
        #pragma warning restore CS1591

        // method: GetBoardOriginY
        #pragma warning restore CS1591
        int
            GetBoardOriginY();
        #pragma warning restore CS1591

        // method: DrawUsingViolationColor
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            DrawUsingViolationColor();
        #pragma warning restore CS1591

        // method: HandleNeeded
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            HandleNeeded();
        #pragma warning restore CS1591

        // method: CreateHandle
        #pragma warning restore CS1591
        void
            CreateHandle();
        #pragma warning restore CS1591

        // method: DestroyHandle
        #pragma warning restore CS1591
        void
            DestroyHandle();
        #pragma warning restore CS1591

        // method: ResetUniqueIds
        #pragma warning restore CS1591
        void
            ResetUniqueIds();
        #pragma warning restore CS1591

        // method: ResetGuids
        #pragma warning restore CS1591
        void
            ResetGuids();
        #pragma warning restore CS1591

        // method: SetState_Preview
        #pragma warning restore CS1591
        void
            SetState_Preview([MarshalAs(UnmanagedType.I1)]
                                        bool argEnable,
                             uint argColor,
                             float argOpacity,
                             int argZ,
                             int argHeight,
                             float argSX,
                             float argSY,
                             float argSZ);


        // method: GatherConnectedNets
        #pragma warning restore CS1591
        void
            GatherConnectedNets([In,
                                 MarshalAs(UnmanagedType.Interface)]
                                        AbstractContainer_intf.IContainerImplementation argNetList);


        // method: SwapAssemblyTestPoint
        #pragma warning restore CS1591
        void
            SwapAssemblyTestPoint();
        #pragma warning restore CS1591

        // method: SwapFabricationTestPoint
        #pragma warning restore CS1591
        void
            SwapFabricationTestPoint();
        #pragma warning restore CS1591

        // method: SwapTenting
        #pragma warning restore CS1591
        void
            SwapTenting();
        #pragma warning restore CS1591

        // method: IsEqualTo
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            IsEqualTo([In,
                       MarshalAs(UnmanagedType.Interface)]
                              Datalib0_intf.IPrimitiveImplementation argPrimitive);
        #pragma warning restore CS1591

        // method: HasOwnPropertiesDialog
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            HasOwnPropertiesDialog();
        #pragma warning restore CS1591

        // method: GetForbiddenLayers
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet
            GetForbiddenLayers();

        // method: DefaultLayerForPlacement
        #pragma warning restore CS1591
        TV7_LayerWrapper
            DefaultLayerForPlacement();


        // method: TryReplaceLayerByKind
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            TryReplaceLayerByKind([In,
                                   MarshalAs(UnmanagedType.Interface)]
                                          RT_PCB.IMechanicalLayerKindMap argLayerMap,
                                  TMechanicalLayerKind argKind,
                                  [In,
                                   MarshalAs(UnmanagedType.Interface)]
                                          Datalib0_intf.IPrimitiveImplementation argBoard);
        #pragma warning restore CS1591

        // method: TryReplaceLayerByKindMap
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            TryReplaceLayerByKindMap([In,
                                      MarshalAs(UnmanagedType.Interface)]
                                             RT_PCB.IMechanicalLayerKindMap argLayerMap,
                                     [In,
                                      MarshalAs(UnmanagedType.Interface)]
                                             Datalib0_intf.IPrimitiveImplementation argBoard);
        #pragma warning restore CS1591

        // method: TryReplaceLayerByLayer
        #pragma warning restore CS1591
        void
            TryReplaceLayerByLayer([In,
                                    MarshalAs(UnmanagedType.Interface)]
                                           Datalib0_intf.IPrimitiveImplementation argBoard,
                                   [In,
                                    MarshalAs(UnmanagedType.Interface)]
                                           RT_PCB.ILayersMap argLayerMap);
        #pragma warning restore CS1591

        // method: SwitchOnManualExpansionMode
        #pragma warning restore CS1591
        void
            SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
        #pragma warning restore CS1591

        // method: DMGeometricPrimitive
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive
            DMGeometricPrimitive();
        #pragma warning restore CS1591

        // method: InKeepoutRestriction
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        #pragma warning restore CS1591

        // method: ApplyPadSpecificProperties
        #pragma warning restore CS1591
        void
            ApplyPadSpecificProperties([In,
                                        MarshalAs(UnmanagedType.Interface)]
                                               Datalib0_intf.IPrimitiveImplementation argPad);
        #pragma warning restore CS1591

        // method: IsSplitPlaneRegion
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            IsSplitPlaneRegion();
        #pragma warning restore CS1591

        // method: SetKeepoutIfPrimOnKeepOutLayer
        #pragma warning restore CS1591
        void
            SetKeepoutIfPrimOnKeepOutLayer();
        #pragma warning restore CS1591

        // method: HelpObjectIDStrings
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            HelpObjectIDStrings();
        #pragma warning restore CS1591

        // method: IsData3DDefined
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            IsData3DDefined();
        #pragma warning restore CS1591

        // method: NewSharedUnion
        #pragma warning restore CS1591
        void
            NewSharedUnion();
        #pragma warning restore CS1591

        // method: NeedsToProcessSharedUnion
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            NeedsToProcessSharedUnion();
        #pragma warning restore CS1591

        // method: ExpandPrimitive
        #pragma warning restore CS1591
        void
            ExpandPrimitive([In,
                             MarshalAs(UnmanagedType.Interface)]
                                    Datalib0_intf.IProcPrimitive argProc);
        #pragma warning restore CS1591

        // method: HandleBeforeClear
        #pragma warning restore CS1591
        void
            HandleBeforeClear();
        #pragma warning restore CS1591

        // method: HandleClear
        #pragma warning restore CS1591
        void
            HandleClear();
        #pragma warning restore CS1591

        // method: GetProperty_Scope1Expression
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetProperty_Scope1Expression();
        #pragma warning restore CS1591

        // method: GetProperty_Scope2Expression
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetProperty_Scope2Expression();
        #pragma warning restore CS1591

        // method: SetProperty_Scope1Expression
        #pragma warning restore CS1591
        void
            SetProperty_Scope1Expression([In,
                                          MarshalAs(UnmanagedType.BStr)]
                                                     string argValue);


        // method: SetProperty_Scope2Expression
        #pragma warning restore CS1591
        void
            SetProperty_Scope2Expression([In,
                                          MarshalAs(UnmanagedType.BStr)]
                                                     string argValue);


        // method: GetProperty_RSRule
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule
            GetProperty_RSRule();

        // method: SetProperty_RSRule
        #pragma warning restore CS1591
        void
            SetProperty_RSRule([In,
                                MarshalAs(UnmanagedType.Interface)]
                                       PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);


        // method: GetProperty_TmpPriority
        #pragma warning restore CS1591
        ushort
            GetProperty_TmpPriority();


        // method: SetProperty_TmpPriority
        #pragma warning restore CS1591
        void
            SetProperty_TmpPriority([In]
                                           ushort argValue);


        // method: GetProperty_DRCEnabled
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetProperty_DRCEnabled();
        #pragma warning restore CS1591

        // method: SetProperty_DRCEnabled
        #pragma warning restore CS1591
        void
            SetProperty_DRCEnabled([In,
                                   MarshalAs(UnmanagedType.I1)]
                                              bool argValue);


        // method: GetState_RestoringPushedState
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetState_RestoringPushedState();
        #pragma warning restore CS1591

        // method: GetProperty_Comment
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetProperty_Comment();
        #pragma warning restore CS1591

        // method: GetProperty_DefinedByLogicalDocument
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetProperty_DefinedByLogicalDocument();
        #pragma warning restore CS1591

        // method: GetProperty_IsAdvanced
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetProperty_IsAdvanced();
        #pragma warning restore CS1591

        // method: GetProperty_LayerKind
        #pragma warning restore CS1591
        TRuleLayerKind
            GetProperty_LayerKind();


        // method: GetProperty_Name
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetProperty_Name();
        #pragma warning restore CS1591

        // method: GetProperty_PassedCount
        #pragma warning restore CS1591
        int
            GetProperty_PassedCount();


        // method: SetProperty_Comment
        #pragma warning restore CS1591
        void
            SetProperty_Comment([In,
                                 MarshalAs(UnmanagedType.BStr)]
                                            string argValue);


        // method: SetProperty_DefinedByLogicalDocument
        #pragma warning restore CS1591
        void
            SetProperty_DefinedByLogicalDocument([In,
                                                  MarshalAs(UnmanagedType.I1)]
                                                             bool argValue);


        // method: SetProperty_IsAdvanced
        #pragma warning restore CS1591
        void
            SetProperty_IsAdvanced([In,
                                    MarshalAs(UnmanagedType.I1)]
                                               bool argValue);


        // method: SetProperty_LayerKind
        #pragma warning restore CS1591
        void
            SetProperty_LayerKind([In]
                                         TRuleLayerKind argValue);


        // method: SetProperty_Name
        #pragma warning restore CS1591
        void
            SetProperty_Name([In,
                              MarshalAs(UnmanagedType.BStr)]
                                         string argValue);


        // method: SetProperty_PassedCount
        #pragma warning restore CS1591
        void
            SetProperty_PassedCount([In]
                                           int argValue);


        // method: GetState_Data
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetState_Data();
        #pragma warning restore CS1591

        // method: SetState_Data
        #pragma warning restore CS1591
        void
            SetState_Data([In,
                           MarshalAs(UnmanagedType.BStr)]
                                      string argValue);


        // method: GetProperty_RuleEnabled
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetProperty_RuleEnabled();
        #pragma warning restore CS1591

        // method: SetProperty_RuleEnabled
        #pragma warning restore CS1591
        void
            SetProperty_RuleEnabled([In,
                                     MarshalAs(UnmanagedType.I1)]
                                                bool argValue);


        // method: GetProperty_CustomRuleSetId
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetProperty_CustomRuleSetId();
        #pragma warning restore CS1591

        // method: SetProperty_CustomRuleSetId
        #pragma warning restore CS1591
        void
            SetProperty_CustomRuleSetId([In,
                                         MarshalAs(UnmanagedType.BStr)]
                                                    string argValue);


        // method: GetProperty_CustomRuleSetName_ImportExport
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetProperty_CustomRuleSetName_ImportExport();
        #pragma warning restore CS1591

        // method: SetProperty_CustomRuleSetName_ImportExport
        #pragma warning restore CS1591
        void
            SetProperty_CustomRuleSetName_ImportExport([In,
                                                        MarshalAs(UnmanagedType.BStr)]
                                                                   string argValue);


        // method: Initialize
        #pragma warning restore CS1591
        void
            Initialize([In,
                        MarshalAs(UnmanagedType.Interface)]
                               Rule_Abstract_intf.IRuleImplementation argSourceRule);


        // method: ScopeKindIsValid
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            ScopeKindIsValid(TScopeKind argScopeKind);
        #pragma warning restore CS1591

        // method: ScopeKindFrameIsValid
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            ScopeKindFrameIsValid(TScopeKind argScopeKind);
        #pragma warning restore CS1591

        // method: GetDisplayUnit
        #pragma warning restore CS1591
        TUnit
            GetDisplayUnit();


        // method: Priority
        #pragma warning restore CS1591
        ushort
            Priority();


        // method: BeginChange
        #pragma warning restore CS1591
        void
            BeginChange(ref TRuleSet argSavedOnlineDRCSet);
        #pragma warning restore CS1591

        // method: EndChange
        #pragma warning restore CS1591
        void
            EndChange([In]
                             ref TRuleSet argSavedOnlineDRCSet);


        // method: GetWhatsThisHelpString
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetWhatsThisHelpString();
        #pragma warning restore CS1591

        // method: Scope1Includes
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            Scope1Includes([In,
                            MarshalAs(UnmanagedType.Interface)]
                                   Datalib0_intf.IPrimitiveImplementation argP);
        #pragma warning restore CS1591

        // method: Scope2Includes
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            Scope2Includes([In,
                            MarshalAs(UnmanagedType.Interface)]
                                   Datalib0_intf.IPrimitiveImplementation argP);
        #pragma warning restore CS1591

        // method: SubscopeMatches
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            SubscopeMatches([In,
                             MarshalAs(UnmanagedType.Interface)]
                                    Datalib0_intf.IPrimitiveImplementation argP1,
                            [In,
                             MarshalAs(UnmanagedType.Interface)]
                                    Datalib0_intf.IPrimitiveImplementation argP2);
        #pragma warning restore CS1591

        // method: CheckBinaryScope
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            CheckBinaryScope([In,
                              MarshalAs(UnmanagedType.Interface)]
                                     Datalib0_intf.IPrimitiveImplementation argP1,
                             [In,
                              MarshalAs(UnmanagedType.Interface)]
                                     Datalib0_intf.IPrimitiveImplementation argP2);
        #pragma warning restore CS1591

        // method: CheckUnaryScope
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            CheckUnaryScope([In,
                             MarshalAs(UnmanagedType.Interface)]
                                    Datalib0_intf.IPrimitiveImplementation argP);
        #pragma warning restore CS1591

        // method: GetState_CollisionExpansion
        #pragma warning restore CS1591
        int
            GetState_CollisionExpansion();
        #pragma warning restore CS1591

        // method: GetState_DataSummaryString
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetState_DataSummaryString();
        #pragma warning restore CS1591

        // method: GetState_DescriptorStringEx
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetState_DescriptorStringEx([In,
                                         MarshalAs(UnmanagedType.Interface)]
                                                Datalib0_intf.IPrimitiveImplementation argP1,
                                        [In,
                                         MarshalAs(UnmanagedType.Interface)]
                                                Datalib0_intf.IPrimitiveImplementation argP2);
        #pragma warning restore CS1591

        // method: GetState_ScopeDescriptorString
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetState_ScopeDescriptorString();
        #pragma warning restore CS1591

        // method: GetState_AttributesDescriptorString
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetState_AttributesDescriptorString([In,
                                                 MarshalAs(UnmanagedType.Interface)]
                                                        Datalib0_intf.IPrimitiveImplementation argP1,
                                                [In,
                                                 MarshalAs(UnmanagedType.Interface)]
                                                        Datalib0_intf.IPrimitiveImplementation argP2);
        #pragma warning restore CS1591

        // method: GetState_ViolationDescriptorString
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetState_ViolationDescriptorString([In,
                                                MarshalAs(UnmanagedType.Interface)]
                                                       GenericViolation_intf.IViolationImplementation argV);
        #pragma warning restore CS1591

        // method: GetGridEntryValue
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetGridEntryValue(int argi,
                              [In,
                               MarshalAs(UnmanagedType.Interface)]
                                      RT_PCB.IPCB_Primitive argP1,
                              [In,
                               MarshalAs(UnmanagedType.Interface)]
                                      RT_PCB.IPCB_Primitive argP2);


        // method: Import_FromUser_Execute_IRuleImplementation
        #pragma warning restore CS1591
        TChangeScope
            Import_FromUser_Execute_IRuleImplementation([In,
                                                         MarshalAs(UnmanagedType.Interface)]
                                                                object argGraphicalInterface,
                                                        [MarshalAs(UnmanagedType.I1)]
                                                                   bool argForceDialog);
        #pragma warning restore CS1591

        // method: SameAs
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            SameAs([In,
                    MarshalAs(UnmanagedType.Interface)]
                           Datalib0_intf.IPrimitiveImplementation argP);
        #pragma warning restore CS1591

        // method: ActualCheck
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation
            ActualCheck([In,
                         MarshalAs(UnmanagedType.Interface)]
                                Datalib0_intf.IPrimitiveImplementation argP1,
                        [In,
                         MarshalAs(UnmanagedType.Interface)]
                                Datalib0_intf.IPrimitiveImplementation argP2);
        #pragma warning restore CS1591

        // method: ResetCache
        #pragma warning restore CS1591
        void
            ResetCache();
        #pragma warning restore CS1591

        // method: GetSearchKeywords
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetSearchKeywords();
        #pragma warning restore CS1591

        // method: GetProperty_NetScope
        #pragma warning restore CS1591
        TNetScope
            GetProperty_NetScope();


        // method: SetProperty_NetScope
        #pragma warning restore CS1591
        void
            SetProperty_NetScope(TNetScope argValue);
        #pragma warning restore CS1591

        // method: GetProperty_RuleKind
        #pragma warning restore CS1591
        TRuleKind
            GetProperty_RuleKind();


        // method: SetProperty_RuleKind
        #pragma warning restore CS1591
        void
            SetProperty_RuleKind(TRuleKind argValue);
        #pragma warning restore CS1591

        // method: FillHighlightParameters
        #pragma warning restore CS1591
        void
            FillHighlightParameters([In,
                                     MarshalAs(UnmanagedType.Interface)]
                                            RT_ParameterList.IParameterList argParameters,
                                    [In,
                                     MarshalAs(UnmanagedType.Interface)]
                                            Datalib0_intf.IPrimitiveImplementation argP1,
                                    [In,
                                     MarshalAs(UnmanagedType.Interface)]
                                            Datalib0_intf.IPrimitiveImplementation argP2);
        #pragma warning restore CS1591

        // method: PrimitiveIsAllowedByRule
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            PrimitiveIsAllowedByRule([In,
                                      MarshalAs(UnmanagedType.Interface)]
                                             Datalib0_intf.IPrimitiveImplementation argPrimitive);
        #pragma warning restore CS1591

        // method: ResetScope1Evaluator
        #pragma warning restore CS1591
        void
            ResetScope1Evaluator();
        #pragma warning restore CS1591

        // method: ResetScope2Evaluator
        #pragma warning restore CS1591
        void
            ResetScope2Evaluator();
        #pragma warning restore CS1591

        // method: UpdateScope1Evaluator
        #pragma warning restore CS1591
        void
            UpdateScope1Evaluator(int argPostIndex);
        #pragma warning restore CS1591

        // method: UpdateScope2Evaluator
        #pragma warning restore CS1591
        void
            UpdateScope2Evaluator(int argPostIndex);
        #pragma warning restore CS1591

        // method: GetGridEntry0Value
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetGridEntry0Value();
        #pragma warning restore CS1591

        // method: GetGridEntry1Value
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetGridEntry1Value([In,
                                MarshalAs(UnmanagedType.Interface)]
                                       Datalib0_intf.IPrimitiveImplementation argP1,
                               [In,
                                MarshalAs(UnmanagedType.Interface)]
                                       Datalib0_intf.IPrimitiveImplementation argP2);
        #pragma warning restore CS1591

        // method: GetGridEntry2Value
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetGridEntry2Value([In,
                                MarshalAs(UnmanagedType.Interface)]
                                       Datalib0_intf.IPrimitiveImplementation argP1,
                               [In,
                                MarshalAs(UnmanagedType.Interface)]
                                       Datalib0_intf.IPrimitiveImplementation argP2);
        #pragma warning restore CS1591

        // method: GetGridEntry3Value
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetGridEntry3Value([In,
                                MarshalAs(UnmanagedType.Interface)]
                                       Datalib0_intf.IPrimitiveImplementation argP1,
                               [In,
                                MarshalAs(UnmanagedType.Interface)]
                                       Datalib0_intf.IPrimitiveImplementation argP2);
        #pragma warning restore CS1591

        // method: GetGridEntry4Value
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetGridEntry4Value([In,
                                MarshalAs(UnmanagedType.Interface)]
                                       Datalib0_intf.IPrimitiveImplementation argP1,
                               [In,
                                MarshalAs(UnmanagedType.Interface)]
                                       Datalib0_intf.IPrimitiveImplementation argP2);
        #pragma warning restore CS1591

        // method: GetGridEntry5Value
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetGridEntry5Value();
        #pragma warning restore CS1591

        // method: GetGridEntry6Value
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetGridEntry6Value();
        #pragma warning restore CS1591

        // method: GetGridEntry7Value
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetGridEntry7Value();
        #pragma warning restore CS1591

        // method: GetState_Amplitude
        #pragma warning restore CS1591
        int
            GetState_Amplitude();


        // method: GetState_CheckNetsInDiffPair
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetState_CheckNetsInDiffPair();
        #pragma warning restore CS1591

        // method: GetState_DelayTolerance
        #pragma warning restore CS1591
        double
            GetState_DelayTolerance();


        // method: GetState_Gap
        #pragma warning restore CS1591
        int
            GetState_Gap();


        // method: GetState_PhaseDelayTolerance
        #pragma warning restore CS1591
        double
            GetState_PhaseDelayTolerance();


        // method: GetState_PhaseDistance
        #pragma warning restore CS1591
        int
            GetState_PhaseDistance();


        // method: GetState_PhaseMatching
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetState_PhaseMatching();
        #pragma warning restore CS1591

        // method: GetState_PhaseTolerance
        #pragma warning restore CS1591
        int
            GetState_PhaseTolerance();


        // method: GetState_Style
        #pragma warning restore CS1591
        TLengthenerStyle
            GetState_Style();


        // method: GetState_TargetSourceClassName
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetState_TargetSourceClassName();
        #pragma warning restore CS1591

        // method: GetState_TargetSourceName
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetState_TargetSourceName();
        #pragma warning restore CS1591

        // method: GetState_Tolerance
        #pragma warning restore CS1591
        int
            GetState_Tolerance();


        // method: GetState_UseDelayUnits
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            GetState_UseDelayUnits();
        #pragma warning restore CS1591

        // method: SetState_Amplitude
        #pragma warning restore CS1591
        void
            SetState_Amplitude([In]
                                      int argValue);


        // method: SetState_CheckNetsInDiffPair
        #pragma warning restore CS1591
        void
            SetState_CheckNetsInDiffPair([In,
                                          MarshalAs(UnmanagedType.I1)]
                                                     bool argValue);


        // method: SetState_DelayTolerance
        #pragma warning restore CS1591
        void
            SetState_DelayTolerance([In]
                                            double argValue);


        // method: SetState_Gap
        #pragma warning restore CS1591
        void
            SetState_Gap([In]
                                int argValue);


        // method: SetState_PhaseDelayTolerance
        #pragma warning restore CS1591
        void
            SetState_PhaseDelayTolerance([In]
                                                 double argValue);


        // method: SetState_PhaseDistance
        #pragma warning restore CS1591
        void
            SetState_PhaseDistance([In]
                                          int argValue);


        // method: SetState_PhaseMatching
        #pragma warning restore CS1591
        void
            SetState_PhaseMatching([In,
                                    MarshalAs(UnmanagedType.I1)]
                                               bool argValue);


        // method: SetState_PhaseTolerance
        #pragma warning restore CS1591
        void
            SetState_PhaseTolerance([In]
                                           int argValue);


        // method: SetState_Style
        #pragma warning restore CS1591
        void
            SetState_Style([In]
                                  TLengthenerStyle argValue);


        // method: SetState_TargetSourceClassName
        #pragma warning restore CS1591
        void
            SetState_TargetSourceClassName([In,
                                            MarshalAs(UnmanagedType.BStr)]
                                                       string argValue);


        // method: SetState_TargetSourceName
        #pragma warning restore CS1591
        void
            SetState_TargetSourceName([In,
                                       MarshalAs(UnmanagedType.BStr)]
                                                  string argValue);


        // method: SetState_Tolerance
        #pragma warning restore CS1591
        void
            SetState_Tolerance([In]
                                      int argValue);


        // method: SetState_UseDelayUnits
        #pragma warning restore CS1591
        void
            SetState_UseDelayUnits([In,
                                    MarshalAs(UnmanagedType.I1)]
                                               bool argValue);


        // method: MatchLengthForFromTo
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation
            MatchLengthForFromTo([In,
                                  MarshalAs(UnmanagedType.Interface)]
                                         Datalib0_intf.IPrimitiveImplementation argP1,
                                 [In,
                                  MarshalAs(UnmanagedType.Interface)]
                                         Datalib0_intf.IPrimitiveImplementation argP2);
        #pragma warning restore CS1591

        // method: MatchLengthForNet
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation
            MatchLengthForNet([In,
                               MarshalAs(UnmanagedType.Interface)]
                                      Datalib0_intf.IPrimitiveImplementation argP1,
                              [In,
                               MarshalAs(UnmanagedType.Interface)]
                                      Datalib0_intf.IPrimitiveImplementation argP2);
        #pragma warning restore CS1591

        // method: AceptablePrimitives
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.I1)]
        bool
            AceptablePrimitives([In,
                                 MarshalAs(UnmanagedType.Interface)]
                                        Datalib0_intf.IPrimitiveImplementation argP1,
                                [In,
                                 MarshalAs(UnmanagedType.Interface)]
                                        Datalib0_intf.IPrimitiveImplementation argP2);
        #pragma warning restore CS1591

        // method: GetPinPairWithMaximumLengthInScope
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation
            GetPinPairWithMaximumLengthInScope();

        // method: TargetSource
        #pragma warning restore CS1591
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation
            TargetSource();
        #pragma warning restore CS1591
        #endregion


    }
}
