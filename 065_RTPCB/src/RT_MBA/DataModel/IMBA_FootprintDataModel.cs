using System.Runtime.InteropServices;

namespace RT_MBA.DataModel;

/// <summary>
/// The footprint a component of the MBA document is placed with.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_FootprintDataModel : IMBA_CoreObjectDataModel {
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetName();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDescription();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetVaultGUID();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetItemGUID();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetItemRevisionGUID();
}
