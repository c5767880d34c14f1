/*
 * Declares the COM editing surface for layers inside a stack: inserting a default or a supplied
 * layer, IntelliAddLayer, moving relative to a reference layer, one-position and Intelli moves up
 * or down, updating and deleting. Every edit except UpdateLayer pairs with a Can... query that
 * takes the same arguments, apart from any id for a new layer, so a caller can test an edit before
 * making it. Strings cross as BSTRs and booleans as one-byte I1 values.
 */
using System.Runtime.InteropServices;

namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// Layer edits within one stack; each has a Can... check. Layer type ids are the layer type
    /// names, and a null reference layer id means no neighbour.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILsmSdkLayerEditor
    {
        /// <summary>
        /// Lacks the trailing argLayerId of InsertDefaultLayer, so its answer cannot depend on the
        /// id the new layer will receive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanInsertDefaultLayer([MarshalAs(UnmanagedType.BStr)] string argLayerTypeId, [MarshalAs(UnmanagedType.BStr)] string argStackId, [MarshalAs(UnmanagedType.BStr)] string argRefLayerId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore);
        /// <summary>
        /// Returns the created layer as an ILsmSdkLayer, whereas InsertLayer returns nothing and
        /// the caller keeps the argLayer it supplied.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ILsmSdkLayer InsertDefaultLayer([MarshalAs(UnmanagedType.BStr)] string argLayerTypeId, [MarshalAs(UnmanagedType.BStr)] string argStackId, [MarshalAs(UnmanagedType.BStr)] string argRefLayerId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore, [MarshalAs(UnmanagedType.BStr)] string argLayerId);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanInsertLayer([MarshalAs(UnmanagedType.Interface)] ILsmSdkLayer argLayer, [MarshalAs(UnmanagedType.BStr)] string argStackId, [MarshalAs(UnmanagedType.BStr)] string argRefLayerId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore);
        void InsertLayer([MarshalAs(UnmanagedType.Interface)] ILsmSdkLayer argLayer, [MarshalAs(UnmanagedType.BStr)] string argStackId, [MarshalAs(UnmanagedType.BStr)] string argRefLayerId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore);
        /// <summary>
        /// The Intelli add and moves take no argInsertBefore flag, and IntelliAddLayer takes only a
        /// reference layer, so placement relative to that reference is left to the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanIntelliAddLayer([MarshalAs(UnmanagedType.BStr)] string argLayerTypeId, [MarshalAs(UnmanagedType.BStr)] string argStackId, [MarshalAs(UnmanagedType.BStr)] string argRefLayerId);
        [return: MarshalAs(UnmanagedType.Interface)]
        ILsmSdkLayer IntelliAddLayer([MarshalAs(UnmanagedType.BStr)] string argLayerTypeId, [MarshalAs(UnmanagedType.BStr)] string argStackId, [MarshalAs(UnmanagedType.BStr)] string argRefLayerId);
        /// <summary>
        /// A targeted move: argRefLayerId and argInsertBefore give the destination, while the
        /// one-position and Intelli moves below take only the layer and stack ids.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanMoveLayer([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId, [MarshalAs(UnmanagedType.BStr)] string argRefLayerId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore);
        void MoveLayer([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId, [MarshalAs(UnmanagedType.BStr)] string argRefLayerId, [MarshalAs(UnmanagedType.I1)] bool argInsertBefore);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanMoveLayerOnePositionUp([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId);
        void MoveLayerOnePositionUp([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanMoveLayerOnePositionDown([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId);
        void MoveLayerOnePositionDown([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanIntelliMoveLayerUp([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId);
        void IntelliMoveLayerUp([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanIntelliMoveLayerDown([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId);
        void IntelliMoveLayerDown([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId);
        /// <summary>
        /// Unlike the other edits, which address layers by id, UpdateLayer takes a whole
        /// ILsmSdkLayer together with the stack id.
        /// </summary>
        void UpdateLayer([MarshalAs(UnmanagedType.Interface)] ILsmSdkLayer argLayer, [MarshalAs(UnmanagedType.BStr)] string argStackId);
        /// <summary>
        /// CanDeleteLayer and DeleteLayer address the layer and its stack only by id, as the move
        /// calls do.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanDeleteLayer([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId);
        void DeleteLayer([MarshalAs(UnmanagedType.BStr)] string argLayerId, [MarshalAs(UnmanagedType.BStr)] string argStackId);
    }
}
