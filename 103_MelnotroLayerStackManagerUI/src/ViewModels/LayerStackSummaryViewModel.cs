/*
 * A view model for a layer stack that adds no members of its own. Its two constructors forward the
 * parent, stack and template flag to LayerStackViewModel.
 */
using Melnotro.LayerStackManager;

namespace Melnotro.LayerStackManager.UI.ViewModels;

public class LayerStackSummaryViewModel : LayerStackViewModel
{
    public LayerStackSummaryViewModel(DocumentViewModelBase parentViewModel, ILayerStack stack, bool isTemplate)
		: base(parentViewModel, stack, isTemplate)
    {
    }

    public LayerStackSummaryViewModel(DocumentViewChildViewModelBase parentViewModel, ILayerStack stack, bool isTemplate)
		: base(parentViewModel, stack, isTemplate)
    {
    }
}
