using System.Collections.Generic;

namespace Melnotro.Sdk.DxpAppServer.VaultServiceProxy
{
    /// <summary>
    /// A vault item with its revisions (when they were asked for).
    /// </summary>
    public class ALU_Item : ALU_Object
    {
        public string ContentTypeGUID { get; set; }

        /// <summary>How the item's revisions are named.</summary>
        public string RevisionNamingSchemeGUID { get; set; }

        public List<ALU_ItemRevision> Revisions { get; set; }

        public string Description { get; set; }

        public string FolderGUID { get; set; }

        public string LifeCycleDefinitionGUID { get; set; }

        /// <summary>The item's string table, each entry written "Key=Text".</summary>
        public List<string> Strings { get; set; } = new List<string>();
    }
}
