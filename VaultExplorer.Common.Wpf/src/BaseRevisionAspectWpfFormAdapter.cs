using System.Windows.Controls;
using RT_ClientServerInterface;
using Rt_EDMS;
using VaultExplorer.Common.Wpf.ViewModels;

namespace VaultExplorer.Common.Wpf
{
    /// <summary>
    /// A revision aspect (a WPF view over its view model) as the form the explorer's host embeds; the
    /// vault, item and revision the explorer selects go to the view model.
    /// </summary>
    public class BaseRevisionAspectWpfFormAdapter : WpfExternalFormAdapter
    {
        public BaseRevisionAspectWpfFormAdapter(UserControl argFrm, RevisionAspectViewModelBase model, bool wpfOnly)
            : base(argFrm, wpfOnly)
        {
            ViewModel = model;
        }

        public RevisionAspectViewModelBase ViewModel { get; protected set; }

        protected override void SetAspectNameImpl(string argAspectName)
        {
            base.SetAspectNameImpl(argAspectName);
            ViewModel.AspectName = argAspectName;
        }

        protected override void SetParentWindowImpl(IExternalFormHolder argParentWindow) => ViewModel.ParentWindow = argParentWindow;

        public void SetState(IEDMS_Vault vault, IULB_Item item, IULB_ItemRevision revision) => ViewModel.SetState(vault, item, revision);
    }
}
