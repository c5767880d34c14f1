namespace Melnotro.Alnevio.Dto
{
    public class ManufacturerComponent
    {
    }
}
