/*
 * Base tree item that wraps a data object. Selection, visibility, name and ids are read from and
 * written to that object, while expansion and the child list live in the view model. SetChildren
 * replaces the children wholesale, and they are shown through a sorted collection view created on
 * first access. Subclasses change the order by overriding CompareChildren and can extend the
 * caption and visibility. UpdateObjectState lets the tree push host-side changes so that bindings
 * refresh. LayerListViewModel and NetClassViewModel use the base behaviour unchanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Data;
using Melnotro.Controls.Wpf;
using Melnotro.Designer.MultiBoardAssembly.Contracts;
using MultiBoardAssembly.DocumentPanel.Contracts;
using MultiBoardAssembly.DocumentPanel.Helpers;
using RT_MBA.Controller;
using RT_MBA.DataModel;

namespace MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyTree
{
    /// <summary>
    /// An item of the assembly tree over its data object: its caption is the object's name, its
    /// visibility the object's, and its children are shown sorted by CompareChildren (captions in
    /// alphanumeric order unless a kind of item orders them otherwise).
    /// </summary>
    public abstract class AssemblyTreeItemViewModelBase : NotifyPropertyChangedBase, IAssemblyTreeItemViewModel
    {
        /// <summary>Appended to the caption of an item whose object is hidden.</summary>
        protected const string HiddenItemSuffix = " (hidden)";

        /// <summary>
        /// Never replaced, only cleared and refilled, so the collection view built over it stays
        /// valid.
        /// </summary>
        private readonly ObservableCollection<IAssemblyTreeItemViewModel> children = new ObservableCollection<IAssemblyTreeItemViewModel>();
        /// <summary>
        /// Built lazily by ChildrenView and then kept for the item's lifetime.
        /// </summary>
        private ICollectionView childrenView;
        private bool isExpanded;

        protected AssemblyTreeItemViewModelBase(IAssemblyTreeViewModel parentTreeViewModel, IDataObject dataModel)
        {
            ParentTreeViewModel = parentTreeViewModel;
            DataObject = dataModel;
        }

        protected IAssemblyTreeViewModel ParentTreeViewModel { get; }

        public IDataObject DataObject { get; }

        public bool IsExpanded
        {
            get => isExpanded;
            set => Set(ref isExpanded, value);
        }

        public bool IsSelected
        {
            get => DataObject.IsSelected;
            set
            {
                // Returns early on an equal value, so writing the same selection raises no change
                // notification.
                if (DataObject.IsSelected == value)
                    return;
                DataObject.IsSelected = value;
                OnPropertyChanged();
            }
        }

        public virtual bool IsVisible
        {
            get => DataObject.IsVisible;
            set
            {
                if (DataObject.IsVisible == value)
                    return;
                DataObject.IsVisible = value;
                OnPropertyChanged();
                // Caption is raised too, since a caption may depend on visibility through
                // HiddenItemSuffix.
                OnPropertyChanged(nameof(Caption));
            }
        }

        public virtual string Caption
        {
            get => DataObject.Name;
            set
            {
                // Unlike the other setters, this one has no equality check, so every write
                // notifies.
                DataObject.Name = value;
                OnPropertyChanged();
            }
        }

        public Guid Id => DataObject.Id;

        public Guid ParentId => DataObject.ParentId;

        public IEnumerable<IAssemblyTreeItemViewModel> ChildrenCollection => children;

        public ICollectionView ChildrenView
        {
            get
            {
                if (childrenView == null)
                {
                    var view = new ListCollectionView(children);
                    // The comparer calls the virtual CompareChildren, so a subclass override takes
                    // effect in the view. The casts rely on the collection holding only
                    // IAssemblyTreeItemViewModel items, which its element type ensures.
                    view.CustomSort = Comparer<object>.Create((a, b) =>
                        CompareChildren((IAssemblyTreeItemViewModel)a, (IAssemblyTreeItemViewModel)b));
                    childrenView = view;
                }
                return childrenView;
            }
        }

        public void SetChildren(IEnumerable<IAssemblyTreeItemViewModel> children, bool isFilter)
        {
            // The old children are dropped first, so afterwards the list holds exactly the given
            // items. An empty sequence just empties the item.
            this.children.Clear();
            foreach (var child in children)
                this.children.Add(child);

            // While a filter is active the matches are shown opened out.
            if (isFilter && this.children.Count > 0)
                IsExpanded = true;
        }

        /// <summary>
        /// Acts only on visibility changes; other state kinds are ignored unless a subclass
        /// overrides this.
        /// </summary>
        public virtual void UpdateObjectState(TMBAObjectStateKind stateKind)
        {
            if (stateKind == TMBAObjectStateKind.MBA_OSC_IS_VISIBLE)
            {
                OnPropertyChanged(nameof(IsVisible));
                OnPropertyChanged(nameof(Caption));
            }
        }

        /// <summary>
        /// Any change to the core object refreshes only the caption.
        /// </summary>
        public virtual void UpdateObjectState(IMBA_CoreObjectDataModel source)
        {
            OnPropertyChanged(nameof(Caption));
        }

        protected virtual int CompareChildren(IAssemblyTreeItemViewModel item1, IAssemblyTreeItemViewModel item2)
        {
            return AlphanumComparer.AlphanumCompare(item1.Caption, item2.Caption);
        }
    }

    /// <summary>The list of a board's layers, under its PCB base.</summary>
    public class LayerListViewModel : AssemblyTreeItemViewModelBase
    {
        public LayerListViewModel(IAssemblyTreeViewModel parentTreeViewModel, IDataObject dataModel) : base(parentTreeViewModel, dataModel)
        {
        }
    }

    /// <summary>A net class, listed before the nets under the net list.</summary>
    public class NetClassViewModel : AssemblyTreeItemViewModelBase
    {
        public NetClassViewModel(IAssemblyTreeViewModel parentTreeViewModel, IDataObject dataModel) : base(parentTreeViewModel, dataModel)
        {
        }
    }
}
