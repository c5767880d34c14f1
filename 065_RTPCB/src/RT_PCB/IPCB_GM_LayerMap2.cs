/*
 * Maps a board's geometry layers to positions and z-indices over COM. Count and GetLayer walk the
 * layers by position, and IndexOfLayer goes the other way. GetLayer_ZIndex takes an integer
 * position plus a z-index kind. ZIndex_ToLayer turns a z-index back into a layer with its kind,
 * and ZIndex_ToCoord turns it into an integer coordinate. The solder and paste queries return
 * IPCB_GM_LayerList, while the index queries return IPCB_GM_LayerIndices.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_PCB
{
    //--

    //  "IPCB_GM_LayerMap2 Interface"

    [ ComVisible(true),
      Guid("52C9A725-2D11-4311-AC17-4EC7CC2784C1"),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ] public interface IPCB_GM_LayerMap2
    {
        int Count(  );
        TGeometryLayer GetLayer(int argIndex);
        int IndexOfLayer([In] TGeometryLayer argLayer);
        int GetLayer_ZIndex(int argLayerIndex, TLayerZIndexType argType);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GM_LayerList GetTopSolders([In] TGeometryLayer argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GM_LayerList GetBottomSolders([In] TGeometryLayer argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GM_LayerList GetTopPaste([In] TGeometryLayer argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GM_LayerList GetBottomPaste([In] TGeometryLayer argLayer);
        // returns pre-filtered subset.
        //   this is just a convenience,.
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GM_LayerIndices PhysicalLayerIndices();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GM_LayerIndices ElectricalLayersIndices();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ZIndex_ToLayer(int argZIndex,
                            out TGeometryLayer argLayer,
                            out TLayerZIndexType argZIndType);
        int ZIndex_ToCoord(int argZIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board Get_IBoard();
    }
}
