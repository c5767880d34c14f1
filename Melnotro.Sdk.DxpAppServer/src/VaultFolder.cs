using System.Collections.Generic;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    public class VaultFolder : VaultObject<ALU_Folder>
    {
        public VaultFolder(ALU_Folder data) : base(data)
        {
        }

        public string ParentFolderGUID => Data.ParentFolderGUID;

        public List<ALU_FolderParameter> FolderParameters => Data.FolderParameters;
    }

    public class VaultFolderList : List<VaultFolder>
    {
    }
}
