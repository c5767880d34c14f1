/*
 * Declares one COM slot, Run, which takes a library link, an untyped component object and a
 * one-byte flag. Through its ref argument it can hand back a changed TVariationKind.
 */
using System.Runtime.InteropServices;
namespace RT_Workspace
{
    /// <summary>
    /// Host interface IEditComponentVariantDialog.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEditComponentVariantDialog
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool Run([MarshalAs(UnmanagedType.Interface)] IComponentLibraryLink argLibraryLink, ref TVariationKind argVariationKind, [In, MarshalAs(UnmanagedType.Interface)] object argTestSchComp, [MarshalAs(UnmanagedType.I1)] bool argLibLinkOnly);
    }
}
