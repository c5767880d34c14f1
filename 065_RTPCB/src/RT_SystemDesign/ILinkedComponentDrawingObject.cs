using System.Runtime.InteropServices;

namespace Rt_SystemDesign
{
    /// <summary>
    /// A component linked to a module; the guids name the component's item, its revision and the vault that holds it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILinkedComponentDrawingObject
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetVaultGuid();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRevisionGuid();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItemGuid();
    }
}
