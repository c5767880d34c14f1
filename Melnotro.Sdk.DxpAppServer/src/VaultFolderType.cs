/*
 * Wraps the service's folder type records and lists them, converting a service list into wrappers
 * and back. The client's GetFolderTypes builds this list from the service's answer.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    public class VaultFolderType : VaultObject<ALU_FolderType>
    {
        public VaultFolderType(ALU_FolderType data) : base(data)
        {
        }
    }

    public class VaultFolderTypeList : List<VaultFolderType>
    {
        public VaultFolderTypeList()
        {
        }

        public VaultFolderTypeList(_ALU_FolderTypeList folderTypes)
        {
            AddRange(folderTypes.Select(t => new VaultFolderType(t)));
        }

        /// <summary>The folder types' service objects.</summary>
        public _ALU_FolderTypeList FolderTypeList
        {
            get
            {
                // A new service list is built on every read, in this list's order.
                var list = new _ALU_FolderTypeList();
                list.AddRange(this.Select(t => t.Data));
                return list;
            }
        }
    }
}
