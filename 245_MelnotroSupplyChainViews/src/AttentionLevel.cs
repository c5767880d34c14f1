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
        Unknown,
        // The ActiveBOM server's (004) names for the levels above, and its own level of a part not
        // recommended for new designs.
        Normal = Neutral,
        Information = Neutral,
        Informative = Neutral,
        Warning = Attention,
        Yellow = Attention,
        Error = Critical,
        Alarm = Critical,
        Red = Critical,
        NRFND = 5,
        // The part search views' (069) name for a value that needs no attention.
        None = Neutral
    }
}
