using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Host interface RT_EDPLogicalObject: a logical object of a design document, with the schematic
    /// handle of its object and the handles of its sub-objects (214's collector reads them).
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface RT_EDPLogicalObject
    {
        string SchHandle { [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>The sub-objects' handles, separated by ';'.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string EDP_SubObjectsListHandleString();
    }
}
