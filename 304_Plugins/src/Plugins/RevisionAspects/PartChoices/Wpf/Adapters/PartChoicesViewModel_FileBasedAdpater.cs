/*
 * Wraps a file-based supply-chain view model from the part-search entry point and forwards
 * configuration and document changes to it. Any exception is written to the debug log and its
 * message is shown to the user, so nothing propagates to the caller. The view model is created
 * along with the adapter and exposed so a WPF view can be built on it.
 */
using Melnotro.Edp.PartSearch.Interfaces;
using Melnotro.Edp.PartSearch.Interfaces.SupplyChain;
using ComponentLib;
using DXP;
using System;
using System.Threading.Tasks;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Utils;

namespace Plugins.RevisionAspects.PartChoices.Wpf.Adapters
{
    public sealed class PartChoicesViewModel_FileBasedAdpater
    {
        #region Fields & Properties

        /// <summary>
        /// Cast with as, so this is null if the factory returns another type; calls below would
        /// then fail inside their try blocks and be reported.
        /// </summary>
        public ISupplyChainWpfViewModel_FileBased SupplyChainViewModel { get; private set; } =
            PartSearchEntry.Instance.CreateSupplyChainWpfViewModel(SupplyChainWpfViewModelType.FileBased) as
                ISupplyChainWpfViewModel_FileBased;

        #endregion

        #region Privates

        private void ProcessException(Exception e)
        {
            Logger.Debug(e);
            EDMS.ShowError(e.Message);
        }

        #endregion

        public void Configure(string parameters)
        {
            try
            {
                SupplyChainViewModel.Configure(parameters);
            }
            catch (Exception e)
            {
                ProcessException(e);
            }
        }

        /// <summary>
        /// Only the document's file name reaches the view model. Because this is async void, the
        /// caller returns at the first await, and load errors are caught and reported here.
        /// </summary>
        public async void SetState(IComponentLibraryDocument document, bool forceRefresh)
        {
            try
            {
                await SupplyChainViewModel.SetDocumentAsync(document.GetFileName(), forceRefresh).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                ProcessException(e);
            }
        }
    }
}
