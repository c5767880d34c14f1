/*
 * Declares an IUnknown-based COM factory interface whose single method returns an
 * IEditComponentVariantDialog, marshalled as an interface pointer.
 */
using System.Runtime.InteropServices;
namespace RT_Workspace
{
    /// <summary>
    /// Host interface IWorkspaceManagerUIFactory.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWorkspaceManagerUIFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IEditComponentVariantDialog CreateEditComponentVariantDialog();
    }
}
