using System.Windows.Controls;
using VaultExplorer.Common.Wpf.ViewModels;

namespace VaultExplorer.Common.Wpf
{
    /// <summary>
    /// The revision aspect form the plug-ins' aspect factories hand to the explorer.
    /// </summary>
    public sealed class RevisionAspectAdapter : BaseRevisionAspectWpfFormAdapter
    {
        public RevisionAspectAdapter(UserControl argFrm, RevisionAspectViewModelBase model, bool supportsPaging)
            : base(argFrm, model, supportsPaging)
        {
        }
    }
}
