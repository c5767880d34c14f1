/*
 * Read-only views of links from a parent revision to a child revision. The list starts either
 * empty, as the client's GetItemRevisionLinks creates it before adding wrappers, or with one
 * wrapper per record of a service list.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    public class VaultItemRevisionLink : VaultObject<ALU_ItemRevisionLink>
    {
        public VaultItemRevisionLink(ALU_ItemRevisionLink data) : base(data)
        {
        }

        public string ParentItemRevisionGUID => Data.ParentItemRevisionGUID;

        public string ChildItemRevisionGUID => Data.ChildItemRevisionGUID;
    }

    public class VaultItemRevisionLinkList : List<VaultItemRevisionLink>
    {
        public VaultItemRevisionLinkList()
        {
        }

        public VaultItemRevisionLinkList(_ALU_ItemRevisionLinkList links)
        {
            AddRange(links.Select(l => new VaultItemRevisionLink(l)));
        }
    }
}
