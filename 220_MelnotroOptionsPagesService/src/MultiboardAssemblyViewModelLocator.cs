/*
 * Exposes a design-mode multiboard tree view model as a read-only property, created once when the
 * locator is constructed.
 */
using Melnotro.OptionsPages.Service.ViewModels.MutliboardAssembly;

namespace Melnotro.OptionsPages.Service
{
    public class MultiboardAssemblyViewModelLocator
    {
        public MultiboardTreeViewModel MultiboardTreeViewModelDesignMode { get; } = new MutiboardTreeViewModelDesignMode();
    }
}
