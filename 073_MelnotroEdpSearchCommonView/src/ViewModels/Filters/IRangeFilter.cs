namespace Melnotro.Edp.Search.Common.View.ViewModels.Filters
{
    /// <summary>
    /// A filter of values within a range.
    /// </summary>
    public interface IRangeFilter
    {
        void ResetRange();
    }
}
