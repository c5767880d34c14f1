/*
 * Declares the native arc-pour calls as cdecl P/Invoke entry points, with every shape, iterator
 * and pour passed as an opaque IntPtr handle. A shape is created and filled with nodes, lines and
 * arcs, then read back through an iterator that is advanced, reset and finally released. A pour
 * gathers shapes, each with an expansion, plus bound shapes before it is evaluated. The clip,
 * group clip and expand calls work on shape handles directly and hand their results to a callback
 * together with the caller's scope pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace Melnotro.Pcb.DataModel.Tools.PolyShapeClipper
{
    /// <summary>
    /// The entry points of the host's native arc-pour library (shapes of nodes, lines and arcs,
    /// their iterators, pours, clips and expansions) that ArcPourAPI wraps.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// The platform loader resolves this name on the first call to any entry point, so a
        /// missing library surfaces as DllNotFoundException at that call, not when the class loads.
        /// </summary>
        private const string cArcPourLibrary = "ArcPour.dll";

        [DllImport(cArcPourLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr AP_ShapeCreate();

        [DllImport(cArcPourLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AP_ShapeRemove(IntPtr aShapeHandle);

        /// <summary>
        /// Nodes are passed by reference, so the native side receives a pointer to a TAPNode.
        /// </summary>
        [DllImport(cArcPourLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AP_ShapeAddNode(IntPtr aShapeHandle, ref TAPNode aNode);

        [DllImport(cArcPourLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AP_ShapeAddLine(IntPtr aShapeHandle, ref TAPNode aTailNode, ref TAPNode aHeadNode);

        [DllImport(cArcPourLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AP_ShapeAddCArc(IntPtr aShapeHandle, ref TAPNode aTailNode, ref TAPNode aHeadNode, ref TAPNode aCenterNode, double aRadius, double aAngle1, double aAngle2);

        [DllImport(cArcPourLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr AP_CreateShapeIterator(IntPtr aShapeHandle);

        /// <summary>
        /// The I1 attribute marshals the return as a one-byte bool; without it, bool is marshaled
        /// as a four-byte Win32 BOOL, which would misread the native result.
        /// </summary>
        [DllImport(cArcPourLibrary, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AP_ShapeIteratorNext(IntPtr aShapeIteratorHandle);

        [DllImport(cArcPourLibrary, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AP_ShapeIteratorReset(IntPtr aShapeIteratorHandle);

        /// <summary>
        /// Fills the tail, head, arc flag, arc center, radius and both angles through the ref
        /// arguments, and aIsArc is also marshaled as a single byte.
        /// </summary>
        [DllImport(cArcPourLibrary, CallingConvention = CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool AP_ShapeIteratorGetCurrent(IntPtr aShapeIteratorHandle, ref TAPNode aTail, ref TAPNode aHead, [MarshalAs(UnmanagedType.I1)] ref bool aIsArc, ref TAPNode aArcCenter, ref double aArcRadius, ref double aArcAngle1, ref double aArcAngle2);

        /// <summary>
        /// Frees a handle from AP_CreateShapeIterator; nothing in these declarations does so
        /// automatically, so each created iterator needs this call.
        /// </summary>
        [DllImport(cArcPourLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern void AP_ReleaseShapeIterator(IntPtr aShapeIteratorHandle);

        [DllImport(cArcPourLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr AP_PourCreate();

        [DllImport(cArcPourLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AP_PourRemove(IntPtr aPourHandle);

        [DllImport(cArcPourLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AP_PourAddShape(IntPtr aPourHandle, IntPtr aShapeHandle, double aExpansion);

        [DllImport(cArcPourLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AP_PourAddBound(IntPtr aPourHandle, IntPtr aBoundShapeHandle);

        /// <summary>
        /// The marshaler keeps the callback delegate reachable only for the duration of this call,
        /// and aScopeParam is an opaque pointer handed in beside it.
        /// </summary>
        [DllImport(cArcPourLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AP_PourEval(IntPtr aPourHandle, double aNeckWidth, double aArcTolerance, IntPtr aScopeParam, TAPPourEvalCallBack aCallBack);

        [DllImport(cArcPourLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AP_Clip(int aClipOperation, IntPtr aShapeHandle1, IntPtr aShapeHandle2, IntPtr aScopeParam, TAPClipCallBack aCallBack);

        /// <summary>
        /// aShapeHandles points to an unmanaged array of aShapeCount shape handles, whereas AP_Clip
        /// takes exactly two handles.
        /// </summary>
        [DllImport(cArcPourLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AP_GroupClip(int aClipOperation, IntPtr aShapeHandles, int aShapeCount, IntPtr aScopeParam, TAPClipCallBack aCallBack);

        [DllImport(cArcPourLibrary, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AP_Expand(IntPtr aShapeHandle, double aExpansion, IntPtr aScopeParam, TAPClipCallBack aCallBack);
    }
}
