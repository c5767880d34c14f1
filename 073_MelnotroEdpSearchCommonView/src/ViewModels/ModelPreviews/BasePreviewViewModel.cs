/*
 * Provides the shared base for preview view models that show a list of previews of type T, which
 * is loaded through an async lazy source. The constructor stores the lazy source, the two flags,
 * the selected pins and the update callback, and builds ConfigureVisibleCommand. Derived classes
 * implement visibility, host height, selection and showing, and read the list through
 * GetPreviewsAsync. IsLoaded, HasModels and Error go through Set, so bound views see each change.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.Interfaces.Gui;
using Melnotro.Common.Wpf;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;
using Melnotro.Edp.UI.Interfaces;

namespace Melnotro.Edp.Search.Common.View.ViewModels.ModelPreviews
{
    public abstract class BasePreviewViewModel<T> : NotifyPropertyChangedBase, IPreviewViewModel, IDisposable where T : Preview
    {
        private readonly AsyncLazy<IList<T>> getPreviewsAsync;
        private readonly Action updatePreviews;
        private bool isLoaded;
        private bool hasModels;
        private string error;

        public abstract bool IsConfiguredVisible { get; set; }
        public abstract double HostHeight { get; set; }
        public abstract int SelectedIndex { get; }
        public abstract void Show();
        public abstract Task ShowAsync();
        public virtual void Dispose()
        {
        }

        /// <summary>
        /// This is null when the constructor received no lazy source, so derived classes must check
        /// for null before awaiting it.
        /// </summary>
        protected Task<IList<T>> GetPreviewsAsync => getPreviewsAsync?.Value;

        public BasePreviewViewModel(
            AsyncLazy<IList<T>> getPreviewsAsync,
            bool isManaged, 
            bool isServerModel,
            ISelectedPinsHost selectedPinsHost, 
            Action updatePreviews,
            ICommand startDragDropCommand)
        {
            this.getPreviewsAsync = getPreviewsAsync;
            IsManaged = isManaged;
            IsServerModel = isServerModel;
            // SelectedPins stays null when no host is passed, so bindings and derived code must
            // allow for a missing collection.
            SelectedPins = selectedPinsHost?.SelectedPins;
            this.updatePreviews = updatePreviews;
            StartDragDropCommand = startDragDropCommand;
            ConfigureVisibleCommand = new RelayCommand<bool>(ConfigureVisible);
        }

        public bool IsLoaded
        {
            get => isLoaded;
            set=> Set(ref isLoaded, value);
        }

        public bool HasModels
        {
            get => hasModels;
            set => Set(ref hasModels, value);
        }

        public string Error
        {
            get => error; 
            set=> Set(ref error, value);
        }

        public ICommand ConfigureVisibleCommand { get; }

        public bool IsManaged { get; }

        public ObservableCollectionEx<string> SelectedPins { get; }

        public ICommand StartDragDropCommand { get; }

        public bool IsServerModel { get; }

        /// <summary>
        /// The value goes through the abstract setter and is then read back, so the callback runs
        /// only if the derived class now reports true. For example, passing false never refreshes
        /// the previews, and neither does a setter that ignores the value.
        /// </summary>
        private void ConfigureVisible(bool value)
        {
            IsConfiguredVisible = value;
            if (updatePreviews!=null && IsConfiguredVisible)
            {
                updatePreviews();
            }
        }
    }
}
