/*
 * Adds a required, non-empty search string to the paging, filter and options inherited from
 * PartSearchRequestBase.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartSearch
{
    public class PartSearchRequest: PartSearchRequestBase
    {
        [Required(AllowEmptyStrings = false)]
        public string SearchValue { get; set; }
    }
}
