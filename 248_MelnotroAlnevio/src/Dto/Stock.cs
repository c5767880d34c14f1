/*
 * A stock type that declares no members, so its instances hold no data.
 */
namespace Melnotro.Alnevio.Dto
{
    public class Stock
    {
    }
}
