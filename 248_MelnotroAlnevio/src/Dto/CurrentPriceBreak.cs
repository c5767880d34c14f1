namespace Melnotro.Alnevio.Dto
{
    public class CurrentPriceBreak
    {
    }
}
