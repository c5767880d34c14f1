using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IProjectKeyComponent: a part assigned to a key component: its project, its
    /// reference designator and its unique id.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProjectKeyComponent
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IProject DM_Project();
        string RefDes { [return: MarshalAs(UnmanagedType.BStr)] get; }
        string UniqueId { [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
