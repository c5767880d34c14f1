/*
 * Carries one integer count, which is zero on a new instance.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices
{
    public class PartChoicesCountResponse
    {
        public int PartChoicesCount { get; set; }
    }
}
