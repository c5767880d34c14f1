/*
 * Gathers the licensing screen's parts into one Items collection and keeps an optional
 * private-server part in step with what the repository reports. The constructor adds the injected
 * parts. LoadData runs UpdateData with code 0. UpdateData can rebuild the private-server entry and
 * recalculate the organization subscription level, and it always forwards the code to each item in
 * turn. The private-server part is tracked in currentServer so that it can be removed before a
 * replacement is appended, and IsConnectedToPrivateServer is raised each time it changes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Melnotro.License.FrameViews.Infrastructure.ViewModels;
using Melnotro.License.FrameViews.Models;
using Melnotro.License.FrameViews.Models.Servers;
using Melnotro.License.FrameViews.Repositories;
using Melnotro.License.FrameViews.Services;
using Melnotro.License.FrameViews.ViewModels.Licensing.Parts;
using Melnotro.License.FrameViews.ViewModels.Licensing.Parts.Licenses;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.License.FrameViews.ViewModels.Licensing
{
    public sealed class LicensingViewModel : BaseItemsViewModel<ContentPartViewModel>, IContentViewModel, ILicensingViewModel
    {
        private readonly IMainViewModel mainViewModel;
        private readonly IRepository repository;

        /// <summary>
        /// The server part now in Items, or null when the repository reported no private server.
        /// RemovePrivateServer relies on this being the same instance that was added.
        /// </summary>
        private ServerViewModel currentServer;

        public LicensingViewModel(
            IMainViewModel mainViewModel,
            IRepository repository,
            IEnumerable<IContentPartViewModel> licenseViewParts,
            IMessenger messenger
            )
            : base(messenger)
        {
            this.mainViewModel = mainViewModel;
            this.repository = repository;


            // OfType keeps only parts deriving from ContentPartViewModel, because Items is typed
            // to that base. Interface-only parts are skipped, and the injected order is kept.
            foreach (var item in licenseViewParts.OfType<ContentPartViewModel>())
            {
                Items.Add(item);
            }
        }

        private void RemovePrivateServer()
        {
            // Does nothing when no server part is tracked, which lets RefreshPls call it
            // unconditionally.
            if (currentServer != null)
            {
                Items.Remove(currentServer);
                currentServer = null;
                OnPropertyChanged(nameof(IsConnectedToPrivateServer));
            }
        }

        private void AddPrivateServer(PrivateServer pls)
        {
            // A fresh ServerViewModel is built on every refresh, so nothing carries over from the
            // previous instance. It goes at the end of Items, after the injected parts.
            currentServer = new ServerViewModel(pls, repository, Messenger);
            Items.Add(currentServer);
            OnPropertyChanged(nameof(IsConnectedToPrivateServer));
        }

        #region IViewModel Implementation - for independence from the specific GUI implementation

        public ViewMode Id => ViewMode.Licenses;

        public async Task LoadData()
        {
            await UpdateData(0);
        }

        /// <summary>
        /// Only forwards the call. The private-server part stays in Items until the next refresh.
        /// </summary>
        public void UnloadData()
        {
            foreach (var item in Items)
            {
                item.UnloadData();
            }
        }

        /// <summary>
        /// A reference to the view model of the host component.
        /// </summary>
        /// <remarks>This is just a typed specialization of the parent reference from the IViewModel interface.</remarks>
        public IMainViewModel MainViewModel => mainViewModel;

        #endregion

        #region ILicensingViewModel Implementation - for GUI-specific interactions

        /// <summary>
        /// False when there is no server part; otherwise it defers to that part's own connection
        /// flag.
        /// </summary>
        public bool IsConnectedToPrivateServer => currentServer != null
                                                  && currentServer.IsConnected;

        #endregion
    
        public async Task UpdateData(long updateCode)
        {
            // Codes 0, -6, -4 and -5 rebuild the private-server entry, and only 0 and -6 also
            // recalculate the level. For example, -4 replaces the server part, skips the
            // recalculation, and then passes -4 to every item, including the new server part.
            if (updateCode == 0 
                || updateCode == -6 
                || updateCode == -4 
                || updateCode == -5)
            {
                RefreshPls();
            }

            if (updateCode == 0 || updateCode == -6)
            {
                // Awaited before the items update, so parts that read
                // repository.OrgSubscriptionLevel (such as the account part) see the recalculated
                // value.
                await repository.RecalculateOrgSubscriptionLevel();
            }

            // Items are awaited one at a time in collection order, so each part's update finishes
            // before the next one starts.
            foreach (var item in Items)
            {
                await item.UpdateData(updateCode);
            }
        }

        private void RefreshPls()
        {
            // Remove-then-add replaces the server part even when the info has not changed, and it
            // moves the part to the end of Items.
            var plsInfo = repository.GetPrivateServerInfo();
            RemovePrivateServer();
            if (plsInfo != null)
            {
                AddPrivateServer(plsInfo);
            }
        }
    }
}
