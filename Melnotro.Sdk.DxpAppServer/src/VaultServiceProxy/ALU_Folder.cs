using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A vault folder: its parent and its parameters.
    /// </summary>
    public class ALU_Folder : ALU_Object
    {
        public string ParentFolderGUID { get; set; }

        public List<ALU_FolderParameter> FolderParameters { get; set; }
    }
}
