/*
 * Carries one PartChoicesMode value, which holds the enum's default until set.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices
{
    public class PartChoicesModeResponse
    {
        public PartChoicesMode Mode { get; set; }
    }
}
