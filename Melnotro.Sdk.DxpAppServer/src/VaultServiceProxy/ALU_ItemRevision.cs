using System;
using System.Collections.Generic;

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

        public string ItemHRID { get; set; }

        public string AncestorItemRevisionGUID { get; set; }

        public List<ALU_ItemRevisionParameter> RevisionParameters { get; set; } = new List<ALU_ItemRevisionParameter>();

        /// <summary>The levels of the revision ID ("1", "A" ...), as the item's naming scheme numbers them.</summary>
        public List<string> RevisionIdLevels { get; set; } = new List<string>();

        /// <summary>The revision's string table, each entry written "Key=Text".</summary>
        public List<string> Strings { get; set; } = new List<string>();
        public List<string> RevisionIdSeparators { get; set; } = new List<string>();
        public string ItemDescription { get; set; }
        /// <summary>The changes of lifecycle state the revision went through.</summary>
        public List<ALU_LifeCycleStateChange> StateChanges { get; set; } = new List<ALU_LifeCycleStateChange>();

        /// <summary>Whether its item is active (not deleted).</summary>
        public bool IsActive { get; set; }

        /// <summary>Whether its lifecycle state lets it be used in designs.</summary>
        public bool IsApplicable { get; set; }
    }
}
