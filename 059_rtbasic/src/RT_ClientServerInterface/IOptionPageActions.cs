using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// What the server behind a WPF options page does for it: the page's values, their initial
    /// state, applying, resetting, saving to and loading from a file, and the data manager the
    /// preferences export and import the page through.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOptionPageActions
    {
        void ResetToDefault();
        void Apply();
        void SetInitialState();
        void Save([MarshalAs(UnmanagedType.BStr)] string fileName);
        void Load([MarshalAs(UnmanagedType.BStr)] string fileName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IOptionPageParams GetOptionPageParams();
        [return: MarshalAs(UnmanagedType.Interface)]
        IOptionsFormDataManager GetDataManager();
    }

    /// <summary>
    /// Makes the WPF options pages of a server by name (Melnotro.OptionsPages.Service's
    /// OptionsPagesFactory), over the actions the page's server hands in.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOptionsPageFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IOptionsPage CreateOptionsPage([MarshalAs(UnmanagedType.BStr)] string serverName, [MarshalAs(UnmanagedType.BStr)] string optionsPageName, [MarshalAs(UnmanagedType.Interface)] IOptionPageActions optionPageActions);
    }
}
