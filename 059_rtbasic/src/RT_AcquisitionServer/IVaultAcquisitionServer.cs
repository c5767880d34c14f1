using System.Runtime.InteropServices;

namespace RT_AcquisitionServer;

/// <summary>
/// The host's acquisition server (module AcquisitionManager): the dialog that acquires the
/// content of vault folders into the content cart.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IVaultAcquisitionServer
{
    void RunAcquisitionDialogForFolders([MarshalAs(UnmanagedType.BStr)] string argVaultGuid, [MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IStrings argFolderGuids);
}
