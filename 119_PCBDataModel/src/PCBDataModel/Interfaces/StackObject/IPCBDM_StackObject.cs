using RT_PCB;
using Basic;
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.LayerObj;
using PCBDataModel.Interfaces.SafeLayerToBoolean;
using PCBDataModel.Interfaces.SafeLayerToObject;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.GenericObject;
using PCBDataModel.Interfaces.SafeGenericList;
using PCBDataModel.Interfaces.SplitPlane;

namespace PCBDataModel.Interfaces.StackObject
{
    /// <summary>
    ///  Stack object. On some layers, could be both PCB Primitive as well as just Stack Object
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("7E12307F-1E61-492E-A1D4-E0B6D86E91FB")]
    public interface IPCBDM_StackObject : IPCBDM_Object
    {
        /// <summary>
        ///  unique id of the object
        /// </summary>
        nint UID();

        /// <summary>
        ///  [obsolete function] returns stack cache
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_StackCache GetProperty_Cache();

        /// <summary>
        ///  [obsolete function] returns layer stack
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_LayerStack GetProperty_LayerStack();

        /// <summary>
        ///  [obsolete function] sets layer stack
        /// </summary>
        void SetProperty_LayerStack([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_LayerStack argValue);

        /// <summary>
        ///  [obsolete function] returns whether this stack object is source of backdrill process.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_BackDrillSource();

        /// <summary>
        ///  [obsolete function] returns hole positive tolerance (mils)
        /// </summary>
        int GetProperty_HolePositiveTolerance();

        /// <summary>
        ///  [obsolete function] sets hole positive tolerance (mils)
        /// </summary>
        void SetProperty_HolePositiveTolerance([In] int argValue);

        /// <summary>
        ///  [obsolete function] returns hole negative tolerance (mils)
        /// </summary>
        int GetProperty_HoleNegativeTolerance();

        /// <summary>
        ///  [obsolete function] sets hole negative tolerance (mils)
        /// </summary>
        void SetProperty_HoleNegativeTolerance([In] int argValue);

        /// <summary>
        ///  [obsolete function] returns whether solder mask covers via from both layers
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsTenting();

        /// <summary>
        ///  [obsolete function] sets whether solder mask covers via from both layers
        /// </summary>
        void SetProperty_IsTenting([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        ///  [obsolete function] returns whether solder mask covers via from top 
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsTenting_Top();

        /// <summary>
        ///  [obsolete function] sets whether solder mask covers via from top 
        /// </summary>
        void SetProperty_IsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        ///  [obsolete function] returns whether solder mask covers via from bottom
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsTenting_Bottom();

        /// <summary>
        ///  [obsolete function] sets whether solder mask covers via from bottom
        /// </summary>
        void SetProperty_IsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        ///  [obsolete function] returns all Poly objects split into individual net fragments2 Not supported for via/pad
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_SafeLayerToObject GetProperty_SplitPlanes(); // read only
        /// <summary>
        /// Keyed by layer; read only, like GetProperty_SplitPlanes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_SafeLayerToBoolean GetProperty_RemovedPads(); // read only
        /// <summary>
        /// Straddling is stored per layer, so each layer is set separately.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsHoleStraddling([In] TV7_Layer argLayer);
        void SetProperty_IsHoleStraddling([In] TV7_Layer argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        ///  [obsolete function] returns a Flood fill/split plane used to handle via/pad connections at an arbitrary layer, due to via/pad being plated end to end
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_SplitPlane GetProperty_vSplitPlanes([In] TV7_Layer argLayer);
        /// <summary>
        /// The split plane is stored per layer, matching GetProperty_vSplitPlanes.
        /// </summary>
        void SetProperty_vSplitPlanes([In] TV7_Layer argLayer, [In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_SplitPlane argValue);

        /// <summary>
        /// The relief data type and the relief data are kept per layer; each pair is read and
        /// written for the same layer.
        /// </summary>
        TPadViaThermalReliefDataType GetProperty_ThermalReliefDataType([In] TV7_Layer argDataForLayer);
        void SetProperty_ThermalReliefDataType([In] TV7_Layer argDataForLayer, [In] TPadViaThermalReliefDataType argValue);
        /// <summary>
        /// The relief data crosses COM as a value of the relief data type.
        /// </summary>
        TPadViaThermalReliefData GetProperty_ThermalReliefData([In] TV7_Layer argDataForLayer);
        void SetProperty_ThermalReliefData([In] TV7_Layer argDataForLayer, [In] TPadViaThermalReliefData argReliefData);

        /// <summary>
        ///  [obsolete function] returns number of thermal reliefs changed manually using the Edit ever layer dialog
        /// </summary>
        int GetProperty_ManualThermalReliefsCount(); //read only

        /// <summary>
        ///  [obsolete function] returns acces to internal data of thermal reliefs changed manually using the Edit ever layer dialog
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IStackObjectThermalReliefIterator GetProperty_ThermalReliefsIterator(); //read only

        /// <summary>
        /// Result marshalled as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsBackDrillLayer([In] TV7_Layer argLayer);
        /// <summary>
        /// Clears the relief for one layer only; SetAllThermalReliefsToRule resets every layer.
        /// </summary>
        void RemoveThermalRelief([In] TV7_Layer argDataForLayer);
        void SetAllThermalReliefsToRule();
        /// <summary>
        /// Rebuilds connections to the per-layer split planes.
        /// </summary>
        void RecalculateSplitPlaneConnections();
        void RebuildModel();
        /// <summary>
        /// The GetProperty stub getters return only the length; the GetState forms also give the
        /// layer through the ref argument.
        /// </summary>
        int GetProperty_BottomUnusedStub();
        int GetProperty_TopUnusedStub();
        /// <summary>
        /// The backdrill is passed as a stack object, while HasBackDrillVia takes a primitive.
        /// </summary>
        void AddBackDrill([MarshalAs(UnmanagedType.Interface)] IPCBDM_StackObject argBackDrill);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasBackDrillVia([MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argBackDrill);
        /// <summary>
        /// The argLayer value passed in is replaced with the layer of the stub.
        /// </summary>
        int GetState_TopUnusedStub(ref TV7_Layer argLayer);
        int GetState_BottomUnusedStub(ref TV7_Layer argLayer);
        int GetProperty_HoleOversize();

        /// <summary>
        ///  [obsolete function] returns list of backdrills
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_SafeGenericListAdapter GetProperty_Backdrills();

        /// <summary>
        ///  [obsolete function] returns top layer
        /// </summary>
        TV7_Layer GetProperty_TopLayer();

        /// <summary>
        ///  [obsolete function] returns bottom layer
        /// </summary>
        TV7_Layer GetProperty_BottomLayer();
        /// <summary>
        /// Result marshalled as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Plated();

        /// <summary>
        ///  [obsolete function] marks this object as to be redrawn on screen
        /// </summary>
        void InvalidatePcbPrim();

        /// <summary>
        ///  [obsolete function] returns template link when this via was placed as template instance
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaTemplateLink GetProperty_TemplateLink();

        /// <summary>
        ///  [obsolete function] sets template link when this via was placed as template instance
        /// </summary>
        void SetProperty_TemplateLink([MarshalAs(UnmanagedType.Interface)] IPCB_PadViaTemplateLink argTemplateLink);
    }
}
