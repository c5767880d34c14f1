namespace Melnotro.Alnevio.Dto
{
    public class ManufacturerComponentDetail
    {
    }
}
