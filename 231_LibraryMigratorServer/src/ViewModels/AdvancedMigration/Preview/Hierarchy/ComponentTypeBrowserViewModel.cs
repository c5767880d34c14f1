/*
 * Builds the component-type tree for the migration preview from the component libraries the
 * migrator service reports. Each category node counts its non-skipped components and merges their
 * violations. Reload swaps in a freshly built tree, then restores or picks a selection through the
 * dispatcher and refreshes IsNewCategoryExist. Every node receives three callbacks that raise this
 * class's change-type, exclude and include events. Any change to SelectedItems raises
 * SelectionChanged, so listeners can then read the selected node ids with GetSelection.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Linq;
using System.Windows.Threading;
using DevExpress.Mvvm.Native;
using LibraryMigrator.Contracts;
using LibraryMigrator.Engine.Helpers;
using LibraryMigrator.Engine.Interfaces;
using LibraryMigrator.Server.Services;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Common;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview.Commands;
using LibraryMigrator.Server.ViewModels.AdvancedMigration.Violations;
using DxRes = LibraryMigrator.Server.Properties.Resources;

namespace LibraryMigrator.Server.ViewModels.AdvancedMigration.Preview.Hierarchy
{
    public class ComponentTypeBrowserViewModel: HierarchyBrowserBaseViewModel<ComponentTypeViewModel>, IComponentTypeBrowserViewModel
    {
        private readonly ILibraryMigratorService migratorService;

        public event System.EventHandler SelectionChanged;
        public event System.EventHandler SelectedTypesExcludeRequested;
        public event System.EventHandler SelectedTypesIncludeRequested;
        public event System.EventHandler SelectedTypesChangeTypeRequested;

        public ComponentTypeBrowserViewModel(ILibraryMigratorService migratorService)
        {
            this.migratorService = migratorService;
            // Subscribed once for the object's lifetime, so every add, remove or reset of the
            // selection is forwarded as SelectionChanged.
            SelectedItems.CollectionChanged += SelectedItems_CollectionChanged;
        }

        public override string Header => DxRes.GridHeader_ComponentTypes;

        public List<string> GetSelection()
        {
            // Returns the Id of each selected node, which is the full category path id built in
            // AddCategory, or the root's Id if the root is selected.
            var selection = SelectedItems.Select(item => item.Id).ToList();
            return selection;
        }

        /// <summary>
        /// Flatten walks Children recursively, so a new category at any depth, not just the top
        /// level, makes this true.
        /// </summary>
        public bool IsNewCategoryExist => Items.Flatten(n => n.Children).Any(n => n.IsNew);

        public override void Reload()
        {
            Items.ReplaceAllSuppressChangeEvents(BuildComponentTypeTree());

            // The selection is restored only after Items holds the new tree, so
            // RestoreOrSelectFirst matches against the rebuilt nodes; it runs through the current
            // thread's dispatcher at Render priority.
            Dispatcher.CurrentDispatcher.Invoke(() =>
            {
                TreeSelectionHelper.RestoreOrSelectFirst(SelectedItems, Items);
            }, DispatcherPriority.Render);
            RaisePropertyChanged(nameof(IsNewCategoryExist));
        }

        private List<ComponentTypeViewModel> BuildComponentTypeTree()
        {
            var rootList = new List<ComponentTypeViewModel>();
            // Only libraries of kind eComponent take part; every other library is ignored for this
            // tree.
            var sourceLib = migratorService.GetLibraryListToProcess()
                    .Where(lib => lib.Kind == TLibraryKind.eComponent).ToList();

            // With no component libraries the tree is empty, and there is no root node either.
            if (!sourceLib.Any())
            {
                return rootList;
            }

            // Flat map from full category path id to its accumulated data; it is turned into the
            // nested view-model tree only after all components have been seen.
            var categories = new Dictionary<string, ItemWithParentId<string>>();

            // These local handlers are shared by every node and always raise the event with this
            // browser as sender, so listeners act on the current selection rather than on the node
            // that asked.
            void HandleChangeTypeRequested()
            {
                SelectedTypesChangeTypeRequested?.Invoke(this, System.EventArgs.Empty);
            }
            void HandleExcludeRequested()
            {
                SelectedTypesExcludeRequested?.Invoke(this, System.EventArgs.Empty);
            }
            void HandleIncludeRequested()
            {
                SelectedTypesIncludeRequested?.Invoke(this, System.EventArgs.Empty);
            }

            // The root's count and violations include only non-skipped components, including those
            // with no type name that get no category.
            var totalCount = 0;
            var rootViolations = new HashSet<ViolationPair>();

            foreach (var lib in sourceLib)
            {
                foreach (var component in lib.ComponentList)
                {
                    // A deferred query, evaluated again each time it is enumerated: once for the
                    // root set and once per path element in AddCategory.
                    var componentViolations = component.ViolationList.Select(v => new ViolationPair
                    {
                        Level = v.Level,
                        Description = v.ShortDescription,
                    });
                    if (!component.IsSkipped)
                    {
                        totalCount++;
                        rootViolations.UnionWith(componentViolations);
                    }

                    // Components without a type name stop here, after being counted at the root.
                    if (string.IsNullOrEmpty(component.ComponentTypeName)) continue;

                    var category = ComponentCategoryMapper.CategoryFromType(component.ComponentTypeName);

                    // A skipped component still creates its category entries, with a count of 0,
                    // so its category appears in the tree.
                    AddCategory(category, component.IsSkipped, componentViolations, lib.CategoryIsNew);
                }
            }

            var rootVm = new ComponentTypeViewModel(
                HandleChangeTypeRequested,
                HandleExcludeRequested,
                HandleIncludeRequested)
            {
                Title = DxRes.ComponentType_TreeRootName,
                Id = string.Empty,
                ComponentCount = totalCount,
                ViolationSummary = new ViolationSummaryViewModel(rootViolations)
            };
            // The root is always the only top-level item; all categories hang beneath it.
            rootList.Add(rootVm);

            GenerateVmTree(rootVm, categories.Values);

            // Adds one component to every element that ComponentTypePathHelper.Split yields for
            // its path, so a parent's count includes its subcategories. Example: non-skipped X in
            // subcategory C of P, and non-skipped Y in P itself, give P a count of 2 and C a count
            // of 1. IsNew is taken from the first component that creates an entry and is not
            // changed later.
            void AddCategory(string categoryPath, bool isComponentSkiped, IEnumerable<ViolationPair> componentViolations, bool categoryIsNew)
            {
                foreach (var pathElement in ComponentTypePathHelper.Split(categoryPath))
                {
                    var id = ComponentTypePathHelper.Concat(pathElement.ParentId, pathElement.Name);
                    if (categories.TryGetValue(id, out var category))
                    {
                        if (!isComponentSkiped)
                        {
                            category.Count++;
                            category.Violations.UnionWith(componentViolations);
                        }
                    }
                    else
                    {
                        categories[id] = new ItemWithParentId<string>
                        {
                            Name = pathElement.Name,
                            Id = id,
                            ParentId = pathElement.ParentId,
                            Count = isComponentSkiped ? 0 : 1,
                            Violations = new HashSet<ViolationPair>(isComponentSkiped ? Enumerable.Empty<ViolationPair>() : componentViolations),
                            IsNew = categoryIsNew
                        };

                    }
                }
            }

            // Recursively attaches, in name order, each flat item whose ParentId equals the
            // parent's Id. Each call scans the whole flat collection, and the recursion is as deep
            // as the deepest category path.
            void GenerateVmTree(ComponentTypeViewModel parentVm, ICollection<ItemWithParentId<string>> flatSource)
            {
                foreach (var item in flatSource
                        .Where(item => parentVm.Id == item.ParentId)
                        .OrderBy(item => item.Name))
                {
                    var newNode = new ComponentTypeViewModel(
                        HandleChangeTypeRequested,
                        HandleExcludeRequested,
                        HandleIncludeRequested)
                    {
                        Title = item.Name,
                        Id = item.Id,
                        ComponentCount = item.Count,
                        IsNew = item.IsNew,
                        ViolationSummary = new ViolationSummaryViewModel(item.Violations)
                    };
                    parentVm.Children.Add(newNode);

                    GenerateVmTree(newNode, flatSource);
                }
            }

            return rootList;
        }

        private void SelectedItems_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Forwards the collection as sender, not this browser.
            SelectionChanged?.Invoke(sender, System.EventArgs.Empty);
        }

        /// <summary>
        /// One category in the flat map before tree building: its own name, its full path id, its
        /// parent's id, the non-skipped component count and the merged violations.
        /// </summary>
        [DebuggerDisplay("{ParentId,nq}-> {Id,nq} ({Count})")]
        private class ItemWithParentId<T> where T: class
        {
            public T Name { get; set; }
            public T Id { get; set; }
            public T ParentId { get; set; }
            public int Count { get; set; }
            public HashSet<ViolationPair> Violations { get; set; }
            public bool IsNew { get; set; }
        }
    }
}
