using System.Runtime.InteropServices;

namespace Datalib0_intf
{
    /// <summary>
    /// The host's callback on each member primitive added to a container.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAddMemberPredicateProcedure2
    {
        void Invoke([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation p, [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation container);
    }
}
