using System;
using Rt_EDMS;
using VaultExplorer.Common.Managers;

namespace Plugins.RevisionAspects.Previews.Wpf.HWPartPreview
{
    /// <summary>
    /// A row of the part's models (a revision its BOM links): the link that places it (its vault and
    /// revision) and the revision's own fields.
    /// </summary>
    public class ItemWrapper
    {
        public IEDMS_Vault Vault { get; private set; }
        public string VaultGUID { get; private set; }
        public string VaultHRID { get; private set; }
        public string ItemGUID { get; private set; }
        public string RevisionGUID { get; private set; }
        public IULB_ItemRevision DataRevision { get; private set; }

        /// <summary>The item's name (HRID) and the revision's.</summary>
        public string Item { get; private set; }
        public string Revision { get; private set; }
        public string State { get; private set; }
        public string Description { get; private set; }
        public string Comment { get; private set; }
        public string ContentType { get; private set; }
        public string ContentTypeGUID { get; private set; }
        public string FolderGUID { get; private set; }
        public DateTime ReleaseDate { get; private set; }

        /// <summary>The row of the revision a link places (in the link's vault).</summary>
        public void Load(IULB_ItemRevisionLink link)
        {
            if (link == null)
                return;
            VaultGUID = link.GetChildVaultGUID();
            RevisionGUID = link.GetChildItemRevisionGUID();
            Vault = VaultManager.Instance.GetVault(VaultGUID);
            VaultHRID = Vault?.GetHRID();
        }

        /// <summary>The revision's own fields.</summary>
        public void Load(IULB_ItemRevision revision)
        {
            if (revision == null)
                return;
            DataRevision = revision;
            ItemGUID = revision.GetItemGUID();
            RevisionGUID = revision.GetGUID();
            Item = revision.GetItemHRID();
            Revision = revision.GetHRID();
            Description = revision.GetDescription();
            Comment = revision.GetComment();
            ContentTypeGUID = revision.GetContentTypeGUID();
            FolderGUID = revision.GetFolderGUID();
            ContentType = VaultExplorer.Common.Constants.Constants.GetFriendlyNameFromContentTypeGUID(ContentTypeGUID);
            ReleaseDate = DateTime.FromOADate(revision.GetReleaseDate());
            State = Vault?.LifeCycleStateByGUID(revision.GetLifeCycleStateGUID())?.GetHRID();
        }
    }

    /// <summary>A revision's parameter as a row (a link's description shows its address as the value).</summary>
    public class ParamWrapper
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public bool IsURL { get; set; }
    }
}
