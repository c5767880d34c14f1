using System.Collections.Generic;

namespace Melnotro.Designer.InteractiveProperties.Contracts.ViewModels
{
    /// <summary>
    /// The interactive properties panel's registry of view models other plug-ins bring (for the data
    /// objects of their own objects, e.g. a comment's drawing).
    /// </summary>
    public interface IExternalViewModelsRegistry
    {
        void RegisterExternalViewModels(IEnumerable<IViewModel> viewModels);
    }
}
