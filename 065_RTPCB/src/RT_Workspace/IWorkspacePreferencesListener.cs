using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// Registered with the workspace preferences to hear when a preference that changes the workspace panels changes.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWorkspacePreferencesListener
    {
        void SortingChanged();
        void ShowPathInformationChanged();
    }
}
