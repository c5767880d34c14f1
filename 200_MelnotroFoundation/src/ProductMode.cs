/*
 * The three product modes the runtime environment can resolve to.
 */
namespace Melnotro.Foundation
{
    public enum ProductMode
    {
        Cloud,
        A365,
        Evs
    }
}
