/*
 * Read-only views of the links from a parent item to a child item, as the client's GetItemLinks
 * returns them, and a plain list of them.
 */
using System.Collections.Generic;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    public class VaultItemLink : VaultObject<ALU_ItemLink>
    {
        public VaultItemLink(ALU_ItemLink data) : base(data)
        {
        }

        public string ParentItemGUID => Data.ParentItemGUID;

        public string ChildItemGUID => Data.ChildItemGUID;

        public string LinkTypeGUID => Data.LinkTypeGUID;

        public string DesignatorString => Data.DesignatorString;

        public System.DateTime CreatedAt => Data.CreatedAt;

        /// <summary>
        /// The parameters come back in the service's own type, not wrapped.
        /// </summary>
        public List<ALU_ItemLinkParameter> LinkParameters => Data.LinkParameters;
    }

    public class VaultItemLinkList : List<VaultItemLink>
    {
    }
}
