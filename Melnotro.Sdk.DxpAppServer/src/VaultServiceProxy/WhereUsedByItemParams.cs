namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// Which page (Start, Limit) of the items using an item's revisions is asked for.
    /// </summary>
    public class WhereUsedByItemParams
    {
        public string ItemGuid { get; set; }

        public int Start { get; set; }

        public int Limit { get; set; }
    }
}
