/*
 * Declares sync and async part-choice searches by manufacturer and part number, both returning
 * PartChoiceSearchResult.
 */
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;
using System.Threading.Tasks;

namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;

public interface IPartChoiceSearchManager
{
    PartChoiceSearchResult Search(PartChoiceSearchRequest request);

    Task<PartChoiceSearchResult> SearchAsync(PartChoiceSearchRequest request);
}
