namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A link from a revision to a child revision (a component's symbol, footprint, model ...),
    /// with the link's own data (JSON, e.g. the footprint's index and pin map).
    /// </summary>
    public class ALU_ItemRevisionLink : ALU_Object
    {
        public string ParentItemRevisionGUID { get; set; }

        public string ChildItemRevisionGUID { get; set; }

        public string Data { get; set; }
        public string ParentVaultGUID { get; set; }
        public string ChildVaultGUID { get; set; }
        public string LinkTypeGUID { get; set; }
        public System.Collections.Generic.List<ALU_ItemRevisionLinkParameter> LinkParameters { get; set; } = new System.Collections.Generic.List<ALU_ItemRevisionLinkParameter>();
    }
}
