/*
 * Reads and sets a via's position, layer span, hole and pad sizes per layer, plane connections,
 * drill pair type and hole tolerances on the host's via object. Calls bind by vtable position:
 * after IUnknown's three slots, GetState_Mode is slot 3, GetState_XLocation is slot 4, and each
 * later member follows in declaration order. Layers come in two types, RT_PCB.TV6_Layer for plane
 * connections and Basic.TV7_Layer for spans and sizes. A value of one type cannot be passed where
 * the other is expected.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Basic;
using PCBInterfaces;

namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_Via2 (IPCB_Via2.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Via : IPCB_Primitive
    {
        RT_PCB.TPadMode GetState_Mode();

        int GetState_XLocation();

        int GetState_YLocation();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_IsConnectedToPlane(RT_PCB.TV6_Layer argLayer);

        /// <summary>
        /// The span can be read both as low and high TV7_Layer values and, below, as start and stop
        /// IPCB_LayerObject references.
        /// </summary>
        Basic.TV7_Layer GetState_LowLayer();

        Basic.TV7_Layer GetState_HighLayer();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerObject GetState_StartLayer();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerObject GetState_StopLayer();

        int GetState_HoleSize();

        int GetState_Size();

        /// <summary>
        /// Size and StackSize per layer are separate slots, each with its own setter further down.
        /// </summary>
        int GetState_SizeOnLayer(Basic.TV7_Layer argLayer);

        int GetState_StackSizeOnLayer(Basic.TV7_Layer argLayer);

        RT_PCB.TShape GetState_ShapeOnLayer(Basic.TV7_Layer argLayer);

        RT_PCB.TV7_PadCache GetState_Cache();

        RT_PCB.TDrillLayerPairType GetState_DrillLayerPairType();

        int GetProperty_MaxSizeSignalLayers();

        void SetState_Mode(RT_PCB.TPadMode argMode);

        void SetState_XLocation(int argX);

        void SetState_YLocation(int argY);

        void SetState_LowLayer(Basic.TV7_Layer argL);

        void SetState_HighLayer(Basic.TV7_Layer argL);

        /// <summary>
        /// Takes the layer and the one-byte flag together, so the plane connection is set per
        /// TV6_Layer rather than for the whole via.
        /// </summary>
        void SetState_IsConnectedToPlane(RT_PCB.TV6_Layer argLayer, [MarshalAs(UnmanagedType.I1)] Boolean argValue);

        void SetState_HoleSize(int argValue);

        void SetState_Size(int argSize);

        void SetState_SizeOnLayer(Basic.TV7_Layer argLayer, int argSize);

        void SetState_StackSizeOnLayer(Basic.TV7_Layer argLayer, int argSize);

        void SetState_Cache(RT_PCB.TV7_PadCache argValue);

        void SetState_DrillLayerPairType(RT_PCB.TDrillLayerPairType argValue);

        void SetProperty_MaxSizeSignalLayers([In] int argValue);

        RT_PCB.TPlaneConnectionStyle PlaneConnectionStyleForLayer(RT_PCB.TV6_Layer argLayer);

        void RotateAroundXY(int argX, int argY, double argngle);

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IntersectLayer(Basic.TV7_Layer argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerIterator DefinitionLayerIterator();

        void ClearStackSizes();

        int GetState_Height();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_SolderMaskExpansionFromHoleEdge();

        void SetState_SolderMaskExpansionFromHoleEdge([MarshalAs(UnmanagedType.I1)] Boolean argValue);

        int GetState_HolePositiveTolerance();

        void SetState_HolePositiveTolerance(int argValue);

        int GetState_HoleNegativeTolerance();

        void SetState_HoleNegativeTolerance(int argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_PadViaTemplateLink GetState_TemplateLink();

        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetState_IsBackdrill();
    }
}
