/*
 * Allowed value for a status field that also carries the status category it belongs to.
 */
namespace Melnotro.Comments.Contracts.Model;

public class AllowedStatusValueModel : AllowedValueModel
{
    public StatusCategoryModel StatusCategory { get; set; }
}
