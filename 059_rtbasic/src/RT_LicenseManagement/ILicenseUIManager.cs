using System.Runtime.InteropServices;
using RT_CommonInterfaces;

namespace RT_LicenseManagement
{
    /// <summary>
    /// The host's licence UI manager that the licence management frame (part 106) is made for; its
    /// members are those its repository calls. The licence checks behind them are the host's.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILicenseUIManager
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ILMBaseUserInfo GetAccountInfo();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILMBaseUserInfo GetPrivateServerInfo();

        int GetLicenseCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILMLicense GetLicense(int argIndex);

        void RefreshLicenseInfo([MarshalAs(UnmanagedType.I1)] bool argShowErrorMsg);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CanGetViewerLicense();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetViewerLicense();

        [return: MarshalAs(UnmanagedType.I1)]
        bool RequestTrialLicense();

        void AddStandaloneLicense();
        void ReactivateStandalone([MarshalAs(UnmanagedType.BStr)] string argUniqueId);

        [return: MarshalAs(UnmanagedType.Interface)]
        IStrings GetKnownServers();
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanReconnectToKnownServer([MarshalAs(UnmanagedType.BStr)] string argServerName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ReconnectToKnownServer([MarshalAs(UnmanagedType.BStr)] string argServerName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanRemovePrivateServer();
        void RemovePrivateServer();

        [return: MarshalAs(UnmanagedType.I1)]
        bool CanForceReturnLease([MarshalAs(UnmanagedType.BStr)] string argLicenseUniqueId, [MarshalAs(UnmanagedType.BStr)] string argSeatGUID);
        void ForceReturnLease([MarshalAs(UnmanagedType.BStr)] string argLicenseUniqueId, [MarshalAs(UnmanagedType.BStr)] string argSeatGUID);

        [return: MarshalAs(UnmanagedType.Interface)]
        IStrings GetLicenseUniqueIdsBySerialNumber(long argSerialNumber);

        /// <summary>Opens one of the account's pages (help center, dashboard, profile, contact, buy, renew, add seat, trade in) for a licence or none.</summary>
        void OpenAccountPage([MarshalAs(UnmanagedType.BStr)] string argPage, [MarshalAs(UnmanagedType.BStr)] string argLicenseId);
    }
}
