using System;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A revision of a vault item: its content type, folder, lifecycle state and release date (none
    /// before its release).
    /// </summary>
    public class ALU_ItemRevision : ALU_Object
    {
        public string ItemGUID { get; set; }

        public string RevisionId { get; set; }

        public string ContentTypeGUID { get; set; }

        public string FolderGUID { get; set; }

        public string LifeCycleStateGUID { get; set; }

        public string Comment { get; set; }

        public string Description { get; set; }

        public DateTime ReleaseDate { get; set; }
    }
}
