using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Host interface IVaultPropertiesSupportDocument: a schematic document opened from the vault, which
    /// knows its item's HRID (the schematic painter writes it as the sheet's watermark).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVaultPropertiesSupportDocument
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHRid();
    }
}
