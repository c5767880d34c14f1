using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A vault folder: its parent and its parameters.
    /// </summary>
    public class ALU_Folder : ALU_Object
    {
        public string ParentFolderGUID { get; set; }
        public string Description { get; set; }
        /// <summary>Whether the folder is shared with other users.</summary>
        public bool IsShared { get; set; }

        public List<ALU_FolderParameter> FolderParameters { get; set; }

        public string FolderTypeGUID { get; set; }

        /// <summary>The folder's attribute bits; bit 0 marks a system folder.</summary>
        public int Attributes { get; set; }

        /// <summary>The folder's subfolders, where a request asked for the structure.</summary>
        public _ALU_FolderList SubFolders { get; set; }
    }
}
