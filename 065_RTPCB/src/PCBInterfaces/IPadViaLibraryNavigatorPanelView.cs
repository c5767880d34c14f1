using System.Runtime.InteropServices;

namespace PCBInterfaces
{
    /// <summary>
    /// The pad and via library's navigator panel as its document asks it: whether the focused
    /// template can be saved, focus on the first template, and a full refresh.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPadViaLibraryNavigatorPanelView
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanSave();

        void NavigateFirst();

        void Notify_FullUpdate();
    }
}
