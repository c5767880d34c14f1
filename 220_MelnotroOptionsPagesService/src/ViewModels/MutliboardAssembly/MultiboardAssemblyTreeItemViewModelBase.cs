/*
 * Provides the shared tree-node behaviour for the multiboard assembly view models. Lock and
 * visibility flags are stored on the wrapped data record, while expansion and selection are held
 * only in the view model. Each node exposes the Id and ParentId of its record. It also holds a
 * Children collection, which the tree view model fills from those ids. A right-click command is
 * routed to virtual methods that subclasses may override.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Designer.InteractiveProperties.Views;
using Melnotro.OptionsPages.Service.Models.MultiboardAssembly;
using System.Windows;
using System.Windows.Input;

namespace Melnotro.OptionsPages.Service.ViewModels.MutliboardAssembly
{
    public abstract class MultiboardAssemblyTreeItemViewModelBase<T> : BaseViewModel, IMultiboardAssemblyTreeItemViewModel
        where T : MultiboardAssemblyDataBase
    {
        public abstract string Caption { get; set; }
        protected T DataModel { get; }

        /// <summary>
        /// View-only state; unlike IsLocked and IsVisible, it is not written to the data record and
        /// is lost when the node is recreated.
        /// </summary>
        private bool isExpanded = false;
        public bool IsExpanded
        {
            get => isExpanded;
            set
            {
                isExpanded = value;
                OnPropertyChanged(nameof(IsExpanded));
            }
        }

        public bool IsLocked
        {
            get => DataModel.IsLocked;
            set
            {
                DataModel.IsLocked = value;
                OnPropertyChanged(nameof(IsLocked));
            }
        }

        public bool IsVisible
        {
            get => DataModel.IsVisible;
            set
            {
                DataModel.IsVisible = value;
                OnPropertyChanged(nameof(IsVisible));
            }
        }

        private bool isSelected = false;
        public bool IsSelected
        {
            get => isSelected;
            set
            {
                isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        /// <summary>
        /// The command's delegates point at virtual methods, so a subclass override is what runs
        /// when the command fires.
        /// </summary>
        public ICommand MouseRightButtonDownCommand { get; }
        protected virtual void ExecuteMouseRightButtonDown()
        {
        }
        protected virtual bool CanExecuteMouseRightButtonDown() => true;

        public string Id => DataModel.Id;
        public string ParentId => DataModel.ParentId;
        /// <summary>
        /// Starts empty; MultiboardTreeViewModel.UpdateHierarchy clears and refills it each time
        /// the filter changes.
        /// </summary>
        public ObservableItemsCollection<IMultiboardAssemblyTreeItemViewModel> Children { get; }

        protected MultiboardAssemblyTreeItemViewModelBase(T dataModel)
        {
            MouseRightButtonDownCommand = new SimpleCommand(ExecuteMouseRightButtonDown, CanExecuteMouseRightButtonDown);
            Children = new ObservableItemsCollection<IMultiboardAssemblyTreeItemViewModel>();
            // DataModel is assigned after the command is built, but the command only reads it when
            // invoked, so the order is harmless.
            DataModel = dataModel;
        }
    }
}
