namespace Melnotro.Alnevio.Dto
{
    public class SupplierComponent
    {
    }
}
