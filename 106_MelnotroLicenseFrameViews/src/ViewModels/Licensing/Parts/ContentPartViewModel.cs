/*
 * Base types for the parts hosted in the licensing view. The non-generic class declares the
 * contract the host drives: the main command with its label and visibility, LoadData, UnloadData,
 * UpdateData and the parent link. The generic class adds an observable item collection, a
 * collection view created on first use, and a current item that raises changing and changed events
 * around each assignment. Items starts as an empty collection, so it is never null unless a
 * derived type assigns null.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.License.FrameViews.Infrastructure.ViewModels;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.License.FrameViews.ViewModels.Licensing.Parts
{
    public abstract class ContentPartViewModel : ViewModelBase, IContentPartViewModel
    {
        public abstract ICommand MainCommand { get; }
        public abstract string MainCommandName { get; }
        public abstract bool IsMainCommandVisible { get; }
        public abstract Task LoadData();
        public abstract void UnloadData();
        public abstract IContentViewModel ParentViewModel { get; protected set; }

        public ContentPartViewModel(IMessenger messenger) : base(messenger)
        {
        }

        public abstract Task UpdateData(long updateCode);
    }

    /// <summary>
    /// TEntity must derive from NotifyPropertyChangedBase, so the entries in Items can raise their
    /// own property changes.
    /// </summary>
    public abstract class ContentPartViewModel<TEntity> : ContentPartViewModel, IItemsViewModel<TEntity>, IItemViewModel<TEntity>, IViewModel
        where TEntity : NotifyPropertyChangedBase
    {
        protected ContentPartViewModel(IMessenger messenger) : base(messenger)
        {            
            items = new ObservableCollectionEx<TEntity>();
        }

        #region IItemsViewModel<TEntity> Implementation (excluding events from this interface)
        private ObservableCollectionEx<TEntity> items;
        public virtual ObservableCollectionEx<TEntity> Items
        {
            get => items;
            set
            {
                items = value;
                RaisePropertyChanged(nameof(Items));
            }
        }

        /// <summary>
        /// False both when Items has been set to null and when it is empty.
        /// </summary>
        public bool HasItems => Items != null && Items.Count != 0;

        private System.ComponentModel.ICollectionView itemsView;
        /// <summary>
        /// Built on the first read and cached. Later reads return the same view even if Items has
        /// been reassigned since.
        /// </summary>
        public virtual System.ComponentModel.ICollectionView ItemsView => itemsView ?? (itemsView = GetDefaultView());
        #endregion

        /// <summary>
        /// The method sets a default view for items collection. Used to set the view manually in derived types that doesn't support
        /// default bindings by themselves, i.e. ListCollectionView, PagedCollectionView 
        /// </summary>
        /// <returns></returns>
        protected virtual System.ComponentModel.ICollectionView GetDefaultView()
        {
            // Returns the default view that WPF shares per collection, so other bindings to the
            // same collection share its current position, sorting and filtering.
            return System.Windows.Data.CollectionViewSource.GetDefaultView(Items);
        }

        #region IItemsViewModel<TEntity> Implementation (only events)
        public event System.EventHandler CurrentItemChanging;
        public event System.EventHandler CurrentItemChanged;
        #endregion

        #region IItemViewModel<TEntity> Implementation
        private TEntity currentItem;
        public virtual TEntity CurrentItem
        {
            get => currentItem;
            set
            {

                // CurrentItemChanging fires before the field is written, so handlers still read
                // the old item. CurrentItemChanged fires afterwards. Both fire on every
                // assignment, whatever Set does with an equal value.
                OnCurrentItemChanging();
                Set(ref currentItem, value);
                OnCurrentItemChanged();
            }
        }
        protected virtual void OnCurrentItemChanging()
        {
            // The null-conditional invoke skips the raise when nothing is subscribed.
            CurrentItemChanging?.Invoke(this, System.EventArgs.Empty);
        }

        protected virtual void OnCurrentItemChanged()
        {
            CurrentItemChanged?.Invoke(this, System.EventArgs.Empty);
        }
        #endregion
    }
}
