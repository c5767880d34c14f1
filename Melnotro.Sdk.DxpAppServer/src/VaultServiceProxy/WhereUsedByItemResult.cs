using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A page of the items using an item's revisions (with those revisions), their relations, how
    /// many such items there are in all and whether the user may see all of them.
    /// </summary>
    public class WhereUsedByItemResult
    {
        public List<ALU_Item> Items { get; set; } = new List<ALU_Item>();

        public List<WhereUsedRelation> Relations { get; set; } = new List<WhereUsedRelation>();

        public int TotalCount { get; set; }

        public bool IsAllParentItemsAccessible { get; set; }
    }
}
