/*
 * Reads and updates an item revision's part choices, each operation offered in blocking and
 * Task-based forms sharing one request type.
 */
using System.Threading.Tasks;

namespace Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice
{
    public interface IPartChoiceManager : IPartSearchService
    {
        PartChoiceResult GetPartChoices(PartChoiceRequest request);

        Task<PartChoiceResult> GetPartChoicesAsync(PartChoiceRequest request);

        void UpdatePartChoices(PartChoiceUpdateRequest request);

        Task UpdatePartChoicesAsync(PartChoiceUpdateRequest request);
    }
}
