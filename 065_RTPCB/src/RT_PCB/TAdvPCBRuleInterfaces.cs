using System.Runtime.InteropServices;
using Basic;
using System;

namespace RT_PCB
{
    /// <summary>
    /// Rule that specifies which layer may be used for routing a net.
    /// </summary>
    [ComVisible(true), Guid("3A0D80F0-0EB7-48D3-94A3-D4FD7DF6653C"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PermittedLayersRule : IPCB_Rule
    {

        /// <summary>
        /// The language bridge cannot physically adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_Board();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        TObjectId GetState_ObjectID();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        TV6_Layer GetState_Layer();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selected();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Selected([MarshalAs(UnmanagedType.I1)] bool argb);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsPreRoute();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_IsPreRoute([MarshalAs(UnmanagedType.I1)] bool argb);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InSelectionMemory(int argIndex);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_InSelectionMemory(int argIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PadCacheRobotFlag();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_PadCacheRobotFlag([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_Direct();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Enabled_Direct([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vNet();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Enabled_vNet([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vPolygon();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Enabled_vPolygon([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vComponent();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Enabled_vComponent([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vCoordinate();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vDimension();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Enabled_vDimension([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Used();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Used([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DRCError();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_DRCError([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MiscFlag1();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_MiscFlag1([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MiscFlag2();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_MiscFlag2([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MiscFlag3();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_MiscFlag3([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableDraw();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Moveable();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Moveable([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UserRouted();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_UserRouted([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_TearDrop();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_TearDrop([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_IsTenting([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting_Top();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_IsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting_Bottom();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_IsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTestPoint_Top();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_IsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTestPoint_Bottom();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_IsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAssyTestPoint_Top();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_IsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAssyTestPoint_Bottom();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_IsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsKeepout();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_IsKeepout([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AllowGlobalEdit();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_AllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PolygonOutline();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_PolygonOutline([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InBoard();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_InBoard([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InPolygon();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_InPolygon([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InComponent();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_InComponent([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InNet();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_InNet([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InCoordinate();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_InCoordinate([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDimension();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_InDimension([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DrawAsPreview();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_DrawAsPreview([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsElectricalPrim();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Layer(TV6_Layer argLayer);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        string GetState_ObjectIDString();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        string GetState_Identifier();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        string GetState_DescriptorString();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        string GetState_DetailString();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        string GetState_UniqueId();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        string GetState_Handle();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_UniqueID([In] string argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        ushort GetState_Index();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Index(ushort argIndex);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        int GetState_UnionIndex();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_UnionIndex(int argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        TPlaneConnectStyle GetState_PowerPlaneConnectStyle();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        int GetState_ReliefConductorWidth();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        int GetState_ReliefEntries();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        int GetState_ReliefAirGap();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        int GetState_PasteMaskExpansion();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        int GetState_SolderMaskExpansion();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        int GetState_PowerPlaneClearance();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        int GetState_PowerPlaneReliefExpansion();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Net GetState_Net();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Component GetState_Component();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Polygon GetState_Polygon();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Coordinate GetState_Coordinate();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Dimension GetState_Dimension();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        TViewableObjectID GetState_ViewableObjectID();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Net([MarshalAs(UnmanagedType.Interface)] IPCB_Net argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Component([MarshalAs(UnmanagedType.Interface)] IPCB_Component argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Polygon([MarshalAs(UnmanagedType.Interface)] IPCB_Polygon argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Coordinate([MarshalAs(UnmanagedType.Interface)] IPCB_Coordinate argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Dimension([MarshalAs(UnmanagedType.Interface)] IPCB_Dimension argValue);
        /// <summary>
        /// Interfaces declared with InterfaceIsIUnknown are called by vtable slot, so each member's
        /// position in this list is its binding. Moving or removing this member, or adding one
        /// above it, shifts every later slot. The returned IntPtr is a raw native address that the
        /// garbage collector neither tracks nor keeps alive.
        /// </summary>
        IntPtr I_ObjectAddress();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        TCoordRect BoundingRectangle();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        TCoordRect BoundingRectangleForSelection();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        TCoordRect BoundingRectangleForPainting();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(TAdvPCBFileFormatVersion argVer);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void MoveByXY(int argX, int argY);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void MoveToXY(int argX, int argY);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void RotateBy(double argngle);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void FlipXY(int argxis, TMirrorOperation argMirrOp);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void Mirror(int argxis, TMirrorOperation argMirrOp);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SwapLayerPairs();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void GraphicallyInvalidate();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void BeginModify();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void EndModify();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void CancelModify();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParams);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        int RequiredParamterSpace();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_V7Layer(TV7_Layer argL);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        TV7_Layer GetState_V7Layer();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        TCoordRect BoundingRectangleChildren();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive Replicate();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argz, int argHeight, float argsx, float argsy, float argSZ);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        string GetState_Scope1Expression();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        string GetState_Scope2Expression();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        TRuleKind GetState_RuleKind();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        TNetScope GetState_NetScope();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        TRuleLayerKind GetState_LayerKind();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        string GetState_Comment();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        string GetState_Name();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DRCEnabled();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DefinedByLogicalDocument();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAdvanced();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Scope1Expression([In] string argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Scope2Expression([In] string argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_RuleKind(TRuleKind argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_NetScope(TNetScope argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_LayerKind(TRuleLayerKind argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Comment(string argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Name(string argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_DRCEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_DefinedByLogicalDocument([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_IsAdvanced([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        ushort Priority();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindIsValid(TScopeKind argScopeKind);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope1Includes([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope2Includes([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool NetScopeMatches([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckBinaryScope([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckUnaryScope([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        int GetState_CollisionExpansion();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        string GetState_DataSummaryString();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        string GetState_ShortDescriptorString();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        string GetState_ScopeDescriptorString();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        string GetState_ViolationDescriptorString([MarshalAs(UnmanagedType.Interface)] IPCB_Violation argV);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Violation ActualCheck([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ActualCheck([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2, [MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argViolations);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsUnary();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void Export_ToParameters_IPCB_Rule([MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder argParams);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        string GetWhatsThisHelpString();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValid();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        TV6_LayerSet GetState_PermittedLayers();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_PermittedLayers([In] ref TV6_LayerSet argValue);
    }
    /// <summary>
    /// An area in which a phase matching violation is seen, made up of a collection of segments on one layer.
    /// </summary>
    [ComVisible(true), Guid("55C1FEC1-586B-496F-B6A2-DF26DDDFAC05"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PhaseMatchingViolatedArea
    {
        /// <summary>
        /// The language bridge cannot physically adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        IntPtr I_ObjectAddress();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        TV7_Layer GetState_Layer();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Layer(TV7_Layer argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        double GetState_Length();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_Length([In] double argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        int GetState_LongerSide();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void SetState_LongerSide([In] int argValue);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void Add([In] TPolySegment argSegment);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void Remove(int argIndex);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void Clear();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        int Count();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        TPolySegment GetItem(int argIndex);
    }
    /// <summary>
    /// Object for collecting information about a phase matching violation
    /// </summary>
    [ComVisible(true), Guid("690F7AF8-9195-4DB0-94A6-0D83852F8843"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PhaseViolationCollector
    {
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool UseDelayUnits();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        double GetTolerance();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        double GetMaxLength();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_DifferentialPair GetDiffPair();
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void AddViolation(double argLength, int argLongerSide, TV7_Layer argLayer);
        /// <summary>
        /// The language bridge cannot adapt the native interfaces' functions to script functions. These functions are not to be used in any script and are listed for informational purposes only.
        /// </summary>
        void AddSegmentToLastViolation(TPolySegment argSegment);
    }
}
