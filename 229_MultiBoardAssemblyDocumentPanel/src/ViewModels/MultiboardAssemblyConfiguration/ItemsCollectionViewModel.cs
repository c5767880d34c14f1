/*
 * Holds a typed list of child view models and passes Reload and Apply on to them, showing the list
 * to WPF through a default collection view that is made lazily. Every child is reloaded, but only
 * children that implement IEditableViewModel count for IsModified and receive Apply. Children that
 * do not implement IEditableViewModel are never treated as modified.
 */
using Melnotro.Controls.Wpf;
using MultiBoardAssembly.DocumentPanel.Contracts;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;

namespace MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyConfiguration
{
    public class ItemsCollectionViewModel<T> : MultiboardViewModelBase, IEditableViewModel where T : MultiboardViewModelBase
    {
        private ICollectionView collectionView;

        public ICollectionView Items => GetOrCreateCollectionView();

        private ICollectionView GetOrCreateCollectionView()
        {
            // The view is created on the first read of Items and then cached, so Reload refreshes
            // it only if something has already read Items.
            if (this.collectionView == null)
            {
                this.collectionView = CollectionViewSource.GetDefaultView(this.Collection);
            }

            return this.collectionView;
        }

        /// <summary>
        /// Set collection of child view models.
        /// </summary>
        public void SetViewModels(IEnumerable<T> source)
        {
            // Clearing and refilling run inside the collection's change-event suppression block,
            // which ends when the using block disposes it. An empty source leaves the list empty.
            using (this.Collection.DeclareSuppressChangeEventsBlock())
            {
                this.Collection.Clear();
                foreach (var viewModel in source)
                {
                    this.Collection.Add(viewModel);
                }
            }
        }

        /// <summary>
        /// Determines if is something is changed.
        /// </summary>
        public bool IsModified => this.Collection.OfType<IEditableViewModel>().Any(c => c.IsModified);

        /// <summary>
        /// Reset all data to stored state.
        /// </summary>
        public override void Reload()
        {
            foreach (var viewModel in this.Collection)
            {
                viewModel.Reload();
            }

            // Refreshed after every child has reloaded, so a bound view re-reads the items;
            // skipped while no view exists.
            this.collectionView?.Refresh();
        }

        /// <summary>
        /// Apply all changes to stored data.
        /// </summary>
        public void Apply()
        {
            foreach (var viewModel in this.Collection.OfType<IEditableViewModel>())
            {
                viewModel.Apply();
            }
        }

        protected ObservableItemsCollection<T> Collection { get; } = new ObservableItemsCollection<T>();
    }
}
