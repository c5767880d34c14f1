using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A link from an item to a child item, of a link type, with its parameters.
    /// </summary>
    public class ALU_ItemLink : ALU_Object
    {
        public string ParentItemGUID { get; set; }

        public string ChildItemGUID { get; set; }

        public string LinkTypeGUID { get; set; }

        /// <summary>The designators the child stands under in the parent.</summary>
        public string DesignatorString { get; set; }

        public List<ALU_ItemLinkParameter> LinkParameters { get; set; } = new List<ALU_ItemLinkParameter>();
    }
}
