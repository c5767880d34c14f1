using System;
using System.ComponentModel;
using System.Windows.Data;
using Melnotro.Designer.SystemDesign.UI.Extensions;

namespace Melnotro.Designer.SystemDesign.UI.ViewModels
{
    /// <summary>
    /// A view model over a list of items and the view (grouping, filter) the window shows them in.
    /// </summary>
    public abstract class BaseItemsViewModel<T> : ViewModelBase, IViewModel
    {
        private ICollectionView itemsView;
        private T currentItem;

        public ObservableRangeCollection<T> Items { get; } = new ObservableRangeCollection<T>();

        /// <summary>
        /// Made on first use by GetDefaultView, so a derived class adds its grouping and filter there.
        /// </summary>
        public ICollectionView ItemsView => itemsView ??= GetDefaultView();

        public virtual T CurrentItem
        {
            get => currentItem;
            set
            {
                if (SetAndNotify(ref currentItem, value))
                {
                    OnCurrentItemChanged();
                }
            }
        }

        public virtual Type ExpectedType => typeof(object);

        protected virtual ICollectionView GetDefaultView()
        {
            return new ListCollectionView(Items);
        }

        protected virtual void OnCurrentItemChanged()
        {
        }

        public virtual void Initialize(object parameters)
        {
        }

        public virtual object GetResult()
        {
            return null;
        }
    }
}
