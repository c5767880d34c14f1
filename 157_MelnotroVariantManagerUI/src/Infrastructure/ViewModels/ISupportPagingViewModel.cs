/*
 * Reports page size, current page and page count, all read-only.
 */
namespace Melnotro.VariantManager.UI.Infrastructure.ViewModels
{
    public interface ISupportPagingViewModel
    {
        int PageSize { get; }

        int CurrentPage { get; }

        int PageCount { get; }
    }
}
