/*
 * Extends ILicensingService with licence lifecycle calls: setup from product and item numbers,
 * check-out and check-in, activation, deactivation and SNL wizards, and switching between online
 * and offline. Status queries report validity, network licensing and which UI actions to show.
 */
namespace Melnotro.Designer.Mechatronic.Contracts
{

    /// <summary>
    /// Licensing component I/O interface
    /// </summary>
    public interface IPlatformLicensingService : ILicensingService
    {
        void Initialize(int argProductId, int argItemId);
        
        void CheckIn();

        bool CheckOut();

        void RunActivationWizard();

        void RunDeactivationWizard();

        void ShowLicenseInfo();

        string GetSWSecWrapFileName();
        
        string GetSerialNumber();

        bool IsLicenseValid();

        bool IsNetworkLicense();
        
        void RunSNLWizard();

        bool OnlineIsEnabled();

        bool IsShowSNLManager();

        bool IsShowActivate();

        bool IsShowDeactivate();

        bool Terminate();

        /// <summary>
        /// forceQuit is an out parameter, so every implementation must assign it before returning.
        /// </summary>
        void OnIdle(out bool forceQuit);
        bool IsShowTakeLicenseOffline();
        bool OnlineIsOffline();
        bool OfflineToOnline();
        bool OnlineToOffline();
        bool IsShowLogoff();
        bool OnlineLogoff();
    }
}
