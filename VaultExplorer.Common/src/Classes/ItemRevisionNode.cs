namespace VaultExplorer.Common.Classes
{
    /// <summary>
    /// A line of a revision's bill of materials as the explorer lists it: the item revision (or an
    /// unmanaged part), where it comes from, its designators, quantity and state.
    /// </summary>
    public class ItemRevisionNode
    {
        public string Vault { get; set; }

        public string VaultGUID { get; set; }

        public string ItemGUID { get; set; }

        public string RevisionGUID { get; set; }

        public string RevisionId { get; set; }

        public string ItemRevision { get; set; }

        public string Description { get; set; }

        public string Comment { get; set; }

        public string Designator { get; set; }

        public int Quantity { get; set; }

        public int RevisionLinkCount { get; set; }

        public string ContentTypeGUID { get; set; }

        public string State { get; set; }

        public string StateHtmlColor { get; set; }
    }
}
