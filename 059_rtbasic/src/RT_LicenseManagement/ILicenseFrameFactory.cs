using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using RT_CommonInterfaces;

namespace RT_LicenseManagement
{
    /// <summary>
    /// The licence management frame's factory (part 106's entry): the frame for the host's licence
    /// UI manager.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILicenseFrameFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IExternalForm GetLicenseManagementFrame([MarshalAs(UnmanagedType.Interface)] ILicenseUIManager licenseUiManager);
    }

    /// <summary>
    /// Makes the store's facade (part 106's entry).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelnotroStoreFacadeFactory
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelnotroStoreFacade GetMelnotroStoreFacade();
    }

    /// <summary>
    /// The store as the host asks it: the operations allowed on a licence (answered through the
    /// callback) and a subscription's renewal.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelnotroStoreFacade
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetAllowedOperations([MarshalAs(UnmanagedType.BStr)] string argLicenseID, [MarshalAs(UnmanagedType.Interface)] IReceiveAllowedOperationsCallback argReceiveAllowedOperations);

        void RequestSubscriptionRenew([MarshalAs(UnmanagedType.BStr)] string argLicenseID);
    }

    /// <summary>
    /// Told the operations allowed on a licence.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IReceiveAllowedOperationsCallback
    {
        void Notify([MarshalAs(UnmanagedType.BStr)] string argLicenseID, [MarshalAs(UnmanagedType.Interface)] IIntegers argAllowedOperations);
    }
}
