/*
 * Pushes and pops NavigationParameters, with a check for a navigation that is waiting.
 */
using Melnotro.VariantManager.Contracts.DataModel.Primitives.Navigating;

namespace Melnotro.VariantManager.Contracts.Services
{
    public interface INavigationService
    {
        void PushNavigateToComponentState(NavigationParameters navigation);

        NavigationParameters PopNavigateToComponentState();

        bool IsWaitingForNavigation();
    }
}
