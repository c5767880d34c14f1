/*
 * Asks by component GUIDs, given as a string array.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartChoices
{
    public class GetPartChoicesByMultipleComponentIdsRequest
    {
        public string[] ComponentGuids { get; set; }
    }
}
