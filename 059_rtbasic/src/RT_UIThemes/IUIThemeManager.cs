using System;
using System.Runtime.InteropServices;

namespace RT_UIThemes
{
    /// <summary>
    /// Manages the user-interface themes, got through DxpImports.ClientApiGetUiThemeManager.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUIThemeManager
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IUITheme CurrentUITheme();

        /// <summary>How many UI themes the host has.</summary>
        int GetUIThemeCount();

        /// <summary>The name (HRID) of the theme the user selected.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSelectedUIThemeHRID();

        void SetSelectedUIThemeHRID([In, MarshalAs(UnmanagedType.BStr)] string argHRID);
    }
}
