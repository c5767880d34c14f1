/*
 * Builds the visible multiboard tree from a flat list of nodes. Each node is linked to its parent
 * through the ParentId and Id values. Setting Filter rebuilds the tree, keeping only nodes whose
 * caption contains the filter text, compared without regard to case. Every kept node gets its kept
 * children. Kept nodes that have no parent, or whose parent was filtered out, are promoted to
 * RootItems. The three "Add" commands are exposed both as properties and as context-menu entries.
 */
using Melnotro.Controls.Wpf;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Melnotro.OptionsPages.Service.ViewModels.MutliboardAssembly
{
    /// <summary>
    /// Holds only a self-typed Children collection and is not used by the tree view model.
    /// </summary>
    public class TestViewModel : Designer.InteractiveProperties.Views.BaseViewModel
    {
        public ObservableItemsCollection<TestViewModel> Children { get; }

        public TestViewModel()
        {
            Children = new ObservableItemsCollection<TestViewModel>();
        }
    }

    public class MultiboardTreeViewModel : Designer.InteractiveProperties.Views.BaseViewModel
    {
        private string filter;
        /// <summary>
        /// Setting this rebuilds the hierarchy at once; null or empty shows every item.
        /// </summary>
        public string Filter
        {
            get => filter;
            set
            {
                filter = value;
                UpdateHierarchy();
            }
        }

        public MultiboardTreeViewModel(IEnumerable<IMultiboardAssemblyTreeItemViewModel> viewModels)
        {
            AddMultiboardCommand = new SimpleCommand(ExecuteAddMutiboard, CanAddMultiboard);
            AddSubAssemblyCommand = new SimpleCommand(ExecuteAddSubAssemblyCommand, CanAddSubAssemblyCommand);
            AddComponentCommand = new SimpleCommand(ExecuteAddComponentCommand, CanAddComponentCommand);

            // The menu entries wrap the same command instances that are exposed below, so the menu
            // and any direct bindings share their can-execute state.
            ContextCommands = new ObservableItemsCollection<MultiboardAssemblyContextCommandViewModel>(
                new MultiboardAssemblyContextCommandViewModel("Add Multiboard", AddMultiboardCommand),
                new MultiboardAssemblyContextCommandViewModel("Add SubAssembly", AddSubAssemblyCommand),
                new MultiboardAssemblyContextCommandViewModel("Add Component", AddComponentCommand));

            Items = new ObservableItemsCollection<IMultiboardAssemblyTreeItemViewModel>(viewModels);
            RootItems = new ObservableItemsCollection<IMultiboardAssemblyTreeItemViewModel>();
            UpdateHierarchy();
        }

        /// <summary>
        /// Flat source list; RootItems and each node's Children are derived from it.
        /// </summary>
        public ObservableItemsCollection<IMultiboardAssemblyTreeItemViewModel> Items { get; }
        public ObservableItemsCollection<IMultiboardAssemblyTreeItemViewModel> RootItems { get; }
        public ObservableItemsCollection<MultiboardAssemblyContextCommandViewModel> ContextCommands { get; }

        public ICommand AddMultiboardCommand { get; }
        public ICommand AddSubAssemblyCommand { get; }
        public ICommand AddComponentCommand { get; }

        #region Commands
        private bool CanAddMultiboard() => true;
        private void ExecuteAddMutiboard()
        {
        }

        private bool CanAddSubAssemblyCommand() => true;
        private void ExecuteAddSubAssemblyCommand()
        {
        }

        private bool CanAddComponentCommand() => true;
        private void ExecuteAddComponentCommand()
        {
        }
        #endregion

        private void UpdateHierarchy()
        {
            // Upper-casing both sides makes the match case-insensitive: the filter "arm" matches
            // the caption "Left Arm".
            string filterMask = Filter?.ToUpper();

            IMultiboardAssemblyTreeItemViewModel[] filteredItems = Items
                .Where(i => string.IsNullOrEmpty(Filter) || i.Caption.ToUpper().Contains(filterMask))
                .ToArray();

            // Groups the kept nodes by parent id, so the children of a node come from a single
            // lookup by its Id; a null ParentId is grouped under a null key.
            var lookup = filteredItems.ToLookup(c => c.ParentId);

            foreach (IMultiboardAssemblyTreeItemViewModel item in filteredItems)
            {
                // Suppressing events while clearing and refilling avoids one notification per add.
                using (item.Children.DeclareSuppressChangeEventsBlock())
                {
                    item.Children.Clear();
                    if (lookup.Contains(item.Id))
                    {
                        foreach (IMultiboardAssemblyTreeItemViewModel child in lookup[item.Id])
                        {
                            item.Children.Add(child);
                        }
                        continue;
                    }
                }
            }

            using (RootItems.DeclareSuppressChangeEventsBlock())
            {
                RootItems.Clear();

                // Nodes with no ParentId become roots, as does a child whose parent was filtered out.
                foreach (IMultiboardAssemblyTreeItemViewModel item in filteredItems.Where(i => string.IsNullOrEmpty(i.ParentId)
                    || !filteredItems.Any(p => p.Id == i.ParentId)))
                {
                    RootItems.Add(item);
                }
            }
        }
    }
}
