/*
 * Declares an IUnknown-only COM interface extending IWSM_SheetStructure. Because COM interop adds
 * only directly declared members to the vtable, its five methods occupy the slots after IUnknown.
 */
using System.Runtime.InteropServices;

namespace WS_Interfaces
{
    [ComVisible(true)]
    [Guid("E1206961-379E-4354-85F3-2C0F04CB6332")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_DiagramHierarchyStructure: IWSM_SheetStructure
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDesignator();

        int GetImageIndex();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTargetPath();

        void CrossProbe([MarshalAs(UnmanagedType.I1)] bool argOnlyIfOpen);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFullSource();
    }
}
