/*
 * Read-only views of the vault's item records; the client's item queries fill the list. Each read
 * of an item wraps the string table and revisions it carries anew.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    public class VaultItem : VaultObject<ALU_Item>
    {
        public VaultItem(ALU_Item data) : base(data)
        {
        }

        public string RevisionNamingSchemeGUID => Data.RevisionNamingSchemeGUID;

        public string Description => Data.Description;

        public string FolderGUID => Data.FolderGUID;

        public string LifeCycleDefinitionGUID => Data.LifeCycleDefinitionGUID;

        public System.DateTime CreatedAt => Data.CreatedAt;

        public VaultStringTable Strings => new VaultStringTable(Data.Strings);

        /// <summary>
        /// A null revision list reads as empty, so callers can enumerate without a null check.
        /// </summary>
        public List<VaultItemRevision> Revisions => (Data.Revisions ?? new List<ALU_ItemRevision>()).Select(r => new VaultItemRevision(r)).ToList();
    }

    public class VaultItemList : List<VaultItem>
    {
    }
}
