/*
 * Holds the identity of one revision in a vault (vault, item and revision GUIDs and HRIDs)
 * together with a cached caption, description, release date and lifecycle state details. The
 * GetState_ and SetState_ methods expose every field through IRevisionReference and convert the
 * release date to and from an OLE Automation double. UpdateFieldsFromVault refreshes the cached
 * values in two steps. The parameterless overload decides whether a refresh is needed and finds
 * the vault and revision by GUID. It then hands the revision to the other overload, which copies
 * the values across. Export_ToFile and Import_FromFile save and load all thirteen fields in a
 * single options-file section under fixed key names.
 */
using Melnotro.Edp.Classes;
using System;
using RT_ClientServerInterface;
using Rt_EDMS;
using Rt_RevisionReference;
using EDP;
using DXP;

namespace Melnotro.WorkspaceManager.DataModel
{
    class RevisionReference : IRevisionReference
    {
        private string vaultGUID;
        public string VaultGUID
        {
            get { return vaultGUID; }
            set { vaultGUID = value; }
        }

        private string itemGUID;
        public string ItemGUID
        {
            get { return itemGUID; }
            set { itemGUID = value; }
        }

        private string revisionGUID;
        public string RevisionGUID
        {
            get { return revisionGUID; }
            set { revisionGUID = value; }
        }

        private string vaultHID;
        public string VaultHRID
        {
            get { return vaultHID; }
            set { vaultHID = value; }
        }

        private string itemHID;
        public string ItemHRID
        {
            get { return itemHID; }
            set { itemHID = value; }
        }

        private string revisionHID;
        public string RevisionHRID
        {
            get { return revisionHID; }
            set { revisionHID = value; }
        }

        private string lifecycleStateHRID;
        public string LifeCycleStateHRID
        {
            get { return lifecycleStateHRID; }
            set { lifecycleStateHRID = value; }
        }

        private string revisionCaption;
        public string RevisionCaption
        {
            get { return revisionCaption; }
            set { revisionCaption = value; }
        }

        private string revisionDescription;
        public string RevisionDescription
        {
            get { return revisionDescription; }
            set { revisionDescription = value; }
        }

        /// <summary>
        /// Kept as a DateTime in memory but exchanged with callers and files as an OLE Automation
        /// double.
        /// </summary>
        private DateTime revisionReleaseDate;
        public DateTime RevisionReleaseDate
        {
            get { return revisionReleaseDate; }
            set { revisionReleaseDate = value; }
        }

        private string lifeCycleStateGUID;
        public string LifeCycleStateGUID
        {
            get { return lifeCycleStateGUID; }
            set { lifeCycleStateGUID = value; }
        }

        private string lifeCycleStateColor;
        public string LifeCycleStateColor
        {
            get { return lifeCycleStateColor; }
            set { lifeCycleStateColor = value; }
        }

        private string lifeCycleStateTextColor;
        public string LifeCycleStateTextColor
        {
            get { return lifeCycleStateTextColor; }
            set { lifeCycleStateTextColor = value; }
        }

        /// <summary>
        /// A new instance has empty HRIDs and the "[Unknown]" lifecycle HRID, so it always meets
        /// the refresh condition in UpdateFieldsFromVault; the lookup runs once VaultGUID and
        /// RevisionGUID are set.
        /// </summary>
        public RevisionReference()
        {
            VaultGUID = String.Empty;
            VaultHRID = String.Empty;
            ItemGUID = String.Empty;
            ItemHRID = String.Empty;
            RevisionGUID = String.Empty;
            RevisionHRID = String.Empty;
            RevisionCaption = String.Empty;
            RevisionDescription = String.Empty;
            RevisionReleaseDate = DateTime.MinValue;
            LifeCycleStateHRID = "[Unknown]";
            LifeCycleStateGUID = "[Unknown]";
            LifeCycleStateColor = String.Empty;
            LifeCycleStateTextColor = String.Empty;
        }

        /// <summary>
        /// Runs only when aForceUpdate is true or NeedUpdate reports missing data. Each failed step
        /// (a missing GUID, or a vault or revision that is not found) returns silently and leaves
        /// every field as it was.
        /// </summary>
        public void UpdateFieldsFromVault(Boolean aForceUpdate = false)
        {
            // True when any of the three HRIDs is null or empty, or when the lifecycle HRID still
            // holds "[Unknown]". For example, all HRIDs filled but a lifecycle HRID of "[Unknown]"
            // still triggers a lookup.
            bool NeedUpdate()
            {
                return String.IsNullOrEmpty(VaultHRID)
                    || String.IsNullOrEmpty(ItemHRID)
                    || String.IsNullOrEmpty(RevisionHRID)
                    || String.Equals(LifeCycleStateHRID, "[Unknown]");
            }

            if (aForceUpdate || NeedUpdate())
            {
                // Only the vault and revision GUIDs are needed for the lookups below; ItemGUID is
                // not checked.
                if (String.IsNullOrEmpty(VaultGUID) || String.IsNullOrEmpty(RevisionGUID))
                {
                    return;
                }

                var vault = RtEdmsUtils.GetVaultByGUID(VaultGUID, false);
                if (vault == null)
                {
                    return;
                }

                var revisionItem = vault.ItemRevisionByGUID(RevisionGUID);
                if (revisionItem == null)
                {
                    return;
                }

                // The other overload looks the vault up again by VaultGUID before copying
                // anything.
                UpdateFieldsFromVault(revisionItem);
            }
        }

