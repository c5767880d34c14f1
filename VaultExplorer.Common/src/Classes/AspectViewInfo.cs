namespace VaultExplorer.Common.Classes
{
    /// <summary>A revision aspect the explorer may show for a content type: its GUID (the aspect's name) and caption.</summary>
    public class AspectViewInfo
    {
        public string AspectGuid { get; set; }

        public string Caption { get; set; }
    }
}
