namespace Melnotro.SupplyChain.Views
{
    /// <summary>
    /// How a supply value (stock, unit price, order quantity) is shown: plain, to be noticed, or
    /// failing.
    /// </summary>
    public enum ValueStatus
    {
        Neutral,
        Attention,
        Critical
    }
}
