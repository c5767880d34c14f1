/*
 * Backs the sign-in screen. It offers three ways to obtain a license, each forwarding to the
 * repository: account sign-in, connecting to a private server, and picking a standalone license
 * file. Three further commands open help topics for those routes. Every command is built on first
 * read and cached. Only the sign-in and private-server commands have a CanExecute, which asks the
 * repository. LoadData, UnloadData and UpdateData hold no work, because the view model keeps no
 * data of its own.
 */
using System.Windows.Input;    
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes.Localization;
using Melnotro.License.Common;
using Melnotro.License.FrameViews.Infrastructure.ViewModels;
using Melnotro.License.FrameViews.Models;
using Melnotro.License.FrameViews.Repositories;
using Infrastructure.Messaging.Interfaces;
using System.Threading.Tasks;
using Melnotro.License.FrameViews.Services;
using Melnotro.License.FrameViews.Properties;
using Melnotro.Dxp.Classes.Localization.AppLanguageSelector;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.Dxp.Interfaces;

namespace Melnotro.License.FrameViews.ViewModels.SignIn
{
    public class SignInViewModel : ViewModelBase, IContentViewModel
    {
        private readonly IMainViewModel mainViewModel;        
        private readonly IRepository repository;
        
        private ICommand signInToMelnotroAccountCommand;
        private ICommand connectToPrivateServerCommand;
        private ICommand selectStandaloneFileCommand;
        private ICommand howToUseOnDemandLicensingCommand;
        private ICommand howToUsePrivateServerLicensingCommand;
        private ICommand howToUseStandaloneLicensingCommand;

        private string appIconName;

        public SignInViewModel(IMainViewModel mainViewModel, IRepository repository, IMessenger messenger)
            : base(messenger)
        {
            this.mainViewModel = mainViewModel;
            this.repository = repository;            
        }

        /// <summary>
        /// Computed on the first read and reused afterwards.
        /// </summary>
        public string AppIconName => appIconName ?? (appIconName = CalculateAppIconTemplate());

        public ViewMode Id => ViewMode.SignIn;        

        /// <summary>
        /// CanExecute is delegated to the repository on each query and not cached here, so
        /// enablement follows the repository's current state.
        /// </summary>
        public ICommand SignInToMelnotroAccountCommand =>
            signInToMelnotroAccountCommand ??
            (signInToMelnotroAccountCommand = new SimpleCommand(SignInToMelnotroAccount, CanSignInToMelnotroAccount));

        public ICommand ConnectToPrivateServerCommand =>
            connectToPrivateServerCommand ??
            (connectToPrivateServerCommand = new SimpleCommand(ConnectToPrivateServer, CanConnectToPrivateServer));

        /// <summary>
        /// No CanExecute is supplied, so this command is always offered.
        /// </summary>
        public ICommand SelectStandaloneFileCommand =>
            selectStandaloneFileCommand ??
            (selectStandaloneFileCommand = new SimpleCommand(SelectStandaloneFile));


        public ICommand HowToUseOnDemandLicensingCommand =>
         howToUseOnDemandLicensingCommand ??
            (howToUseOnDemandLicensingCommand = new SimpleCommand(HowToUseOnDemandLicensing));

        public ICommand HowToUsePrivateServerLicensingCommand =>
            howToUsePrivateServerLicensingCommand ??
            (howToUsePrivateServerLicensingCommand = new SimpleCommand(HowToUsePrivateServerLicensing));

        public ICommand HowToUseStandaloneLicensingCommand =>
            howToUseStandaloneLicensingCommand ??
            (howToUseStandaloneLicensingCommand = new SimpleCommand(HowToUseStandaloneLicensing));

        private void ShowHelpTopic(string helpTopicId)
        {
            // The topic id is resolved to a URL through the out parameter. When the lookup returns
            // false nothing is opened and no message is shown.
            if (DxpImports.ClientApiGetHelpTopic(helpTopicId, out var helpTopicUrl))
            {
                ProcessHelper.SafeStartProcess(helpTopicUrl);
            }
        }

        private void HowToUseStandaloneLicensing()
        {
            // The three help topic ids differ only in their final button segment.
            ShowHelpTopic("Client.Dlg.MyAccountForm.sbMain.Panel_AvailableLicenses.Panel_LicensingControls.Button_WikiStandalone");
        }

        private void HowToUsePrivateServerLicensing()
        {
            ShowHelpTopic("Client.Dlg.MyAccountForm.sbMain.Panel_AvailableLicenses.Panel_LicensingControls.Button_WikiPrivateServer"); 
        }

        private void HowToUseOnDemandLicensing()
        {
            ShowHelpTopic("Client.Dlg.MyAccountForm.sbMain.Panel_AvailableLicenses.Panel_LicensingControls.Button_WikiOnDemand");
        }

        public void SelectStandaloneFile()
        {
            repository.AddStandaloneLicense();
        }

        private bool CanConnectToPrivateServer()
        {
            return repository.CanConnectToPrivateServer();
        }
        
        public void ConnectToPrivateServer()
        {
            repository.ConnectToPrivateServer();
        }

        private bool CanSignInToMelnotroAccount()
        {
            return repository.CanSignInToMelnotroAccount();
        }

        private void SignInToMelnotroAccount()
        {
            // Unlike the account part's sign-in, no property change is raised afterwards, because
            // nothing here depends on connection state.
            repository.SignInToMelnotroAccount();
        }

        public Task LoadData()
        {           
            // Returns an already completed task, so awaiting callers continue without yielding.
            return Task.CompletedTask;
        }

        public void UnloadData()
        {
        }

        public IMainViewModel MainViewModel => mainViewModel;

        public Task UpdateData(long updateCode)
        {            
            // The update code is ignored, so host-wide refreshes cost nothing here.
            return Task.CompletedTask;
        }
    }
}
