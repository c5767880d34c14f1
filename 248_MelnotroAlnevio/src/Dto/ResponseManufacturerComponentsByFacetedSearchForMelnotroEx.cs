namespace Melnotro.Alnevio.Dto
{
    public class ResponseManufacturerComponentsByFacetedSearchForMelnotroEx
    {
    }
}
