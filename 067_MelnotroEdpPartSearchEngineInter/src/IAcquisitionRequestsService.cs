/*
 * Keeps manufacturer parts under string ids from NewRequest, handed back and removed by id.
 */
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSearch.Engine.Interfaces
{
    public interface IAcquisitionRequestsService
    {
        string NewRequest(ManufacturerPart part);
        ManufacturerPart GetAndRemoveRequestData(string requestId);
    }
}
