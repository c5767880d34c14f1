namespace Melnotro.Services.ComponentHealth.Contracts.DTO
{
    /// <summary>
    /// An area as listed by "areas/v2".
    /// </summary>
    public class DtoAreaAvailabilityV2 : DtoArea
    {
    }
}
