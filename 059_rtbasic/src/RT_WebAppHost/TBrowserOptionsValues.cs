using System;
using System.Runtime.InteropServices;

namespace RT_WebAppHost
{
    /// <summary>
    /// Options of an embedded browser; TBrowserOptions holds a set of them.
    /// </summary>
    public enum TBrowserOptionsValues : byte
    {
        SuppressScriptErrors,
        AutonomousBrowserRegion,
        // The browser handles its accelerator keys itself (the project history page, 306).
        bBrowserAcceleratorKeys,
        // The browser without its title bar, and a plain browser component (the vault explorer's pages, 321).
        eBR_HideTitle,
        tbPlainComponent,
    }
}
