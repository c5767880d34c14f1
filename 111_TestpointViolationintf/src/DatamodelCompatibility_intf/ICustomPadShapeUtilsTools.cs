/*
 * Exposes, through an IUnknown-based COM interface, three operations: building a polygonal shape
 * from a pad on a layer, running undo/redo against a board, and updating a stack object's layer
 * structure. Native callers bind to these methods by vtable slot, so the member order is part of
 * the binary contract.
 */
using System;
using System.Runtime.InteropServices;

namespace DatamodelCompatibility_intf
{
    [Guid("A5404295-B8EB-43B3-A918-9E0E23BDC417")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICustomPadShapeUtilsTools
    {
        /// <summary>
        /// Each of the three bool flags crosses the boundary as a single byte (I1), not as the
        /// four-byte BOOL that is the default.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation GetShapeFromPad([In, MarshalAs(UnmanagedType.Interface)] Padobj_intf.IPadImplementation argPad, [In] RT_PCB.TV7_LayerWrapper argLayer, [In, MarshalAs(UnmanagedType.I1)] bool argBuildFromParameters, [In, MarshalAs(UnmanagedType.I1)] bool argUseTransformation, [In, MarshalAs(UnmanagedType.I1)] bool argUseStackShape, [In] int argExpansion);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PerformUndoRedo([In, MarshalAs(UnmanagedType.Interface)] Boardobj_intf.IBoardImplementation argBoard);

        void UpdateLayerStructure([In, MarshalAs(UnmanagedType.Interface)] StackObj_intf.IStackObjectImplementation argStackObject, [In, MarshalAs(UnmanagedType.I1)] bool argForce);
    }
}
