namespace Melnotro.Dxp.Classes
{
    /// <summary>The host's document kinds as the panels compare them.</summary>
    public static class DocumentKind
    {
        public const string PCB = "PCB";
    }
}
