using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Host interface RT_EDPMultiGraphicalObject: the editor object a design object is associated
    /// with (a port, a cluster ...): its handle, the handle's text, its SCI object kind and the
    /// logical object it stands for (214's collector reads them).
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface RT_EDPMultiGraphicalObject
    {
        int Handle { get; }
        string HandleString { [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>One of SCIConst's object kinds.</summary>
        int KindBase { get; }
        RT_EDPLogicalObject AssociatedLogicalObject { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
