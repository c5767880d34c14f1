/*
 * Copies a component view model's name once, at construction, into a read-only property, so later
 * renames of that component are not reflected here.
 */
using Melnotro.Edp.ComponentSearch.View.ViewModels;

namespace Melnotro.Edp.ComponentSearch.View;

public class SimilarSearchCrumpViewModel
{
    public string CompomnentName { get; }

    public SimilarSearchCrumpViewModel(ComponentViewModel component)
    {
        CompomnentName = component.Name;
    }
}
