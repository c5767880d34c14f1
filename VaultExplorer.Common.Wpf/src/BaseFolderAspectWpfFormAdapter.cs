using System.Threading.Tasks;
using System.Windows.Controls;
using Rt_EDMS;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Wpf.ViewModels;

namespace VaultExplorer.Common.Wpf
{
    /// <summary>
    /// A folder aspect (a WPF view over its view model) as the form the explorer's host embeds; the
    /// frame it is shown in and the vault, folder and context the explorer selects go to the view model.
    /// </summary>
    public class BaseFolderAspectWpfFormAdapter : WpfExternalFormAdapter
    {
        public BaseFolderAspectWpfFormAdapter(UserControl argFrm, FolderAspectViewModelBase model, bool wpfOnly)
            : base(argFrm, wpfOnly)
        {
            ViewModel = model;
        }

        public FolderAspectViewModelBase ViewModel { get; }

        protected override void SetAspectNameImpl(string argAspectName)
        {
            base.SetAspectNameImpl(argAspectName);
            ViewModel.AspectName = argAspectName;
        }

        public void SetFolderDetailsFrame(IFolderDetailsFrame frame) => ViewModel.FolderDetailsFrame = frame;

        public Task SetState(IEDMS_Vault vault, IULB_Folder folder, IEDM_AsyncContext context) => ViewModel.SetState(vault, folder, context);
    }
}