        /// <summary>
        /// With RevisionCaption "Main board" and RevisionHRID "B.2" the result is "Main board
        /// [B.2]", with two spaces before the bracket. With an empty caption only the HRID is
        /// returned, and that can itself be empty.
        /// </summary>
        public string GetState_DisplayString()
        {
            string lName = RevisionHRID;
            if (!String.IsNullOrEmpty(RevisionCaption))
            {
                lName = RevisionCaption + "  [" + lName + "]";
            }
            return lName;
        }

        public string GetState_ItemGUID()
        {
            return ItemGUID;
        }

        public string GetState_ItemHRID()
        {
            return ItemHRID;
        }

        public string GetState_LifeCycleStateColor()
        {
            return LifeCycleStateColor;
        }

        public string GetState_LifeCycleStateGUID()
        {
            return LifeCycleStateGUID;
        }

        public string GetState_LifeCycleStateHRID()
        {
            return LifeCycleStateHRID;
        }

        public string GetState_LifeCycleStateTextColor()
        {
            return LifeCycleStateTextColor;
        }

        public string GetState_RevisionCaption()
        {
            return RevisionCaption;
        }

        public string GetState_RevisionDescription()
        {
            return RevisionDescription;
        }

        public string GetState_RevisionGUID()
        {
            return RevisionGUID;
        }

        public string GetState_RevisionHRID()
        {
            return RevisionHRID;
        }

        /// <summary>
        /// DateTime.MinValue converts to 0.0.
        /// </summary>
        public double GetState_RevisionReleaseDate()
        {
            return RevisionReleaseDate.ToOADate();
        }

        public string GetState_VaultGUID()
        {
            return VaultGUID;
        }

        public string GetState_VaultHRID()
        {
            return VaultHRID;
        }

        public void SetState_ItemGUID(string argValue)
        {
            ItemGUID = argValue;
        }

        public void SetState_ItemHRID(string argValue)
        {
            ItemHRID = argValue;
        }

        public void SetState_LifeCycleStateColor(string argValue)
        {
            LifeCycleStateColor = argValue;
        }

        public void SetState_LifeCycleStateGUID(string argValue)
        {
            LifeCycleStateGUID = argValue;
        }

        public void SetState_LifeCycleStateHRID(string argValue)
        {
            LifeCycleStateHRID = argValue;
        }

        public void SetState_LifeCycleStateTextColor(string argValue)
        {
            LifeCycleStateTextColor = argValue;
        }

        public void SetState_RevisionCaption(string argValue)
        {
            RevisionCaption = argValue;
        }

        public void SetState_RevisionDescription(string argValue)
        {
            RevisionDescription = argValue;
        }

        public void SetState_RevisionGUID(string argValue)
        {
            RevisionGUID = argValue;
        }

        public void SetState_RevisionHRID(string argValue)
        {
            RevisionHRID = argValue;
        }

        /// <summary>
        /// DateTime.FromOADate throws ArgumentException for values outside the valid OLE Automation
        /// range.
        /// </summary>
        public void SetState_RevisionReleaseDate(double argValue)
        {
            RevisionReleaseDate = DateTime.FromOADate(argValue);
        }

        public void SetState_VaultGUID(string argValue)
        {
            VaultGUID = argValue;
        }

        public void SetState_VaultHRID(string argValue)
        {
            VaultHRID = argValue;
        }

        /// <summary>
        /// The vault HRID and the lifecycle fields change only when a vault is found for the
        /// current VaultGUID. The lifecycle fields also need that vault to know the revision's
        /// lifecycle state GUID. Otherwise these fields keep their previous values, such as
        /// "[Unknown]". The item and revision fields are always overwritten, and RevisionGUID is
        /// replaced by the GUID the revision itself reports.
        /// </summary>
        public void UpdateFieldsFromVault(IULB_ItemRevision argRevisionItem)
        {
            if (argRevisionItem == null)
            {
                return;
            }

            IEDMS_Vault vault = RtEdmsUtils.GetVaultByGUID(VaultGUID, false);
            if (vault != null)
            {
                this.VaultHRID = vault.GetHRID();

                string lifeCycleStateGUID = argRevisionItem.GetLifeCycleStateGUID();
                IULB_LifeCycleState itemLifeCycleState = vault.LifeCycleStateByGUID(lifeCycleStateGUID);
                // The lifecycle GUID, HRID and colours are taken from the found state.
                if (itemLifeCycleState != null)
                {
                    // The stored GUID is the one the revision reported, which is also the key the
                    // state was found under.
                    this.LifeCycleStateGUID = lifeCycleStateGUID;
                    this.LifeCycleStateHRID = itemLifeCycleState.GetHRID();

                    this.LifeCycleStateColor = itemLifeCycleState.GetColor();
                    this.LifeCycleStateTextColor = itemLifeCycleState.GetTextColor();
                }
            }

            this.ItemGUID = StringUtils.Unnull(argRevisionItem.GetItemGUID());
            this.ItemHRID = StringUtils.Unnull(argRevisionItem.GetItemHRID());
            this.RevisionGUID = StringUtils.Unnull(argRevisionItem.GetGUID());
            this.RevisionHRID = StringUtils.Unnull(argRevisionItem.GetHRID());
            this.RevisionCaption = StringUtils.Unnull(argRevisionItem.GetName());

            this.RevisionDescription = StringUtils.Unnull(argRevisionItem.GetDescription());
            // The revision supplies its release date as an OLE Automation double.
            this.RevisionReleaseDate = DateTime.FromOADate(argRevisionItem.GetReleaseDate());
        }

