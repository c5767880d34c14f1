/*
 * Holds a snapshot of the fileless-editing state of one document, as reported by
 * RtEdmsUtils.IsDocumentFileLessEditing. Refresh fills every field from a full path name, Reset
 * clears them, and the getters read back the last values. LinkToItemAndRevision and the two
 * setters change single fields in between, without another lookup.
 */
using System;
using EDMS_UtilitiesInterfaces;
using DXP;

namespace EDP
{
    class VaultFileless : IVaultFileless
    {
        /// <summary>
        /// Until Refresh or Reset runs, the string fields are null rather than empty.
        /// </summary>
        private String fContentTypeGUID;
        private String fDisplayName;
        private bool fIsClone;
        private bool fIsEditing;


        private bool fIsLocalEditsOnly;
        private bool fIsLocked;
        private bool fIsModified;
        private String fItemGUID;
        private String fLockGroupGUID;
        private String fRevisionGUID;
        private String fRevisionHRID;
        private String fVaultGUID;
        private String fVaultHRID;

        public String GetContentTypeGUID()
        {
            return fContentTypeGUID;
        }

        public String GetDisplayName()
        {
            return fDisplayName;
        }

        public bool GetIsClone()
        {
            return fIsClone;
        }

        public bool GetIsEditing()
        {
            return fIsEditing;
        }

        public bool GetIsLocalEditsOnly()
        {
            return fIsLocalEditsOnly;
        }

        public bool GetIsLocked()
        {
            return fIsLocked;
        }

        public bool GetIsModified()
        {
            return fIsModified;
        }

        public String GetItemGUID()
        {
            return fItemGUID;
        }

        public String GetLockGroupGUID()
        {
            return fLockGroupGUID;
        }

        public String GetRevisionGUID()
        {
            return fRevisionGUID;
        }

        public String GetRevisionHRID()
        {
            return fRevisionHRID;
        }

        public String GetVaultGUID()
        {
            return fVaultGUID;
        }

        public String GetVaultHRID()
        {
            return fVaultHRID;
        }

        /// <summary>
        /// Changes only the item and revision GUIDs; the revision HRID and the other fields keep
        /// their earlier values, so they can disagree until the next Refresh.
        /// </summary>
        public void LinkToItemAndRevision(String argItemGUID, String argRevisionGUID)
        {
            fItemGUID = argItemGUID;
            fRevisionGUID = argRevisionGUID;
        }

        public void Refresh(String argFullPathname)
        {
            // The call writes all twelve out fields, and its Boolean result becomes fIsEditing, so
            // a document that is not being edited fileless still overwrites every other field.
            fIsEditing = RtEdmsUtils.IsDocumentFileLessEditing(argFullPathname, out fVaultGUID, out fVaultHRID, out fLockGroupGUID, out fItemGUID, out fContentTypeGUID, out fRevisionGUID, out fRevisionHRID, 
                out fDisplayName, out fIsLocked, out fIsClone, out fIsModified, out fIsLocalEditsOnly);
        }

        public void Reset()
        {
            // Returns the object to a neutral state: all five flags false and all eight strings
            // empty rather than null.
            fIsClone = false;
            fIsEditing = false;
            fIsLocked = false;
            fIsModified = false;
            fIsLocalEditsOnly = false;
            fItemGUID = String.Empty;
            fContentTypeGUID = String.Empty;
            fDisplayName = String.Empty;
            fLockGroupGUID = String.Empty;
            fRevisionGUID = String.Empty;
            fRevisionHRID = String.Empty;
            fVaultGUID = String.Empty;
            fVaultHRID = String.Empty;
        }

        public void SetIsClone(bool argValue)
        {
            fIsClone = argValue;
        }

        public void SetIsModified(bool argValue)
        {
            fIsModified = argValue;
        }
    }
}
