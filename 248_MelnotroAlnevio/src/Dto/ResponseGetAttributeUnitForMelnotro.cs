namespace Melnotro.Alnevio.Dto
{
    public class ResponseGetAttributeUnitForMelnotro
    {
    }
}
