/*
 * Two abstract generic base view models that own a collection of entities and expose a lazily
 * built, cached collection view over it for binding. Assigning Items drops the cached view and
 * raises change notifications for both Items and ItemsView, so bindings read the new collection.
 * The single-type variant also picks a highlighter when constructed. The filtered variant builds a
 * new ListCollectionView instead of the shared default view.
 */
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Themes;
using Infrastructure.Messaging.Interfaces;
using System.Windows.Data;
using Melnotro.Controls.Wpf.Highlight;
using ConstraintsManager.Contracts.Undo;

namespace ConstraintsManager.UI.Infrastructure.ViewModels
{
    public abstract class BaseItemsViewModel<TEntity> : BaseItemViewModel<TEntity>, IItemsViewModel<TEntity>
    {
        private ObservableCollectionEx<TEntity> items;
        private ICollectionView itemsView;
        private IHighlighter currentHighlighter;

        /// <summary>
        /// This constructor leaves items and currentHighlighter null, which is why HasItems checks
        /// Items for null.
        /// </summary>
        protected BaseItemsViewModel()  { }

        protected BaseItemsViewModel(IMessenger messenger, IUndoManager undoManager)
            : base(messenger, undoManager)
        {
            items = new ObservableCollectionEx<TEntity>();
            // The highlighter keyed by "VHDL_" plus the current layout id is preferred; if it is
            // missing, the first registered one is used, or null when none is registered.
            var defaultHighlighterName = "VHDL_" + ThemeManager.LayoutId;
            currentHighlighter = HighlighterManager.Instance.Highlighters.TryGetValue(defaultHighlighterName, out var value)
                ? value 
                : HighlighterManager.Instance.Highlighters.Values.FirstOrDefault();
        }

        public ObservableCollectionEx<TEntity> Items
        {
            get => items;
            protected set
            {
                items = value;
                // The cache is cleared before ItemsView is raised, so the next read builds a view
                // over the new collection instead of returning the old one.
                itemsView = null;
                RaisePropertyChanged(nameof(Items));
                RaisePropertyChanged(nameof(ItemsView));
            }
        }

        public IHighlighter CurrentHighlighter
        {
            get => currentHighlighter;
            set
            {
                currentHighlighter = value;
                RaisePropertyChanged(nameof(CurrentHighlighter));
            }
        }

        /// <summary>
        /// False for both null and empty; the Items setter does not raise a change for this
        /// property.
        /// </summary>
        public bool HasItems => Items != null && Items.Count != 0;

        /// <summary>
        /// Built on first access and then cached; a later Items assignment drops the cached view,
        /// so it is built again over the new collection.
        /// </summary>
        public virtual ICollectionView ItemsView => itemsView ?? (itemsView = GetDefaultView());

        /// <summary>
        /// GetDefaultView returns the view WPF shares among bindings to the same collection, so
        /// sorting or filtering it reaches all of them.
        /// </summary>
        protected virtual ICollectionView GetDefaultView() => CollectionViewSource.GetDefaultView(Items);
    }

    public abstract class BaseItemsViewModel<TEntity, TFilter> : BaseItemViewModel<TEntity, TFilter>, IItemsViewModel<TEntity, TFilter>
    {
        private ICollectionView itemsView;
        private ObservableCollectionEx<TEntity> items;

        protected BaseItemsViewModel() { }
        
        protected BaseItemsViewModel(IMessenger messenger, IUndoManager undoManager)
            : base(messenger, undoManager)
        {
            items = new ObservableCollectionEx<TEntity>();
        }
        
        public virtual ObservableCollectionEx<TEntity> Items
        {
            get => items;
            set
            {
                items = value;
                itemsView = null;
                RaisePropertyChanged(nameof(Items));
                RaisePropertyChanged(nameof(ItemsView));
            }
        }

        public virtual ICollectionView ItemsView => itemsView ?? (itemsView = GetDefaultView());

        /// <summary>
        /// This view belongs to this view model alone and is built again after each Items
        /// assignment.
        /// </summary>
        protected virtual ICollectionView GetDefaultView() => new ListCollectionView(Items);
    }
}
