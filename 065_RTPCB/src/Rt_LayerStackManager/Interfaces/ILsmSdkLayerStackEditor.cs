/*
 * Declares COM operations on layer stacks: delete, insert a default or supplied stack, move and
 * update. All the Can... queries are declared first and the edits after them. Each query takes the
 * same arguments as its edit, except that CanInsertDefaultStack lacks the trailing argStackId of
 * InsertDefaultStack. Strings cross as BSTRs and booleans as one-byte I1 values.
 */
using System.Runtime.InteropServices;

namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// Each edit has a Can... check; a null reference stack id means no neighbour.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILsmSdkLayerStackEditor
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanDeleteStack([MarshalAs(UnmanagedType.BStr)] string argStackId);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanInsertDefaultStack([MarshalAs(UnmanagedType.BStr)] string argRefStackId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanInsertStack([MarshalAs(UnmanagedType.Interface)] ILsmSdkLayerStack argLayerStack, [MarshalAs(UnmanagedType.BStr)] string argRefStackId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanMoveStack([MarshalAs(UnmanagedType.BStr)] string argStackId, [MarshalAs(UnmanagedType.BStr)] string argRefStackId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanUpdateStack([MarshalAs(UnmanagedType.Interface)] ILsmSdkLayerStack argLayerStack);
        void DeleteStack([MarshalAs(UnmanagedType.BStr)] string argStackId);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILsmSdkLayerStack InsertDefaultStack([MarshalAs(UnmanagedType.BStr)] string argRefStackId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore, [MarshalAs(UnmanagedType.BStr)] string argStackId);
        /// <summary>
        /// Returns the stack as inserted, as InsertDefaultStack also does; the layer editor's
        /// InsertLayer, by contrast, returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILsmSdkLayerStack InsertStack([MarshalAs(UnmanagedType.Interface)] ILsmSdkLayerStack argLayerStack, [MarshalAs(UnmanagedType.BStr)] string argRefStackId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore);
        void MoveStack([MarshalAs(UnmanagedType.BStr)] string argStackId, [MarshalAs(UnmanagedType.BStr)] string argRefStackId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore);
        /// <summary>
        /// Like CanUpdateStack, UpdateStack takes the whole ILsmSdkLayerStack rather than a stack
        /// id.
        /// </summary>
        void UpdateStack([MarshalAs(UnmanagedType.Interface)] ILsmSdkLayerStack argLayerStack);
    }
}
