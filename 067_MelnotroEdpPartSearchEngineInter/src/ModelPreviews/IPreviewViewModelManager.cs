/*
 * Creates preview view models for a component's symbols, footprints and simulation models. Each
 * method takes the data as an AsyncLazy rather than a ready value, plus the parent view model, an
 * update callback, a drag-drop command and an untyped shared appearance object; only the
 * simulation method takes a list of SimPreview instead of ComponentDetails.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Melnotro.Common.Wpf;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;
using Melnotro.Edp.Search.Common.Interfaces.Gui;

namespace Melnotro.Edp.PartSearch.Engine.Interfaces.ModelPreviews
{
    public interface IPreviewViewModelManager
    {
        IPreviewViewModel CreateSymbolPreviewViewModel(AsyncLazy<ComponentDetails> getDetailsAsync, object parentViewModel, System.Action updatePreviews, ICommand startDragDropCommand, object sharedAppearance);

        IPreviewViewModel CreateFootprintsPreviewViewModel(AsyncLazy<ComponentDetails> getDetailsAsync, object parentViewModel, System.Action updatePreviews, ICommand startDragDropCommand, object sharedAppearance);

        IPreviewViewModel CreateSimulationPreviewViewModel(AsyncLazy<IList<SimPreview>> getDetailsAsync, object parentViewModel, System.Action updatePreviews, ICommand startDragDropCommand, object sharedAppearance);
    }
}
