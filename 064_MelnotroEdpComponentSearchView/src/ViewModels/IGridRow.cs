/*
 * Lets a grid row report whether it is the last row.
 */
namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    public interface IGridRow
    {
        bool IsLastRow { get; }
    }
}
