using System.Runtime.InteropServices;

namespace RT_SchConstraintsManager
{
    /// <summary>
    /// A net of the constraints data; IsMissing is true when the net is no longer in the design.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchConstraintNet : ISchConstraintNodesContainer, ISchConstraintObject
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMissing();
        void InitConstraintNodes();
    }
}
