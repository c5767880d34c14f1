/*
 * Callback interface whose single Invoke receives a contained object and returns nothing;
 * ProcessItems takes it.
 */
using System.Runtime.InteropServices;
using ContainedObject_intf;


namespace AbstractContainer_intf
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("C4CD18FA-86C6-4DF9-ABD7-E66676D8BC5B")]

    public interface IItemMethod
    {
        void Invoke([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP);
    }
}
