/*
 * Drives the schematic symbol preview pane. Previews come from an AsyncLazy, given either directly
 * or derived from the Symbols of component details. ShowAsync loads once: it takes the first
 * preview and copies its name, Guid, description and harness flag. It then creates a symbol view
 * model and loads the preview's pattern and file path into it. Pane visibility and host height are
 * stored in a SharedAppearanceViewModel, and changes there are relayed as this object's own
 * property notifications. Load errors are stored in Error, not thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;

using Melnotro.Common.Wpf;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;
using Melnotro.Edp.Search.Common.View.Utils;
using Melnotro.Edp.Search.Common.View.ViewModels.Common;
using Melnotro.Edp.Search.Common.View.ViewModels.Details;
using Melnotro.Edp.Search.Common.X2.SimModelSupport;
using Melnotro.Edp.UI.Interfaces;
using Melnotro.Edp.UI.ViewModels;

namespace Melnotro.Edp.Search.Common.View.ViewModels.ModelPreviews
{
    public class SymbolPreviewViewModel : BasePreviewViewModel<SchPreview>
    {
        #region private fields
        private readonly SharedAppearanceViewModel sharedAppearance;
        private SchSymbolViewModel symbolViewModel;
        private string name;
        /// <summary>
        /// Starts true, and the details-based constructor never changes it.
        /// </summary>
        private bool isVisible = true;
        #endregion

        public bool IsVisible { get => isVisible; set => Set(ref isVisible, value); }

        public SymbolPreviewViewModel(
            AsyncLazy<IList<SchPreview>> lazyGetPreviews,
            bool isManaged,
            bool isServerModel,
            ISelectedPinsHost selectedPinsHost,
            Action updatePreviews,
            bool isPcbLib,
            bool canEdit,
            Action edit,
            ICommand startDragDropCommand,
            SharedAppearanceViewModel sharedAppearance,
            bool isVisible)
            : base(lazyGetPreviews, isManaged, isServerModel, selectedPinsHost, updatePreviews, startDragDropCommand)
        {
            IsPcbLib = isPcbLib;
            CanEdit = canEdit;
            EditSelectedCommand = new SimpleCommand(edit);
            // Checked before the subscription on the next line, so a null argument throws before
            // any handler is attached.
            this.sharedAppearance = sharedAppearance ?? throw new ArgumentNullException(nameof(sharedAppearance));
            sharedAppearance.PropertyChanged += SharedAppearance_PropertyChanged;
            IsVisible = isVisible;
            // Called in both constructors; LoadSymbolAsync later reads
            // SimCompGenerator.MakeAlways.
            SimCompGenerator.InitMakeAlways();
        }

        /// <summary>
        /// This constructor leaves CanEdit false and EditSelectedCommand null, because neither
        /// get-only property is assigned here.
        /// </summary>
        public SymbolPreviewViewModel(AsyncLazy<ComponentDetails> lazyGetDetails, bool isManaged, bool isServerModel,
            ISelectedPinsHost selectedPinsHost, Action updatePreviews, bool isPcbLib,
            ICommand startDragDropCommand, SharedAppearanceViewModel sharedAppearance)
            : base(lazyGetDetails != null ? new AsyncLazy<IList<SchPreview>>(async () => (await lazyGetDetails)?.Symbols) : null,
                  isManaged, isServerModel, selectedPinsHost, updatePreviews, startDragDropCommand)
        {
            this.IsPcbLib = isPcbLib;
            this.sharedAppearance = sharedAppearance ?? throw new ArgumentNullException(nameof(sharedAppearance));
            sharedAppearance.PropertyChanged += SharedAppearance_PropertyChanged;
            SimCompGenerator.InitMakeAlways();
        }
        #region Properties

        public SchSymbolViewModel SymbolViewModel { get => symbolViewModel; set => Set(ref symbolViewModel, value); }

        public string Name { get => name; set => Set(ref name, value); }

        /// <summary>
        /// Falls back to 0 until a symbol view model exists.
        /// </summary>
        public override int SelectedIndex => SymbolViewModel?.SelectedPartIndex ?? 0;

        public bool IsPcbLib { get; }

        public bool CanEdit { get; }
        public string Guid { get; private set; }
        public string Description { get; private set; }

        public bool IsHarnessConnectivity { get; private set; }

        /// <summary>
        /// These labels derive from IsHarnessConnectivity, so LoadSymbolAsync raises their
        /// notifications by hand.
        /// </summary>
        public string MenuItemHeader => IsHarnessConnectivity ? "Harness Wiring" : "Symbol";
        public string ShowLinkTitle => IsHarnessConnectivity ? "Show Harness Wiring" : "Show Symbol";

        public ICommand EditSelectedCommand { get; }
        #endregion

        #region public methods

        /// <summary>
        /// Being async void, callers cannot await it; use ShowAsync when completion or ordering
        /// matters.
        /// </summary>
        public override async void Show()
        {
            await ExecuteTaskAsync(ShowAsync).ConfigureAwait(true);
        }

        public override async Task ShowAsync()
        {
            // Once loaded, later calls return at once. IsLoaded is set after the load call
            // completes, whether or not any previews were found.
            if (IsLoaded)
                return;

            await ExecuteTaskAsync(LoadSymbolAsync, nameof(LoadSymbolAsync), true).ConfigureAwait(true);
            IsLoaded = true;
        }

        #endregion

        #region private methods
        private async Task LoadSymbolAsync()
        {
            try
            {
                if (GetPreviewsAsync == null)
                    return;

                // ConfigureAwait(true) resumes on the captured context, so the bound properties
                // below are set from it.
                var previews = await GetPreviewsAsync.ConfigureAwait(true);

                // A null or empty list returns with HasModels unchanged and no symbol view model
                // created.
                if (previews == null || previews.Count == 0)
                    return;

                // Only the first preview is shown; any others are ignored.
                var preview = previews.First();

                Name = preview.Name;
                Guid = preview.Guid;
                Description = preview.Description;
                IsHarnessConnectivity = preview.IsHarnessConnectivity;
                // Guid, Description and the harness flag are plain properties, so only the harness
                // flag and its two derived labels are announced here.
                OnPropertyChanged(nameof(IsHarnessConnectivity));
                OnPropertyChanged(nameof(MenuItemHeader));
                OnPropertyChanged(nameof(ShowLinkTitle));

                // A revision-aware view model is used only when MakeAlways is false, the preview
                // is managed and it has revision info; every other case gets the plain view model.
                if (!SimCompGenerator.MakeAlways && IsManaged && preview.RevisionInfo != null)
                {
                    SymbolViewModel = new SchSymbolRevisionViewModel(new RevisionInfoViewModel(preview.RevisionInfo));
                }
                else
                {
                    SymbolViewModel = new SchSymbolViewModel();
                }

                // The pin selection is handed over before the preview loads.
                SymbolViewModel.SelectedPins = SelectedPins;

                await SymbolViewModel.LoadPreviewAsync(new UI.Classes.PreviewInfo(preview.Pattern, preview.FilePath)).ConfigureAwait(false);

                // Reached only when the preview load finishes without throwing.
                HasModels = true;
            }
            catch (Exception exception)
            {
                // Any failure, including one in the await above, is reduced to an error message,
                // and HasModels is left as it was.
                Error = exception.GetErrorMessage();
            }
        }

        /// <summary>
        /// Reads and writes the shared ShowSymbol flag, so a change applies to every view model
        /// holding the same appearance object; assigning the current value does nothing.
        /// </summary>
        public override bool IsConfiguredVisible
        {
            get => sharedAppearance.ShowSymbol;
            set
            {
                if (sharedAppearance.ShowSymbol != value)
                {
                    sharedAppearance.ShowSymbol = value;
                    OnPropertyChanged(nameof(IsConfiguredVisible));
                }
            }
        }

        /// <summary>
        /// Backed by the shared SymbolHostHeight in the same way; assigning an unchanged value
        /// raises nothing.
        /// </summary>
        public override double HostHeight
        {
            get => sharedAppearance.SymbolHostHeight;
            set
            {
                if (sharedAppearance.SymbolHostHeight != value)
                {
                    sharedAppearance.SymbolHostHeight = value;
                    OnPropertyChanged(nameof(HostHeight));
                }
            }
        }

        /// <summary>
        /// Subscribed in both constructors; property names other than these two are ignored.
        /// </summary>
        private void SharedAppearance_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Height and visibility changes made elsewhere are relayed to this pane.
            if (e.PropertyName == nameof(SharedAppearanceViewModel.SymbolHostHeight))
            {
                OnPropertyChanged(nameof(HostHeight));
            }
            else if (e.PropertyName == nameof(SharedAppearanceViewModel.ShowSymbol))
            {
                OnPropertyChanged(nameof(IsConfiguredVisible));
            }
        }

        #endregion
    }
}
