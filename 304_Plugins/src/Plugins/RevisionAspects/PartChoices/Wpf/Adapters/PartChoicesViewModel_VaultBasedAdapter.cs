/*
 * Connects the vault-based supply-chain view model to a revision chosen in the vault explorer. The
 * base class records the vault, item and revision, and their IDs are handed to the view model
 * before its supply-chain data is loaded asynchronously. A string overload passes parameters to
 * the view model directly. Failures on either path are logged and shown to the user instead of
 * propagating.
 */
using Melnotro.Edp.PartSearch.Interfaces;
using Melnotro.Edp.PartSearch.Interfaces.SupplyChain;
using DXP;
using System;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Wpf.ViewModels;

namespace Plugins.RevisionAspects.PartChoices.Wpf.Adapters
{
    public sealed class PartChoicesViewModel_VaultBasedAdapter : RevisionAspectViewModelBase
    {
        #region Fields & Properties

        public ISupplyChainWpfViewModel_VaultBased SupplyChainViewModel { get; private set; } = PartSearchEntry.Instance.CreateSupplyChainWpfViewModel(SupplyChainWpfViewModelType.VaultBased) as
            ISupplyChainWpfViewModel_VaultBased;

        #endregion

        #region Privates

        private void ProcessException(Exception e)
        {
            Logger.Debug(e);
            EDMS.ShowError(e.Message);
        }

        #endregion

        public void SetState(string parameters)
        {
            try
            {
                SupplyChainViewModel.SetState(parameters);
            }
            catch (Exception e)
            {
                ProcessException(e);
            }
        }

        public override async void SetState(IEDMS_Vault vault, IULB_Item item, IULB_ItemRevision revision)
        {
            try
            {
                // An incomplete selection is ignored, so the previous state and loaded data stay
                // in place.
                if (vault == null || item == null || revision == null)
                    return;

                base.SetState(vault, item, revision);

                // Init must come before the load so the view model knows which revision to fetch;
                // the IDs are read from the base class after base.SetState has received the
                // selection.
                SupplyChainViewModel.Init(VaultID, ItemID, RevisionID);
                await SupplyChainViewModel.LoadSupplyChainDataAsync();
            }
            catch (Exception e)
            {
                ProcessException(e);
            }
        }
    }
}
