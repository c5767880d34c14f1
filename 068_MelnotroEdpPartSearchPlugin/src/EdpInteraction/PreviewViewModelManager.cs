/*
 * Factory that builds the symbol, footprint and simulation preview view models from lazily loaded
 * data, behind the engine's preview interface. The parameters are typed as object, and each method
 * casts the parent view model to ISelectedPinsHost and the shared appearance to
 * SharedAppearanceViewModel. A non-null argument of another type throws InvalidCastException,
 * while null passes through the cast. The remaining constructor flags are fixed for each kind of
 * preview.
 */
using Melnotro.Common.Wpf;
using Melnotro.Edp.PartSearch.Engine.Interfaces.ModelPreviews;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;
using Melnotro.Edp.Search.Common.Interfaces.Gui;
using Melnotro.Edp.Search.Common.View.ViewModels.ModelPreviews;
using Melnotro.Edp.Search.Common.View.ViewModels.Wrappers;
using Melnotro.Edp.UI.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Melnotro.Edp.PartSearch.Plugin.EdpInteraction
{
    class PreviewViewModelManager : IPreviewViewModelManager
    {
        public IPreviewViewModel CreateSymbolPreviewViewModel(AsyncLazy<ComponentDetails> getDetailsAsync, object parentViewModel, Action updatePreviews, ICommand startDragDropCommand, object sharedAppearance)
            => new SymbolPreviewViewModel(getDetailsAsync, true, false, (ISelectedPinsHost)parentViewModel, updatePreviews, false,
                startDragDropCommand, (Search.Common.View.ViewModels.Details.SharedAppearanceViewModel)sharedAppearance);

        public IPreviewViewModel CreateFootprintsPreviewViewModel(AsyncLazy<ComponentDetails> getDetailsAsync, object parentViewModel, Action updatePreviews, ICommand startDragDropCommand, object sharedAppearance)
            => new FootprintsPreviewViewModel(getDetailsAsync, true, false, (ISelectedPinsHost)parentViewModel, updatePreviews, false,
                startDragDropCommand, (Search.Common.View.ViewModels.Details.SharedAppearanceViewModel)sharedAppearance);

        /// <summary>
        /// Unlike the other two, this one loads a list of simulation previews instead of component
        /// details and receives an empty string in place of the extra flag.
        /// </summary>
        public IPreviewViewModel CreateSimulationPreviewViewModel(AsyncLazy<IList<SimPreview>> getDetailsAsync, object parentViewModel, Action updatePreviews, ICommand startDragDropCommand, object sharedAppearance)
            => new SimModelPreviewViewModel(getDetailsAsync, true, false, string.Empty,
                (ISelectedPinsHost)parentViewModel, updatePreviews,
                startDragDropCommand, (Search.Common.View.ViewModels.Details.SharedAppearanceViewModel)sharedAppearance);
    }
}
