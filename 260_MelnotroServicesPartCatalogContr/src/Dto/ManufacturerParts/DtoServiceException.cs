namespace Melnotro.Services.PartCatalog.Contracts.Dto.ManufacturerParts
{
    /// <summary>
    /// The error body the part catalog service returns, carried as the detail of a
    /// FaultException.
    /// </summary>
    public class DtoServiceException
    {
    }
}
