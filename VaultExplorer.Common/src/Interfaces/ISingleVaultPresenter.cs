using VaultExplorer.Common.Interfaces.UI;

namespace VaultExplorer.Common.Interfaces
{
    /// <summary>The presenter of one explorer (the panel's or the modal dialog's) over its main view model.</summary>
    public interface ISingleVaultPresenter
    {
        IMainViewModel MainViewModel { get; set; }

        void RefreshVaultList();
    }
}
