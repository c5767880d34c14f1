/*
 * Backs a dialog that lists directive import actions. Each action becomes one item carrying its
 * scope description, the sub-scopes to add and remove, its constraint descriptions, its scope type
 * and its class flag. The items view is filtered by a case-insensitive text match combined with
 * four category toggles (net, net class, diff pair, diff pair class) and an all toggle. Changing
 * the text or any toggle refreshes the view. The all toggle sets the four others, and each of the
 * four recomputes the all toggle.
 */
using ConstraintsManager.UI.Infrastructure.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ConstraintsManager.UI.ViewModels.Common.SchDirectivesImportTool
{
    public class SchDirectivesImportDialogViewModel : BaseItemsViewModel<SchDirectiveItemViewModel>
    {
        public SchDirectivesImportDialogViewModel(IEnumerable<ConstraintsManager.Contracts.DirectivesImporter.IDirectiveImportAction> importActions)
        {
            InitializeItems(importActions);
            // The filter is installed after the items are built and is applied again to every item
            // on each Refresh.
            ItemsView!.Filter = FilteringPredicate;
        }
        private void InitializeItems(IEnumerable<ConstraintsManager.Contracts.DirectivesImporter.IDirectiveImportAction> importActions)
        {
            // A new collection replaces any previous one, and the single PropertyChanged for Items
            // after the loop tells the view about it.
            this.Items = new Melnotro.Controls.Wpf.ObservableCollectionEx<SchDirectiveItemViewModel>();
            foreach (var action in importActions)
            {
                // Stays null when the action has no constraints rather than becoming an empty
                // list.
                List<string>? constraintDescriptions = action.Constraints?.Select(c => c.GetDescription()).ToList();
                var item = new SchDirectiveItemViewModel(action.ScopeDescription, action.SubScopesToAdd, action.SubScopesToRemove, constraintDescriptions, action.ScopeType, action.IsClass);
                this.Items.Add(item);
            }
            this.OnPropertyChanged(nameof(Items));
        }




        #region FilterProperties
        /// <summary>
        /// define a string property where only parameters with a partial match for the filterString (not case sensitive) shall be shown in the view
        /// </summary>        
        private string filterString = null!;

        /// <summary>
        /// define a string property where only parameters with a partial match for the filterString (not case sensitive) shall be shown in the view
        /// </summary>        
        /// Relevant helper string property for GUI to reflect the 'filterString'!
        public string FilterString
        {
            get { return filterString; }
            set
            {
                filterString = value;
                // Setting the text only refreshes the view; no PropertyChanged is raised for
                // FilterString.
                this.ItemsView!.Refresh();
            }
        }

        private bool allItemsFilter = true;
        public bool AllItemsFilter
        {
            get { return allItemsFilter; }
            set
            {
                allItemsFilter = value;
                UpdateFilterButtons(isAllItemsFilter: true, state: allItemsFilter);
            }
        }

        private bool netItemsFilter = true;
        public bool NetItemsFilter
        {
            get { return netItemsFilter; }
            set
            {
                netItemsFilter = value;
                // Each category setter passes its new state. UpdateFilterButtons ignores that
                // state for categories and recomputes the all toggle instead.
                UpdateFilterButtons(isAllItemsFilter: false, state: value);
            }
        }

        private bool netClassItemsFilter = true;
        public bool NetClassItemsFilter
        {
            get { return netClassItemsFilter; }
            set
            {
                netClassItemsFilter = value;
                UpdateFilterButtons(isAllItemsFilter: false, state: value);
            }
        }

        private bool diffpairItemsFilter = true;
        public bool DiffpairItemsFilter
        {
            get { return diffpairItemsFilter; }
            set
            {
                diffpairItemsFilter = value;
                UpdateFilterButtons(isAllItemsFilter: false, state: value);
            }
        }

        private bool diffpairClassItemsFilter = true;
        public bool DiffpairClassItemsFilter
        {
            get { return diffpairClassItemsFilter; }
            set
            {
                diffpairClassItemsFilter = value;
                UpdateFilterButtons(isAllItemsFilter: false, state: value);
            }
        }

        private void UpdateFilterButtons(bool isAllItemsFilter, bool state)
        {
            // Writes the backing fields, not the properties, because the property setters would
            // call back into this method.
            if (isAllItemsFilter)
            {
                this.netItemsFilter = state;
                this.netClassItemsFilter = state;
                this.diffpairItemsFilter = state;
                this.diffpairClassItemsFilter = state;
            }
            else
            {
                // All is on only when all four categories are on. Switching Net off makes it
                // false, and switching the last remaining category back on makes it true.
                this.allItemsFilter = this.netItemsFilter && this.netClassItemsFilter && this.diffpairItemsFilter && this.diffpairClassItemsFilter;
            }

            // All five properties are announced because either branch may have changed any of
            // them.
            this.OnPropertyChanged(nameof(AllItemsFilter));
            this.OnPropertyChanged(nameof(NetItemsFilter));
            this.OnPropertyChanged(nameof(NetClassItemsFilter));
            this.OnPropertyChanged(nameof(DiffpairItemsFilter));
            this.OnPropertyChanged(nameof(DiffpairClassItemsFilter));
            ItemsView!.Refresh();
        }
        #endregion

        #region FilteringItemsInView
        /// <summary>
        /// at first get the relevant item from the object itemToFilter, after that the relevant properties of this item will be compared to the filterString.
        /// A true will be returned when a match will be found 
        /// this will let the item appear in the GUI
        /// </summary>
        private bool FilteringPredicate(object item)
        {
            // An item is shown only when both the text filter and its category allow it.
            return FilterStringPredicate(item) && FilterCategoryPredicate(item);
        }

        private bool FilterStringPredicate(object item)
        {
            if (item is not SchDirectiveItemViewModel itemToFilter)
                return false;

            // Null or empty text, including the initial null, shows every item.
            if (string.IsNullOrEmpty(filterString))
                return true;

            // Case-insensitive substring match on the scope description or on any constraint
            // description; for example, the text clk matches the description CLK_IN.
            return itemToFilter.ScopeDescription.IndexOf(filterString, StringComparison.OrdinalIgnoreCase) >= 0 ||
                itemToFilter.Constraints.Any(value => value.IndexOf(filterString, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private bool FilterCategoryPredicate(object item)
        {
            if (item is not SchDirectiveItemViewModel itemToFilter)
                return false;

            // Picks the class or non-class toggle for net and diff pair scopes; any other scope
            // type is hidden whatever the toggles say.
            return itemToFilter.ScopeType switch
            {
                Contracts.DataModels.Scopes.ScopeType.Net => itemToFilter.IsClass ? this.netClassItemsFilter : this.netItemsFilter,
                Contracts.DataModels.Scopes.ScopeType.Diffpair => itemToFilter.IsClass ? this.diffpairClassItemsFilter : this.diffpairItemsFilter,
                _ => false
            };
        }
        #endregion
    }
}