        /// <summary>
        /// Writes one section per reference, with key names that carry no index suffix; the release
        /// date is written as an OLE Automation double, so DateTime.MinValue becomes 0.0.
        /// </summary>
        public void Export_ToFile(string argSectionId, IOptionsWriter argF)
        {
            argF.WriteString(argSectionId, "VaultGUID"           , this.VaultGUID);
            argF.WriteString(argSectionId, "VaultHRID"           , this.VaultHRID);
            argF.WriteString(argSectionId, "ItemGUID"            , this.ItemGUID);
            argF.WriteString(argSectionId, "ItemHRID"            , this.ItemHRID);
            argF.WriteString(argSectionId, "RevisionGUID"        , this.RevisionGUID);
            argF.WriteString(argSectionId, "RevisionHRID"        , this.RevisionHRID);
            argF.WriteString(argSectionId, "Cached_RevisionCaption"     , this.RevisionCaption);
            argF.WriteString(argSectionId, "Cached_RevisionDescription" , this.RevisionDescription);
            argF.WriteString(argSectionId, "Cached_LifeCycleStateHRID"  , this.LifeCycleStateHRID);
            argF.WriteString(argSectionId, "Cached_LifeCycleStateGUID"  , this.LifeCycleStateGUID);
            argF.WriteString(argSectionId, "Cached_LifeCycleStateColor" , this.LifeCycleStateColor);
            argF.WriteString(argSectionId, "Cached_LifeCycleStateTextColor" , this.LifeCycleStateTextColor);
            argF.WriteDouble(argSectionId, "Cached_RevisionReleaseDate"      , this.RevisionReleaseDate.ToOADate());
        }

        /// <summary>
        /// Reads back what Export_ToFile wrote. Values are assigned directly, without
        /// StringUtils.Unnull. A missing release date reads as 0.0, which FromOADate turns into the
        /// OLE Automation epoch rather than DateTime.MinValue.
        /// </summary>
        public void Import_FromFile(string argSectionId, IOptionsReader argF)
        {
            this.VaultGUID                  = argF.ReadString(argSectionId, "VaultGUID"          , String.Empty);
            this.VaultHRID                  = argF.ReadString(argSectionId, "VaultHRID"          , String.Empty);
            this.ItemGUID                   = argF.ReadString(argSectionId, "ItemGUID"           , String.Empty);
            this.ItemHRID                   = argF.ReadString(argSectionId, "ItemHRID"           , String.Empty);
            this.RevisionGUID               = argF.ReadString(argSectionId, "RevisionGUID"       , String.Empty);
            this.RevisionHRID               = argF.ReadString(argSectionId, "RevisionHRID"       , String.Empty);
            this.RevisionCaption            = argF.ReadString(argSectionId, "Cached_RevisionCaption"    , String.Empty);
            this.RevisionDescription        = argF.ReadString(argSectionId, "Cached_RevisionDescription", String.Empty);
            // Defaulting to "[Unknown]" means a section with no lifecycle HRID is refreshed by the
            // next UpdateFieldsFromVault call.
            this.LifeCycleStateHRID         = argF.ReadString(argSectionId, "Cached_LifeCycleStateHRID", "[Unknown]");
            // A missing lifecycle GUID becomes an empty string, not the constructor's "[Unknown]".
            this.LifeCycleStateGUID         = argF.ReadString(argSectionId, "Cached_LifeCycleStateGUID", String.Empty);
            this.LifeCycleStateColor        = argF.ReadString(argSectionId, "Cached_LifeCycleStateColor", String.Empty);
            this.LifeCycleStateTextColor    = argF.ReadString(argSectionId, "Cached_LifeCycleStateTextColor", String.Empty);
            this.RevisionReleaseDate        = DateTime.FromOADate(argF.ReadDouble(argSectionId, "Cached_RevisionReleaseDate", 0.0));
        }
    }
}
