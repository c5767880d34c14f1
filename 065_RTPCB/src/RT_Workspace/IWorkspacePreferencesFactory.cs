/*
 * A COM-visible, IUnknown-based interface with one method that returns the workspace preferences
 * object.
 */
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Hands out the workspace preferences.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWorkspacePreferencesFactory
    {
        /// <summary>
        /// The result crosses to native callers as a COM interface pointer, not as an object
        /// variant.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IWorkspacePreferences GetWorkspacePreferences();
    }
}
