/*
 * Extends a document reference with a revision reference, so that a managed document can be copied
 * and saved to an options file together with the vault, item, revision and lifecycle data that
 * identify it. The constructor and CopyFrom both go through CopyRevisionReferenceFrom, which
 * copies field values one by one into this object's own RevisionReference instead of keeping the
 * caller's instance. Export_ToFile and Import_FromFile first let the base class handle its own
 * keys. They then write or read thirteen extra keys, each named as a fixed prefix followed by the
 * entry index, so an entry must be read back with the same section and index it was written with.
 */
using System;
using Melnotro.DesignWorkspace;
using Melnotro.DomainEntities;
using RT_ClientServerInterface;
using RT_Workspace;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    class ManagedDocumentReference : DocumentReference
    {
        /// <summary>
        /// Key prefixes, with the entry index appended: index 4 gives keys such as "VaultGUID4" and
        /// "Cached_RevisionCaption4". The names match the unindexed keys that
        /// RevisionReference.Export_ToFile uses for its own sections.
        /// </summary>
        const string KeyPrefixVaultGUID         = "VaultGUID";
        const string KeyPrefixVaultHRID         = "VaultHRID";
        const string KeyPrefixItemGUID          = "ItemGUID";
        const string KeyPrefixItemHRID          = "ItemHRID";
        const string KeyPrefixRevisionGUID      = "RevisionGUID";
        const string KeyPrefixRevisionHRID      = "RevisionHRID";
        const string KeyPrefixCachedRevisionCaption      = "Cached_RevisionCaption";
        const string KeyPrefixCachedRevisionDescription  = "Cached_RevisionDescription";
        const string KeyPrefixCachedLifeCycleStateHRID = "Cached_LifeCycleStateHRID";
        const string KeyPrefixCachedLifeCycleStateGUID = "Cached_LifeCycleStateGUID";
        const string KeyPrefixCachedLifeCycleStateColor = "Cached_LifeCycleStateColor";
        const string KeyPrefixCachedLifeCycleStateTextColor = "Cached_LifeCycleStateTextColor";
        const string KeyPrefixCachedRevisionReleaseDate = "Cached_RevisionReleaseDate";

        /// <summary>
        /// Set once in the constructor to a new RevisionReference and never replaced, so it is
        /// never null and never the caller's object; every copy writes into it.
        /// </summary>
        Rt_RevisionReference.IRevisionReference fRevisionReference;

        public Rt_RevisionReference.IRevisionReference RevisionReference => fRevisionReference;

        /// <summary>
        /// A null aRevisionReference leaves the defaults of a new RevisionReference: empty strings,
        /// "[Unknown]" for the lifecycle HRID and GUID, and DateTime.MinValue for the release date.
        /// </summary>
        public ManagedDocumentReference(IDocument aDocument, Rt_RevisionReference.IRevisionReference aRevisionReference) : base(aDocument)
        {
            fRevisionReference = new RevisionReference();
            if (aRevisionReference != null)
            {
                CopyRevisionReferenceFrom(aRevisionReference);
            }
        }

        /// <summary>
        /// Builds an empty instance of the same type, with no document and default revision fields,
        /// which a caller can then fill through CopyFrom.
        /// </summary>
        public override DocumentReference CreateSameClass()
        {
            return new ManagedDocumentReference(null, null);
        }

        public override void CopyFrom(DocumentReference aDocumentReference)
        {
            base.CopyFrom(aDocumentReference);

            // When the source is only a base DocumentReference, just the base fields are copied,
            // and this object's revision fields keep the values they already had.
            if (aDocumentReference is ManagedDocumentReference)
            {
                CopyRevisionReferenceFrom(((ManagedDocumentReference)aDocumentReference).RevisionReference);
            }
        }

        /// <summary>
        /// Copies all thirteen fields through the interface getters and setters. The release date
        /// passes through ToOADate and FromOADate as an OLE Automation double rather than being
        /// copied as a DateTime. aRevisionReference must not be null: the constructor checks for
        /// that, and CopyFrom passes the source's RevisionReference, which that source's
        /// constructor always set.
        /// </summary>
        void CopyRevisionReferenceFrom(Rt_RevisionReference.IRevisionReference aRevisionReference)
        {
            this.RevisionReference.SetState_VaultGUID(aRevisionReference.GetState_VaultGUID());
            this.RevisionReference.SetState_ItemGUID(aRevisionReference.GetState_ItemGUID());
            this.RevisionReference.SetState_RevisionGUID(aRevisionReference.GetState_RevisionGUID());
            this.RevisionReference.SetState_VaultHRID(aRevisionReference.GetState_VaultHRID());
            this.RevisionReference.SetState_ItemHRID(aRevisionReference.GetState_ItemHRID());
            this.RevisionReference.SetState_RevisionHRID(aRevisionReference.GetState_RevisionHRID());
            this.RevisionReference.SetState_RevisionCaption(aRevisionReference.GetState_RevisionCaption());
            this.RevisionReference.SetState_RevisionDescription(aRevisionReference.GetState_RevisionDescription());
            this.RevisionReference.SetState_RevisionReleaseDate(aRevisionReference.GetState_RevisionReleaseDate());
            this.RevisionReference.SetState_LifeCycleStateHRID(aRevisionReference.GetState_LifeCycleStateHRID());
            this.RevisionReference.SetState_LifeCycleStateGUID(aRevisionReference.GetState_LifeCycleStateGUID());
            this.RevisionReference.SetState_LifeCycleStateColor(aRevisionReference.GetState_LifeCycleStateColor());
            this.RevisionReference.SetState_LifeCycleStateTextColor(aRevisionReference.GetState_LifeCycleStateTextColor());
        }

        protected override string GetDocumentReferenceClassName()
        {
            return DocumentReference.ClassNameManagedDocumentReference;
        }

        public override void Export_ToFile(IOptionsWriter aIniFile, string aSectionId, int aIndex)
        {
            // The base class writes its keys first; the extra keys share its section and index.
            base.Export_ToFile(aIniFile, aSectionId, aIndex);

            string idxStr = aIndex.ToString();
            aIniFile.WriteString(aSectionId, KeyPrefixVaultGUID + idxStr, fRevisionReference.GetState_VaultGUID());
            aIniFile.WriteString(aSectionId, KeyPrefixVaultHRID + idxStr, fRevisionReference.GetState_VaultHRID());
            aIniFile.WriteString(aSectionId, KeyPrefixItemGUID + idxStr, fRevisionReference.GetState_ItemGUID());
            aIniFile.WriteString(aSectionId, KeyPrefixItemHRID + idxStr, fRevisionReference.GetState_ItemHRID());
            aIniFile.WriteString(aSectionId, KeyPrefixRevisionGUID + idxStr, fRevisionReference.GetState_RevisionGUID());
            aIniFile.WriteString(aSectionId, KeyPrefixRevisionHRID + idxStr, fRevisionReference.GetState_RevisionHRID());
            aIniFile.WriteString(aSectionId, KeyPrefixCachedRevisionCaption + idxStr, fRevisionReference.GetState_RevisionCaption());
            aIniFile.WriteString(aSectionId, KeyPrefixCachedRevisionDescription + idxStr, fRevisionReference.GetState_RevisionDescription());
            aIniFile.WriteString(aSectionId, KeyPrefixCachedLifeCycleStateHRID + idxStr, fRevisionReference.GetState_LifeCycleStateHRID());
            aIniFile.WriteString(aSectionId, KeyPrefixCachedLifeCycleStateGUID + idxStr, fRevisionReference.GetState_LifeCycleStateGUID());
            aIniFile.WriteString(aSectionId, KeyPrefixCachedLifeCycleStateColor + idxStr, fRevisionReference.GetState_LifeCycleStateColor());
            aIniFile.WriteString(aSectionId, KeyPrefixCachedLifeCycleStateTextColor + idxStr, fRevisionReference.GetState_LifeCycleStateTextColor());
            // The release date is stored as an OLE Automation double, so a date that was never set
            // (DateTime.MinValue) is written as 0.0.
            aIniFile.WriteDouble(aSectionId, KeyPrefixCachedRevisionReleaseDate + idxStr, fRevisionReference.GetState_RevisionReleaseDate());
        }

        public override void Import_FromFile(IOptionsReader aIniFile, string aSectionId, int aIndex)
        {
            base.Import_FromFile(aIniFile, aSectionId, aIndex);

            // Missing keys fall back to empty strings, except the lifecycle HRID, which falls back
            // to "[Unknown]", and the release date, which falls back to 0.0. Each string goes
            // through StringUtils.Unnull before it reaches its setter.
            string idxStr = aIndex.ToString();
            fRevisionReference.SetState_VaultGUID(StringUtils.Unnull(aIniFile.ReadString(aSectionId, KeyPrefixVaultGUID + idxStr, String.Empty)));
            fRevisionReference.SetState_VaultHRID(StringUtils.Unnull(aIniFile.ReadString(aSectionId, KeyPrefixVaultHRID + idxStr, String.Empty)));
            fRevisionReference.SetState_ItemGUID(StringUtils.Unnull(aIniFile.ReadString(aSectionId, KeyPrefixItemGUID + idxStr, String.Empty)));
            fRevisionReference.SetState_ItemHRID(StringUtils.Unnull(aIniFile.ReadString(aSectionId, KeyPrefixItemHRID + idxStr, String.Empty)));
            fRevisionReference.SetState_RevisionGUID(StringUtils.Unnull(aIniFile.ReadString(aSectionId, KeyPrefixRevisionGUID + idxStr, String.Empty)));
            fRevisionReference.SetState_RevisionHRID(StringUtils.Unnull(aIniFile.ReadString(aSectionId, KeyPrefixRevisionHRID + idxStr, String.Empty)));
            fRevisionReference.SetState_RevisionCaption(StringUtils.Unnull(aIniFile.ReadString(aSectionId, KeyPrefixCachedRevisionCaption + idxStr, String.Empty)));
            fRevisionReference.SetState_RevisionDescription(StringUtils.Unnull(aIniFile.ReadString(aSectionId, KeyPrefixCachedRevisionDescription + idxStr, String.Empty)));
            // "[Unknown]" is the value that makes RevisionReference.UpdateFieldsFromVault treat
            // the entry as needing a refresh, so an entry saved without this key is looked up
            // again on its next update.
            fRevisionReference.SetState_LifeCycleStateHRID(StringUtils.Unnull(aIniFile.ReadString(aSectionId, KeyPrefixCachedLifeCycleStateHRID + idxStr, "[Unknown]")));
            // A missing lifecycle GUID reads as an empty string, unlike the constructor default
            // "[Unknown]".
            fRevisionReference.SetState_LifeCycleStateGUID(StringUtils.Unnull(aIniFile.ReadString(aSectionId, KeyPrefixCachedLifeCycleStateGUID + idxStr, String.Empty)));
            fRevisionReference.SetState_LifeCycleStateColor(StringUtils.Unnull(aIniFile.ReadString(aSectionId, KeyPrefixCachedLifeCycleStateColor + idxStr, String.Empty)));
            fRevisionReference.SetState_LifeCycleStateTextColor(StringUtils.Unnull(aIniFile.ReadString(aSectionId, KeyPrefixCachedLifeCycleStateTextColor + idxStr, String.Empty)));
            // FromOADate turns 0.0 into the OLE Automation epoch, not DateTime.MinValue, so a
            // default date does not read back as the constructor's value.
            fRevisionReference.SetState_RevisionReleaseDate(aIniFile.ReadDouble(aSectionId, KeyPrefixCachedRevisionReleaseDate + idxStr, 0.0));
        }
    }
}
