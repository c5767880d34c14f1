/*
 * Request body carrying the active flag to apply to a part source.
 */
namespace Melnotro.Services.PartCatalog.Contracts.Dto.PartSources
{
    public class ChangePartSourceStateRequest
    {
        public bool IsActive { get; set; }
    }
}
