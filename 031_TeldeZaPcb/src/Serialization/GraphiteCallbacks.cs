/*
 * Graphite view callbacks and a serializable view record. The colour callback leaves geometry at
 * its default colours, and the node-id callback only records the id given to a board-shape
 * primitive.
 */
using RT_ClientServerInterface;
using RT_PCB;

using System.Collections.Generic;
using System.Runtime.InteropServices;
using GraphicalInterface;

namespace TeldeZa.Pcb.Serialization
{
    /// <summary>
    /// Implements IPCBView_Graphite_Callbacks interface to assign colors to layers and Node Item Ids to primitives.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "codeQuality",
        "IDE0079:Remove unnecessary suppression",
        Justification = "Indirectly used by clr interface"
    )]
    internal class GraphiteCallbacks : IPCBView_Graphite_Callbacks
    //========================================================================================================
    {
        public uint BoardShapeNodeItemId { get; private set; }

        private IClient client;

        public GraphiteCallbacks(IClient client)
        {
            this.client = client;
        }

        /// <summary>
        /// Every output is zeroed and argUseThisColor is false, so the view keeps its own colour
        /// for each primitive.
        /// </summary>
        public void OnAssignGeometryColor2D([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argGeometryPrimitive, out byte argR, out byte argG, out byte argB, out byte argOpacity, [MarshalAs(UnmanagedType.I1)] out bool argUseThisColor)
        {
            argR = 0;
            argG = 0;
            argB = 0;
            argOpacity = 0;
            argUseThisColor = false;
        }

        /// <summary>
        /// The incoming id is read but never changed. With several board-shape primitives the last
        /// one seen wins, and with none the property stays at the uint default of zero.
        /// </summary>
        public void OnAssignNodeItemId([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argNodeItemPrimitive, ref uint argNodeItemId)
        {
            if (argNodeItemPrimitive.GetState_Layer() == TV6_Layer.LAYER_BOARD_SHAPE)
            {
                this.BoardShapeNodeItemId = argNodeItemId;
            }
        }
    }


    /// <summary>
    /// Serializable structure to save information about Graphite View.
    /// </summary>
    internal class GraphiteInfo
    //========================================================================================================
    {
        public IEnumerable<LayerInfo> Layers { get; set; }
    }
}
