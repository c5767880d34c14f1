/*
 * A value that carries a settable integer position, Index.
 */
namespace Melnotro.Edp.ComponentSearch.View.ViewModels
{
    public interface IIndexedValue
    {
        int Index { get; set; }
    }
}
