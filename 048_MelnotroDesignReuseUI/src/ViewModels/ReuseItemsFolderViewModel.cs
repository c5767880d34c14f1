/*
 * Keeps one provider's reuse items as view models. Init and SyncWithProvider discard the current
 * list and build a new view model for every item the provider reports. Local items get the local
 * kind and all others the server kind. The list is exposed directly, not copied, and after each
 * rebuild only the count is announced.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.DesignReuse.Contracts.Enums;
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;
using Melnotro.DesignReuse.Contracts.Interfaces.Models;
using Melnotro.DesignReuse.Contracts.Interfaces.Services;
using Melnotro.DesignReuse.Contracts.Models;

namespace Melnotro.DesignReuse.UI.ViewModels
{
    /// <summary>
    /// The panel's folder of one data provider: a view model for each reuse item the provider
    /// holds, kept in step with the provider's items.
    /// </summary>
    public class ReuseItemsFolderViewModel : NotifyPropertyChangedBase
    {
        private readonly IDesignReuseUIServiceOld uiService;
        private readonly List<BaseReuseItemViewModel> allReuseItems = new List<BaseReuseItemViewModel>();

        public ReuseItemsFolderViewModel(IReuseItemsProvider dataProvider, IDesignReuseUIServiceOld uiService)
        {
            DataProvider = dataProvider;
            this.uiService = uiService;
        }

        public IReuseItemsProvider DataProvider { get; }

        public string Name => DataProvider.Name;

        public ConnectionType ConnectionType => DataProvider.ConnectionType;

        public IEnumerable<BaseReuseItemViewModel> AllReuseItems => allReuseItems;

        public int AllReuseItemsCount => allReuseItems.Count;

        public void Init()
        {
            SyncWithProvider();
        }

        /// <summary>
        /// Rebuilds the item view models from the provider's current items.
        /// </summary>
        public void SyncWithProvider()
        {
            allReuseItems.Clear();
            // A null item list from the provider is treated as empty, leaving no items and a count
            // of zero.
            foreach (var reuseItem in DataProvider.ReuseItems ?? new List<IReuseItem>())
            {
                // Only LocalReuseItem instances become local view models; any other item, whatever
                // its type, is treated as a server item.
                allReuseItems.Add(reuseItem is LocalReuseItem
                    ? new LocalReuseItemViewModel(reuseItem, DataProvider, uiService)
                    : (BaseReuseItemViewModel)new ServerReuseItemViewModel(reuseItem, DataProvider));
            }

            RaisePropertyChanged(nameof(AllReuseItemsCount));
        }

        /// <summary>
        /// After a sync the list holds new view model instances, so a view model kept from before
        /// is found only if its Equals matches one of them.
        /// </summary>
        public bool HasItem(BaseReuseItemViewModel item) => allReuseItems.Contains(item);

        /// <summary>
        /// Compares by reference, not by name.
        /// </summary>
        public bool IsProvider(IReuseItemsProvider dataProvider) => ReferenceEquals(DataProvider, dataProvider);
    }
}
