using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// The navigation history of a project: the design objects navigated to, with the actions used.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INavigationHistory
    {
        void Reset();
        void AddDMObject([MarshalAs(UnmanagedType.Interface)] IDMObject argDMObject, TNavigationActionSet argActionSet);
    }
}
