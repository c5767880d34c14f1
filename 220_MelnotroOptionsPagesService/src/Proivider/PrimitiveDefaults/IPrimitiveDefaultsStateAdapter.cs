/*
 * Loads primitive default values into a view model and writes them back.
 */
using Melnotro.Designer.InteractiveProperties.Contracts;
namespace Melnotro.OptionsPages.Service.Proivider.PrimitiveDefaults;

public interface IPrimitiveDefaultsStateAdapter
{
    void SetInitialState(IViewModel viewModel);

    void ApplyChanges(IViewModel viewModel);
}
