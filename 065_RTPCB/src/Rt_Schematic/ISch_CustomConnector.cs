/*
 * Declares a two-method IUnknown COM contract that hands a native component interface to a
 * connector's custom-mode setters. Neither method returns a value.
 */
using System;
using System.Runtime.InteropServices;
using Rt_Schematic;

namespace Rt_Schematic
{
    [ComVisible(true),
     Guid("0C4FB8D0-7CEE-49FD-B1EA-3DB90B48B4BC"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_CustomConnector
    {
        void SetCustomMode([In, MarshalAs(UnmanagedType.Interface)] ISch_Component argComponent);
        void SetCustomMode_NeedsCorrection([In, MarshalAs(UnmanagedType.Interface)] ISch_Component argComponent);
    }
}
