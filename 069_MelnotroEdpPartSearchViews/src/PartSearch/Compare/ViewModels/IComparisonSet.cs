namespace Melnotro.Edp.PartSearch.Views.PartSearch.Compare.ViewModels
{
    /// <summary>
    /// A set of parts compared side by side. No file of the tree calls a member on it.
    /// </summary>
    public interface IComparisonSet
    {
    }
}
