/*
 * Acts as the root of a category tree for one search source. It loads the source's category
 * hierarchy and builds a child context view model for every node, each in its own Autofac child
 * lifetime scope, keeping them in one flat dictionary keyed by category id. After the categories
 * load, filters are fetched, facet counts are pushed into every context, and an "Uncategorized"
 * remainder is derived from the total. Expansion state is then restored from the options manager.
 * SaveSettings and LoadSettings walk the same tree depth-first and match categories by id string.
 * Loading resumes off the UI thread after ConfigureAwait(false), so view-model updates are sent
 * back through the dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Melnotro.Edp.ComponentSearch.Interfaces;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSourceProviders;
using Melnotro.Edp.ComponentSearch.Interfaces.SearchSources;
using Melnotro.Edp.ComponentSearch.Interfaces.Settings;
using Melnotro.Edp.ComponentSearch.View.Utils;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Filters;
using Melnotro.Edp.Search.Common.Interfaces.Gui;
using Melnotro.Edp.Search.Common.View;
using Melnotro.Edp.Search.Common.View.Services;
using Melnotro.Edp.Search.Common.View.Utils;
using Melnotro.Edp.Search.Common.View.ViewModels;
using Autofac;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    public class RootCategoryContextViewModel : CategoryContextViewModel
    {
        /// <summary>
        /// Parent lifetime scope from which CreateSubCategoryContext begins one child scope per
        /// subcategory.
        /// </summary>
        private readonly ILifetimeScope scope;

        /// <summary>
        /// Gets if categories or filters are loading
        /// </summary>
        public bool IsLoading
        {
            // This value is computed rather than stored, so SetCategoriesLoading raises the change
            // notification for it by hand.
            get { return CategoryViewModel.IsLoading || ParameterFilters.IsLoading; }
        }

        /// <summary>
        /// Holds contexts for nodes at every depth, not only direct children. Keys are the category
        /// Id cast to string, so a repeated id overwrites the earlier entry.
        /// </summary>
        public Dictionary<string, CategoryContextViewModel> SubCategoriesContext { get; }

        /// <summary>
        /// Resets the subcategory contexts for managed and AI-powered sources
        /// </summary>
        public void Preload()
        {
            // Passing an empty sequence clears SubCategoriesContext and empties the category tree
            // for these source kinds.
            if (SearchSource.Type.IsManaged() || SearchSource.Type == SearchSourceType.AiPowered)
                CreateSubcategoryContext(Enumerable.Empty<CategoryValue>());
        }

        /// <summary>
        /// Returns true when every id anywhere in the index hierarchy also appears in the tagged
        /// hierarchy, compared case-insensitively; extra tagged ids do not matter. For example,
        /// tagged {A, B} with index {a} gives true, while index {A, C} gives false because C is
        /// left over.
        /// </summary>
        private bool IsIndexCategoriesConsistentWithTagged(List<CategoryValue> categoriesFromTags, List<CategoryValue> categoriesFromIndex)
        {
            var taggedCategories = new HashSet<string>(categoriesFromTags.Traverse(x => x.SubValues).Select(x => x.Id as string), StringComparer.OrdinalIgnoreCase);
            var indexCategories = new HashSet<string>(categoriesFromIndex.Traverse(x => x.SubValues).Select(x => x.Id as string), StringComparer.OrdinalIgnoreCase);
            indexCategories.ExceptWith(taggedCategories);

            return !indexCategories.Any();
        }

        /// <summary>
        /// Loads categories and filters
        /// </summary>
        public async Task LoadCategoriesAndFiltersAsync()
        {
            // Only Melnotro and AiPowered sources load categories here, while Preload also accepts
            // any managed source type.
            if (SearchSource.Type != SearchSourceType.Melnotro && SearchSource.Type != SearchSourceType.AiPowered)
                return;
            try
            {
                // If category loading throws, the exception ends the method here and the filters
                // are never requested.
                var categoriesFromTags = await LoadCategoriesAsync().ConfigureAwait(false);
                // LoadFiltersAsync is async void and is not awaited, so this task completes once
                // the categories are in, while the filters arrive later.
                LoadFiltersAsync(categoriesFromTags);
            }
            catch (Exception)
            {
            }
        }

        private async void LoadFiltersAsync(List<CategoryValue> categoriesFromTags)
        {
            try
            {
                var filters = await GetFiltersAsync().ConfigureAwait(false);
                // Counts and settings change view-model state, so they run on the UI thread.
                // LoadSettings comes after the tree was rebuilt, so saved expansion flags land on
                // the new category view models.
                Dispatcher.Invoke(() =>
                {
                    UpdateCategoryResultCount(filters.Categories, filters.TotalCount);
                    LoadSettings();
                });
            }
            catch (Exception)
            {
            }
        }



        public async Task<List<CategoryValue>> LoadCategoriesAsync()
        {
            try
            {
                // The loading flag is raised on the dispatcher before the fetch. The finally block
                // clears it even if the fetch fails or the cast to IHierarchicalSearchSource
                // throws.
                Dispatcher.Invoke(() => SetCategoriesLoading(true));
                var categories = await ((IHierarchicalSearchSource)SearchSource).GetCategoriesAsync().ConfigureAwait(false);
                // The tree and SubCategoriesContext are rebuilt on the UI thread before the
                // categories are returned to LoadCategoriesAndFiltersAsync.
                Dispatcher.Invoke(() => CreateSubcategoryContext(categories));
                return categories;
            }
            finally
            {
                Dispatcher.Invoke(() => SetCategoriesLoading(false));
            }
        }
        
        private void SetCategoriesLoading(bool isCategoryLoading)
        {
            CategoryViewModel.IsLoading = isCategoryLoading;
            OnPropertyChanged(nameof(IsLoading));
        }

        public bool IsFacetCountSupported { get; }

        public RootCategoryContextViewModel(ISearchSource searchSource,
                                            CategoryViewModelFactory factory,
                                            FilterGroupViewModelFactory filterFactory,
                                            ILifetimeScope scope,
                                            IUiDispatcher dispatcher,
                                            CategoryViewModel categoryViewModel,
                                            SearchContextViewModel contextSearchViewModel,
                                            CategoriesPanelViewModel categoriesPanel,
                                            IComponentSearchOptionsManager optionsManager,
                                            IEventManager eventManager)
                : base(dispatcher, searchSource, eventManager, factory, filterFactory, categoryViewModel, contextSearchViewModel, categoriesPanel, optionsManager)
        {
            this.scope = scope;
            SubCategoriesContext = new Dictionary<string, CategoryContextViewModel>();
            // Captured once at construction. When it is false, UpdateCategoryResultCount and
            // UpdateUncategorizedResultCount do nothing.
            IsFacetCountSupported = searchSource.IsFacetCountSupported;
        }

        public void UnregisterEvents()
        {
            SearchContextViewModel.UnregisterEventHandlers();
        }

        private void UpdateUncategorizedResultCount(long? totalCount)
        {
            // The Uncategorized node receives whatever part of the total the other direct children
            // of the root do not account for.
            string uncategorizedCategoryId = "Uncategorized";
            if (!IsFacetCountSupported || !SubCategoriesContext.TryGetValue(uncategorizedCategoryId, out CategoryContextViewModel uncategorizedContext))
                return;

            // Only direct children of the root are summed, and a null count adds 0. Example: total
            // 100, A = 60, B = 25 gives Uncategorized 100 - 85 = 15. A null total yields a null
            // result.
            long sum = CategoryViewModel.SubCategories.Where(x => (string)x.Id != uncategorizedCategoryId)
                                           .Sum(x => x.ResultsCount.GetValueOrDefault());

            uncategorizedContext.CategoryViewModel.ResultsCount = totalCount - sum;
        }

        private void UpdateCategoryResultCount(IEnumerable<CategoryValue> categories, long? totalCount)
        {
            // The test `!(totalCount >= 0)` is true both for a null total and for a negative one,
            // so both skip the update.
            if (!IsFacetCountSupported || !(totalCount >= 0))
                return;

            // Every context first takes its own count from the facets, then each rolls up its
            // subcategories, and only then is the Uncategorized remainder derived.
            ForEachSubCategoryContext(c => c.UpdateResultCount(categories));
            ForEachSubCategoryContext(c => c.UpdateResultsCountWithSubcategoriesRecursive());
            UpdateUncategorizedResultCount(totalCount);

            // The root is zeroed before its own roll-up from subcategories.
            CategoryViewModel.ResultsCount = 0;
            UpdateResultsCountWithSubcategoriesRecursive();
        }

        public void ForEachSubCategoryContext(Action<CategoryContextViewModel> contextAction)
        {
            // Visits every entry of the flat dictionary, nested ones included. The action must not
            // add or remove entries while the loop runs.
            foreach (var subCategoryContext in SubCategoriesContext)
            {
                contextAction(subCategoryContext.Value);
            }
        }

        public void CreateSubcategoryContext(IEnumerable<CategoryValue> categoryValues)
        {
            // Clearing first ensures that ids missing from the new set do not keep contexts from a
            // previous load.
            SubCategoriesContext.Clear();

            // ToArray makes the factory run once, so the same view model instances are registered
            // in the child scopes and passed to CategoryViewModel.Update.
            var subCategories = categoryValues.Select(Factory.CreateSubCategory).ToArray();
            CreateSubCategoryContext(subCategories);
            CategoryViewModel.Update(subCategories);
        }

        private void CreateSubCategoryContext(IEnumerable<CategoryViewModel> subCategories)
        {
            // Depth-first over the view-model tree, so every node at any depth gets a context.
            foreach (var subCategory in subCategories)
            {
                ILifetimeScope childScope;

                if (SearchSource is IModelsSearchSourceProvider provider)
                {
                    // For a provider, the node's ModelsSearchSourceKind picks a specific source,
                    // and a null lookup falls back to this root's source. Registering it as
                    // ISearchSource makes the child context resolve that source.
                    var searchSource = provider[subCategory.ModelsSearchSourceKind] ?? SearchSource;
                    childScope = scope.BeginLifetimeScope(builder =>
                    {
                        builder.RegisterInstance(subCategory);
                        builder.RegisterInstance(searchSource).As<ISearchSource>();
                    });
                }
                else
                {
                    childScope = scope.BeginLifetimeScope(builder => builder.RegisterInstance(subCategory));
                }
                
                // Resolved from the child scope, so the context receives the registered
                // subCategory instance and, for providers, the chosen source.
                var context = childScope.Resolve<CategoryContextViewModel>();
                SubCategoriesContext[(string)subCategory.Id] = context;

                CreateSubCategoryContext(subCategory.SubCategories);
            }
        }

        /// <summary>
        /// Gets the context of the selected category: the root itself or one of its subcategory contexts
        /// </summary>
        public CategoryContextViewModel GetActiveContext()
        {
            // Only the first selected category counts. The method returns null when nothing is
            // selected or when the id has no context.
            var selectedCategory = CategoriesPanel.GetSelected()?.FirstOrDefault();
            if (selectedCategory == null)
                return null;

            // Equals is used because Id is an object, not a string.
            if (Equals(selectedCategory.Id, CategoryViewModel.Id))
                return this;

            SubCategoriesContext.TryGetValue((string)selectedCategory?.Id, out CategoryContextViewModel selectedContext);
            return selectedContext;
        }
        
        /// <summary>
        /// Saves categories settings through the options manager
        /// </summary>
        public void SaveSettings()
        {
            // The root entry comes first, then all descendants in depth-first pre-order, in one
            // flat list stored under the source's UniqueId.
            List<CategoryParameters> categoryParameters = new List<CategoryParameters>()
            {
                new CategoryParameters()
                {
                    Id = CategoryViewModel.Id.ToString(),
                    IsExpanded = CategoryViewModel.IsExpanded,
                }
            };

            AddSubCategoriesSettingsToList(categoryParameters, CategoryViewModel.SubCategories);

            OptionsManager.SaveCategoriesSettings(SearchSource.UniqueId,
                new CategoriesSettings(categoryParameters));
        }

        private void AddSubCategoriesSettingsToList(List<CategoryParameters> categoryParameters, IEnumerable<CategoryViewModel> subCategories)
        {
            foreach (var subCategory in subCategories)
            {
                categoryParameters.Add(new CategoryParameters()
                {
                    Id = subCategory.Id.ToString(),
                    IsExpanded = subCategory.IsExpanded,
                });
                AddSubCategoriesSettingsToList(categoryParameters, subCategory.SubCategories);
            }
        }

        /// <summary>
        /// A category with no saved entry keeps its current IsExpanded value.
        /// </summary>
        public void LoadSettings()
        {
            var settings = OptionsManager.LoadCategoriesSettings(SearchSource.UniqueId);

            var isExpanded = GetIsExpandedForCategory(settings, CategoryViewModel.Id.ToString());
            if (isExpanded.HasValue)
            {
                CategoryViewModel.IsExpanded = isExpanded.Value;
            }

            SetExpandedCAtegories(settings, CategoryViewModel.SubCategories);
        }

        private void SetExpandedCAtegories(CategoriesSettings settings, IEnumerable<CategoryViewModel> subCategories)
        {
            foreach (var subCategory in subCategories)
            {
                var isExpanded = GetIsExpandedForCategory(settings, subCategory.Id.ToString());
                if (isExpanded.HasValue)
                {
                    subCategory.IsExpanded = isExpanded.Value;
                }

                SetExpandedCAtegories(settings, subCategory.SubCategories);
            }
        }

        private bool? GetIsExpandedForCategory(CategoriesSettings settings, string key)
        {
            if (settings == null) return null;
            if (settings.CategorySettingsList == null) return null;
            // The comparison is ordinal and case-sensitive, unlike the case-insensitive check in
            // IsIndexCategoriesConsistentWithTagged, and the first match wins.
            return settings.CategorySettingsList.FirstOrDefault(setting => string.Equals(setting.Id, key))?.IsExpanded;
        }
    }
}
