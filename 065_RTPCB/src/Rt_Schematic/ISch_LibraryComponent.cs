using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    /// <summary>
    /// Library link of a schematic object placed from a library: source library, design item and vault GUIDs.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_LibraryComponent
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseLibraryName();

        void SetState_DesignItemId([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_ItemGUID([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_RevisionGUID([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_SourceLibraryName([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_UseLibraryName([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_VaultGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
