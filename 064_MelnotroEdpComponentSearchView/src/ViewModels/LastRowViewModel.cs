/*
 * Marks a grid row whose IsLastRow flag is always true.
 */
namespace Melnotro.Edp.ComponentSearch.View.ViewModels;

public class LastRowViewModel : IGridRow
{
    public bool IsLastRow => true;
}
