/*
 * Supplies a design-mode options collection view model created without a repository or window.
 */
using Melnotro.InternalOptions.Service.ViewModel;

namespace Melnotro.InternalOptions.Service
{
    public class ViewModelLocator
    {
        public object InternalOptionsViewModelDesignMode { get; } = new InternalOptionCollectionViewModelDesignMode();
    }
}
