/*
 * Holds the electrical child view models and passes search text, loading, refresh and update calls
 * on to them. The constructor fills Items once from the injected children. LoadData runs
 * Initialize and selects the first child. When the selection changes, a child is loaded on its
 * first visit and afterwards only refreshes its properties. Refresh reaches every child, while
 * Update, UpdateView and UpdateProperties act on the selected child only. With no selection,
 * UpdateProperties instead tells the integration service that the document switched.
 */
using System.Collections.Generic;
using System.Linq;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Interaction;
using ConstraintsManager.Contracts.DataModels.Scopes;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.Integration.IPP;
using ConstraintsManager.Contracts.Repository;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Infrastructure.Messages;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Models;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.Services;
using ConstraintsManager.UI.ViewModels.Common;

namespace ConstraintsManager.UI.ViewModels.Electrical
{
    public sealed class ElectricalViewModel : BaseItemsViewModel<IElectricalChildViewModel>, IChildViewModel
    {
        private readonly IIntegrationService integrationService;
        private readonly IViewModelBaseServices baseServices;
        private string searchString;

        /// <summary>
        /// Children keep their injected order, and that order decides which child LoadData selects
        /// first.
        /// </summary>
        public ElectricalViewModel(IViewModelBaseServices baseServices, IIntegrationService integrationService, IEnumerable<IElectricalChildViewModel> childViewModels) :
            base(baseServices.Messenger, baseServices.UndoManager)
        {
            this.baseServices = baseServices;
            this.integrationService = integrationService;
            Items.AddRange(childViewModels);
        }

        public DataDomain Domain => DataDomain.Electrical;

        public override string Title => Resources.ViewModel_Electrical_Title;

        public string SearchString
        {
            get
            {
                return searchString;
            }
            set
            {
                // Set returns true only when the text actually changes, so assigning the same text
                // neither re-pushes it to the children nor refreshes the view.
                if (Set(ref searchString, value))
                {
                    foreach (IElectricalChildViewModel elventory in Items)
                    {
                        elventory.SearchString = SearchString;
                    }
                    // The view is refreshed only after every child has the new text, so any
                    // filtering sees consistent values.
                    ItemsView.Refresh();
                }
            }
        }

        public bool IsLoaded { get; private set; }

        /// <summary>
        /// A null selection returns early without reaching the base handler. Otherwise a child that
        /// is not yet loaded loads its data, and a loaded child just updates its properties instead
        /// of reloading.
        /// </summary>
        protected override void OnCurrentItemChanged()
        {
            if (CurrentItem == null)
            {
                return;
            }

            if (!CurrentItem.IsLoaded)
            {
                CurrentItem.LoadData();
            }
            else
            {
                CurrentItem.UpdateProperties();
            }

            base.OnCurrentItemChanged();
        }

        /// <summary>
        /// The IsLoaded guard makes repeated calls no-ops. IsLoaded is set only after Initialize
        /// and the first selection. With no children, CurrentItem becomes null.
        /// </summary>
        public void LoadData()
        {
            if (IsLoaded)
            {
                return;
            }

            Initialize();

            CurrentItem = Items.FirstOrDefault();
            IsLoaded = true;
        }

        public bool IsShowDefaultValues => true;

        public bool IsShowCustomValueSupported => true;

        public void Refresh()
        {
            foreach (IElectricalChildViewModel electricalChild in Items)
            {
                electricalChild.Refresh();
            }
        }

        public void Update()
        {
            CurrentItem?.Update();
        }

        public void UpdateView()
        {
            CurrentItem?.UpdateView();
        }

        public void UpdateConstraintSetsIfNeeded()
        {
        }

        public void UpdateProperties()
        {
            if (CurrentItem != null)
            {
                CurrentItem?.UpdateProperties();
                return;
            }

            // This fallback runs only when no child is selected: it builds a properties-panel
            // adapter for this view model and raises DocumentSwitched with it.
            var entity = integrationService.ConstructEntityAdapter(ObjectType.EditorPropertiesPanel, this);
            integrationService.Notify(this, NotificationType.DocumentSwitched, entity);
        }
    }
}
