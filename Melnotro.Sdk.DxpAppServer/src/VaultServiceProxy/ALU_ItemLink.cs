namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A link from an item to a child item.
    /// </summary>
    public class ALU_ItemLink : ALU_Object
    {
        public string ParentItemGUID { get; set; }

        public string ChildItemGUID { get; set; }
    }
}
