using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    /// An object whose constraints apply to a list of nodes, each with its from/to place.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchConstraintNodesContainer
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchConstraintNode GetConstraintNode(int argIndex);
        int GetConstraintNodeCount();
        void UpdateConstraintNode([In, MarshalAs(UnmanagedType.Interface)] ISchConstraintNode argConstraintNode, int argFromToIndex, TConstraintFromToRole argFromToRole, int argFromToOrderId);
        void RemoveInvalidConstraintNodes();
    }
}
