using Melnotro.Infrastructure.Composition;

namespace Melnotro.LayerStackManager.UI.DefaultComponents.GenericStackupTechnology.Configuration
{
    internal static class Config
    {
        /// <summary>
        /// Registers the services of the generic technology's UI component in its own container.
        /// The view layout of its documents (an IViewLayoutService taking the document view model)
        /// is in no file of the tree, so nothing is registered for it (README, part 103).
        /// </summary>
        public static void SetupComponentContainer(GenericStackupTechnologyUIComponent component, IDIContainer container)
        {
        }
    }
}
