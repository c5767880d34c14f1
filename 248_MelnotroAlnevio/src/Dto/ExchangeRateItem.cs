/*
 * An exchange rate type that declares no members, so its instances carry no data.
 */
namespace Melnotro.Alnevio.Dto
{
    public class ExchangeRateItem
    {
    }
}
