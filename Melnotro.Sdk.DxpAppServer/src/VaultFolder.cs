/*
 * Wraps the vault service's folder records as read-only views and gathers them in a list that
 * converts both ways. The list is built from the service's folder list with one wrapper per
 * record, or filled by the client's GetFolders. It turns back into a service list of each
 * wrapper's data, which AddFolders and UpdateFolders send.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    public class VaultFolder : VaultObject<ALU_Folder>
    {
        public VaultFolder(ALU_Folder data) : base(data)
        {
        }

        public string ParentFolderGUID => Data.ParentFolderGUID;

        public string Description => Data.Description;

        public string FolderTypeGUID => Data.FolderTypeGUID;

        public System.DateTime CreatedAt => Data.CreatedAt;

        public string CreatedByName => Data.CreatedByName;

        public System.DateTime LastModifiedAt => Data.LastModifiedAt;

        public string LastModifiedByName => Data.LastModifiedByName;

        public List<ALU_FolderParameter> FolderParameters => Data.FolderParameters;
    }

    public class VaultFolderList : List<VaultFolder>
    {
        public VaultFolderList()
        {
        }

        public VaultFolderList(_ALU_FolderList folders)
        {
            AddRange(folders.Select(f => new VaultFolder(f)));
        }

        /// <summary>The folders' service objects.</summary>
        public _ALU_FolderList FolderList
        {
            get
            {
                // Each read builds a new list, so adding to or removing from the result leaves
                // this list unchanged.
                var list = new _ALU_FolderList();
                list.AddRange(this.Select(f => f.Data));
                return list;
            }
        }
    }
}
