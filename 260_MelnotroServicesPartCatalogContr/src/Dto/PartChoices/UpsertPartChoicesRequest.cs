/*
 * Sends an array of PartChoiceChange entries in one request.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices
{
    public class UpsertPartChoicesRequest
    {
        public PartChoiceChange[] PartChoiceChanges { get; set; }
    }
}
