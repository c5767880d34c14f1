namespace Melnotro.SupplyChain.Views
{
    /// <summary>
    /// How much a shown value asks for the user's attention: neutral, good, worth attention,
    /// critical, or unknown.
    /// </summary>
    public enum AttentionLevel
    {
        Neutral,
        Good,
        Attention,
        Critical,
        Unknown
    }
}
