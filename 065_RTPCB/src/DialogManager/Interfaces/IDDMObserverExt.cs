using System.Runtime.InteropServices;
using RT_Workspace;

namespace DialogManager.Interfaces
{
    /// <summary>
    /// Host interface IDDMObserverExt: a workspace panel that follows the compiled data model, told
    /// when a project's structure changed.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDDMObserverExt
    {
        void ProjectStructureChanged([In, MarshalAs(UnmanagedType.Interface)] IProject argProject);
    }
}
