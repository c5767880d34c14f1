/*
 * Holds pending navigation requests on a stack, so the most recently pushed parameters are popped
 * first. IsWaitingForNavigation reports whether any request remains.
 */
using Melnotro.VariantManager.Contracts.Services;
using System.Collections.Generic;
using Melnotro.VariantManager.Contracts.DataModel.Primitives.Navigating;

namespace Melnotro.VariantManager.Services
{
    internal class NavigationService : INavigationService
    {
        private readonly Stack<NavigationParameters> navigationParameters = new();

        public void PushNavigateToComponentState(NavigationParameters navigation)
        {
            navigationParameters.Push(navigation);
        }

        public NavigationParameters PopNavigateToComponentState()
        {
            // Stack.Pop throws InvalidOperationException when the stack is empty, so callers check
            // IsWaitingForNavigation first.
            return navigationParameters.Pop();
        }

        public bool IsWaitingForNavigation()
        {
            return navigationParameters.Count > 0;
        }
    }
}
