namespace Melnotro.Alnevio.Dto
{
    public class ResponseManufacturerComponentsForMelnotroEx
    {
    }
}
