using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Load state of a plug-ins registry item: installed and loaded, or not loaded because it is
    /// optional, disabled or uninstalled.
    /// </summary>
    public enum TPluginsStatus
    {
        Installed,
        NotLoaded_Optional,
        NotLoaded_Disabled,
        NotLoaded_Uninstalled,
    }
}
