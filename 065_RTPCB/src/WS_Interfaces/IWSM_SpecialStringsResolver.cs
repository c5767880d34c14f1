// ------------------------------------------------------------------
// This is a intermediate interface to implement the workspace
// Model designed as public
// WS_Interfaces/IWSM_SpecialStringsResolver.cs
// ------------------------------------------------------------------
using System;
using System.Runtime.InteropServices;

namespace WS_Interfaces
{
    /// <summary>
    /// IUnknown-only with a fixed Guid, so COM callers reach ResolveSpecialString by its vtable
    /// slot rather than by name.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("7722C526-4742-46EA-9C68-C4368BAF69C7")]
    public  interface IWSM_SpecialStringsResolver
    {
            /// <summary>
            /// All four arguments are input only: the special string as a BSTR, and the outputer,
            /// output job and project as COM interface pointers. The resolved text comes back as a
            /// new BSTR that the marshaler converts.
            /// </summary>
            [return: MarshalAs(UnmanagedType.BStr)]
            string ResolveSpecialString([In][MarshalAs(UnmanagedType.BStr)]string argSpecialString, [In][MarshalAs(UnmanagedType.Interface)]RT_Workspace.IOutputer argOutputConfiguration, [In][MarshalAs(UnmanagedType.Interface)]RT_Workspace.IOutputJob argOutputGroup, [In][MarshalAs(UnmanagedType.Interface)]RT_Workspace.IProject argProject);
    }
}
