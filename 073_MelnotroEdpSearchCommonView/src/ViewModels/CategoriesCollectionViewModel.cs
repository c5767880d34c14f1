/*
 * Keeps a tree of category view models as one filter group and lets the user pick a single
 * category, either directly through a command or by stepping to the previous or next category in
 * tree order. The visible top level is either the whole tree or the subcategories of
 * RootScopeCategory. Methods that change the top-level list raise notices for RootScopeCategories
 * and HasSelectedScope so bindings re-read them. SetSelected applies a filter group between freeze
 * and unfreeze calls on the first category of the flattened tree, then forces one
 * selection-changed raise. UpdateCounts and UpdateSelectedFilter walk the whole flattened tree and
 * write state onto each category.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.View.Abstractions;
using Melnotro.Edp.Search.Common.View.Utils;

namespace Melnotro.Edp.Search.Common.View.ViewModels
{
    public sealed class CategoriesCollectionViewModel : FilterGroupViewModel<CategoryViewModel>
    {
        private ICommand selectPreviousCategory;
        private ICommand selectNextCategory;

        /// <summary>
        /// Looks at the whole tree, not just the scope; after UpdateCounts every category has a
        /// value (0 when missing), so this is then true unless the tree is empty.
        /// </summary>
        public bool HasResultCount => GetFlatList().Any(c => c.ResultsCount.HasValue);

        #region Properties

        private ICommand selectCategoryCommand;
        private CategoryViewModel rootScopeCategory;

        public CategoryViewModel RootScopeCategory
        {
            get { return rootScopeCategory; }
            set
            {
                // The notice is raised under the name RootScopeCategories, the derived list that
                // changes with the scope.
                Set(ref rootScopeCategory, value, "RootScopeCategories");
            }
        }

        /// <summary>
        /// Navigation and HasSelectedScope work on this list, so with a scope set, stepping wraps
        /// within that scope's children.
        /// </summary>
        public ObservableCollectionEx<CategoryViewModel> RootScopeCategories => RootScopeCategory == null? Values : RootScopeCategory.SubCategories;
        #endregion

        /// <summary>
        /// Flattens Values rather than the scoped list, so counts and filter flags also reach
        /// categories outside the current scope.
        /// </summary>
        protected override IEnumerable<CategoryViewModel> GetFlatList() =>
            Values.GetFlatListFromTree(c => c.SubCategories);

        /// <summary>
        /// Both names are empty strings, the list starts empty and the search text callback does
        /// nothing.
        /// </summary>
        public CategoriesCollectionViewModel()
            : base(string.Empty, string.Empty, new List<CategoryViewModel>(), new SearchTextViewModel(s => { }))
        {
        }

        #region Commands

        #region SelectPreviousCategoryCommand

        public ICommand SelectPreviousCategoryCommand => selectPreviousCategory ?? (selectPreviousCategory = new SimpleCommand(SelectPreviousCategoryExecute));

        #endregion

        #region SelectNextCategoryCommand

        public ICommand SelectNextCategoryCommand => selectNextCategory ?? (selectNextCategory = new SimpleCommand(SelectNextCategoryExecute));

        #endregion
        /// <summary>
        /// A null parameter is ignored and leaves the current selection as it is.
        /// </summary>
        public ICommand SelectCategoryCommand => selectCategoryCommand ?? (selectCategoryCommand = new RelayCommand<CategoryViewModel>(SelectCategory));

        private void SelectCategory(CategoryViewModel category)
        {
            if(category != null)
            {
                SelectedFilterValue = category;
            }
        }
        #endregion

        public void SetCategories(IEnumerable<CategoryViewModel> categoryViewModels)
        {
            Values.ReplaceAll(categoryViewModels);
            OnPropertyChanged("RootScopeCategories");
            OnPropertyChanged("HasSelectedScope");
        }

        /// <summary>
        /// Matches by Id among top-level items only. With ids [1,2,3], an item with id 2 replaces
        /// index 1 in place, while id 4 is appended at index 3.
        /// </summary>
        public void AddOrReplace(CategoryViewModel newItem)
        {
            var oldItem = Values.FirstOrDefault(x => x.Id == newItem.Id);
            if (oldItem != null)
            {
                var index = Values.IndexOf(oldItem);
                Values[index] = newItem;
            }
            else
            {
                Values.Add(newItem);
            }

            OnPropertyChanged("RootScopeCategories");
            OnPropertyChanged("HasSelectedScope");
        }

        public void AddCategory(CategoryViewModel categoryViewModel)
        {
            Values.Add(categoryViewModel);
            OnPropertyChanged("RootScopeCategories");
            OnPropertyChanged("HasSelectedScope");
        }

        public void RemoveCategory(CategoryViewModel categoryViewModel)
        {
            Values.Remove(categoryViewModel);
            OnPropertyChanged("RootScopeCategories");
            OnPropertyChanged("HasSelectedScope");
        }

        /// <summary>
        /// If the tree is empty, first is null and no freeze or forced raise happens. Unfreeze sits
        /// in finally so an exception cannot leave events frozen, but the forced raise then does
        /// not run.
        /// </summary>
        public override void SetSelected(FilterGroup group)
        {
            var first = GetFlatList().FirstOrDefault();
            first?.FreezeSelectionChangedEvents();
            try
            {
                base.SetSelected(group);
                // Recomputes child-selected flags on the scoped top level before IsSelectedFilter
                // is copied from IsSelected.
                foreach (var category in RootScopeCategories)
                {
                    category.UpdateChildSelected();
                }
                UpdateSelectedFilter();
                OnSelectionChanged();
            }
            finally
            {
                first?.UnFreezeSelectionChangedEvents();
            }

            first?.ForceRaiseSelectionChanged();
        }
        

        /// <summary>
        /// True when any visible top-level category in the scope is selected or has a selected
        /// descendant.
        /// </summary>
        public bool HasSelectedScope => RootScopeCategories.Any(c => (c.IsSelected || c.IsChildSelected) && c.IsVisible);

        /// <summary>
        /// A null dictionary or a missing key sets 0. Keys are Id.ToString(), so a category with id
        /// 7 is looked up as "7".
        /// </summary>
        public void UpdateCounts(IDictionary<string, int> categoriesCounts)
        {
            foreach (var category in GetFlatList())
            {
                if (categoriesCounts != null && categoriesCounts.TryGetValue(category.Id.ToString(), out var count))
                {
                    category.ResultsCount = count;
                }
                else
                {
                    category.ResultsCount = 0;
                }
            }
        }

        public void UpdateSelectedFilter()
        {
            foreach (var category in GetFlatList())
            {
                category.IsSelectedFilter = category.IsSelected;
            }
        }

        /// <summary>
        /// Siblings [A,B,C] with B selected go to A; A under parent P goes to P. The step lands on
        /// the previous sibling itself, not on its last descendant.
        /// </summary>
        private void SelectPreviousCategoryExecute()
        {
            var currentlySelectedItem = SelectedFilterValue;
            if (currentlySelectedItem == null)
                return;
            var items = GetSameLevelItems(currentlySelectedItem);
            if (currentlySelectedItem == items.First())
            {
                if (!TrySelectAnchestor(currentlySelectedItem))
                {
                    // A first item at the top level wraps to the last root-scope category.
                    SelectedFilterValue = RootScopeCategories.LastOrDefault();
                }

                return;
            }

            var newIndex = items.IndexOf(currentlySelectedItem) - 1;
            SelectedFilterValue = items[newIndex];
        }

        /// <summary>
        /// Steps in pre-order: first child if any, otherwise the next sibling, otherwise the next
        /// sibling of the nearest ancestor that has one.
        /// </summary>
        private void SelectNextCategoryExecute()
        {
            var currentlySelectedItem = SelectedFilterValue;
            if (currentlySelectedItem == null)
                return;

            if (currentlySelectedItem.Children?.Any() == true)
            {
                SelectedFilterValue = currentlySelectedItem.Children.FirstOrDefault();
                return;
            }
            
            var items = GetSameLevelItems(currentlySelectedItem);

            if (currentlySelectedItem == items.Last())
            {
                if (!TrySelectNextAnchestor(currentlySelectedItem))
                {
                    SelectedFilterValue = RootScopeCategories.FirstOrDefault();
                }

                return;
            }

            var newIndex = items.IndexOf(currentlySelectedItem) + 1;
            SelectedFilterValue = items[newIndex];
        }

        /// <summary>
        /// Returns false only for a top-level item, which has no parent.
        /// </summary>
        private bool TrySelectAnchestor(CategoryViewModel selected)
        {
            if (selected.Parent == null)
            {
                return false;
            }
            SelectedFilterValue = (CategoryViewModel)selected.Parent;
            return true;
        }

        /// <summary>
        /// Root [A,B], A's children [A1,A2], A2 selected: current is A, A is not last of [A,B], so
        /// B is selected. From B1, the last child of B, the loop climbs past B to null and wraps to
        /// A.
        /// </summary>
        private bool TrySelectNextAnchestor(CategoryViewModel selected)
        {
            var current = selected.Parent;
            if(current == null)
                return false;
            // A parent without its own parent sits at the top level, so the scoped root list is
            // its level.
            var lvl = current.Parent?.Children.ToList() ?? RootScopeCategories.ToList();
            while (current == lvl.Last())
            {
                current = current.Parent;

                if (current == null)
                {
                    SelectedFilterValue = RootScopeCategories.FirstOrDefault();
                    return true;
                }

                lvl = current.Parent?.Children.ToList() ?? RootScopeCategories.ToList();
            }
            // Parent is typed as the interface, so it is cast back to look it up in the list.
            var newIndex = lvl.IndexOf((CategoryViewModel)current) + 1;
            SelectedFilterValue = lvl[newIndex];
            return true;
        }

        /// <summary>
        /// Parent-less items take their siblings from the scoped root list, so a scope changes what
        /// the first and last items are.
        /// </summary>
        private List<CategoryViewModel> GetSameLevelItems(IParentChildren<CategoryViewModel> category)
        {
            if (category.Parent == null)
            {
                return RootScopeCategories.ToList();
            }
            
            return category.Parent.Children.ToList();
        }
    }
}
