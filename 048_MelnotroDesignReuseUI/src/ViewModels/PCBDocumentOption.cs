namespace Melnotro.DesignReuse.UI.ViewModels
{
    /// <summary>
    /// A PCB model of a reuse item offered for choice, tagged with the item's revision.
    /// </summary>
    public class PCBDocumentOption
    {
        public string ReuseItemRevisionId { get; set; }

        public SnippetViewModel ItemModel { get; set; }
    }
}
