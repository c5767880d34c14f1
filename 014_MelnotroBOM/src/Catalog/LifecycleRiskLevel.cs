namespace Melnotro.BOM.Catalog
{
    /// <summary>
    /// Risk grades spaced by ten; Unknown stays zero, so an unset value reads as Unknown.
    /// </summary>
    public enum LifecycleRiskLevel
    {
        Unknown,
        NoRisk = 10,
        Medium = 20,
        High = 30,
        // The ActiveBOM server's (004) names for the levels above, and the level of an obsolete part.
        Normal = NoRisk,
        Warning = Medium,
        Error = High,
        Obsolete = 40
    }
}
