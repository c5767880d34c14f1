/*
 * The designator to navigate to, pushed and popped through INavigationService.
 */
namespace Melnotro.VariantManager.Contracts.DataModel.Primitives.Navigating
{
    public class NavigationParameters
    {
        public string Designator { get; set; }
    }
}
