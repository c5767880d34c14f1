namespace Melnotro.Alnevio.Dto
{
    public class StockItem
    {
    }
}
