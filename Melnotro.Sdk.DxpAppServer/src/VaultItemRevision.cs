using System;
using System.Collections.Generic;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;

namespace Melnotro.Sdk.DxpAppServer
{
    /// <summary>
    /// A revision of a vault item as the vault client hands it out, or a new one to be added to the
    /// vault.
    /// </summary>
    public class VaultItemRevision : VaultObject<ALU_ItemRevision>
    {
        public VaultItemRevision()
            : this(new ALU_ItemRevision())
        {
        }

        /// <summary>A new revision, with a GUID of its own when <paramref name="withNewGuid"/>.</summary>
        public VaultItemRevision(bool withNewGuid)
            : this(new ALU_ItemRevision { GUID = withNewGuid ? Guid.NewGuid().ToString().ToUpperInvariant() : null })
        {
        }

        public VaultItemRevision(ALU_ItemRevision data) : base(data)
        {
        }

        public new string HRID { get => Data.HRID; set => Data.HRID = value; }

        public string ItemGUID { get => Data.ItemGUID; set => Data.ItemGUID = value; }

        public string ItemHRID { get => Data.ItemHRID; set => Data.ItemHRID = value; }

        public string RevisionId { get => Data.RevisionId; set => Data.RevisionId = value; }

        public List<string> RevisionIdLevels { get => Data.RevisionIdLevels; set => Data.RevisionIdLevels = value; }

        public string ContentTypeGUID { get => Data.ContentTypeGUID; set => Data.ContentTypeGUID = value; }

        public string FolderGUID { get => Data.FolderGUID; set => Data.FolderGUID = value; }

        public string Description { get => Data.Description; set => Data.Description = value; }

        public string Comment { get => Data.Comment; set => Data.Comment = value; }

        public string LifeCycleStateGUID => Data.LifeCycleStateGUID;

        public DateTime ReleaseDate => Data.ReleaseDate;

        public DateTime CreatedAt => Data.CreatedAt;

        public bool IsActive => Data.IsActive;

        public bool IsApplicable => Data.IsApplicable;

        public List<ALU_ItemRevisionParameter> RevisionParameters => Data.RevisionParameters;
    }
}
