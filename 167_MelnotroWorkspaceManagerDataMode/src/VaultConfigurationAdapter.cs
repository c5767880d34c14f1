/*
 * Exposes a wrapped VaultConfiguration through the workspace and workspace-manager vault
 * configuration interfaces, forwarding most calls straight to the underlying object. Interface
 * arguments such as documents or other configurations are converted back to their data-model
 * classes with Adapters.ToClass before being handed over. Output job document references are
 * reached by index into the configuration's OutputJobDocumentReferences list. One method turns a
 * managed reference into a vault item revision link whose parent is the revision supplied by the
 * caller.
 */
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    class VaultConfigurationAdapter : ConfigurationAdapter, RT_Workspace.IVaultConfiguration, WS_Interfaces.IWSM_VaultConfiguration
    {
        public VaultConfigurationAdapter(AbstractObject aAdaptedObject)
            : base(aAdaptedObject)
        {
        }

        /// <summary>
        /// Resolved through GetAdaptedObject on every access rather than stored in a field, so each
        /// DM_ method works on the object the base adapter holds at that moment.
        /// </summary>
        private VaultConfiguration AdaptedObject => this.GetAdaptedObject<VaultConfiguration>();

        public void DM_AddOutputJobDocument(string argPath)
        {
            AdaptedObject.AddOutputJobDocument(argPath);
        }

        public string DM_CheckForErrors()
        {
            return AdaptedObject.CheckForErrors();
        }

        public Rt_EDMS.IULB_ItemRevision DM_CurrentRevision()
        {
            return AdaptedObject.CurrentRevision();
        }

        public bool DM_GenerateRawBOM()
        {
            return AdaptedObject.GenerateRawBOM;
        }

        public string DM_GetCurrentRevisionGUID()
        {
            return AdaptedObject.CurrentRevisionGUID;
        }

        public string DM_GetReleaseItemGUID()
        {
            return AdaptedObject.ReleaseItemGUID;
        }

        public int DM_OutputJobDocumentCount()
        {
            return AdaptedObject.OutputJobDocumentCount();
        }

        public string DM_OutputJobDocumentFilePath(int argIndex)
        {
            return AdaptedObject.OutputJobDocumentFilePath(argIndex);
        }

        public int DM_OutputJobDocumentReferenceCount()
        {
            return AdaptedObject.OutputJobDocumentReferences.Count;
        }

        public Rt_EDMS.IULB_ItemRevisionLink DM_OutputJobDocumentReferenceCreateItemRevisionLink(int argIndex, Rt_EDMS.IEDMS_Vault argVault, Rt_EDMS.IULB_ItemRevision argParentRevision)
        {
            // Stays null, and is returned as null, when the reference at argIndex is not a
            // ManagedDocumentReference or lacks either its vault GUID or its revision GUID.
            Rt_EDMS.IULB_ItemRevisionLink ret = null;
            ManagedDocumentReference documentReference = AdaptedObject.OutputJobDocumentReferences[argIndex] as ManagedDocumentReference;
            if (documentReference != null
                && !string.IsNullOrEmpty(documentReference.RevisionReference.GetState_VaultGUID())
                && !string.IsNullOrEmpty(documentReference.RevisionReference.GetState_RevisionGUID()))
            {
                ret = argVault.CreateItemRevisionLink();
                // The human-readable ID is the file name with its extension stripped, e.g.
                // "Board.OutJob" becomes "Board".
                ret.SetHRID(System.IO.Path.ChangeExtension(documentReference.FileName, null));
                // The child side points at the referenced document's own vault and revision, while
                // the parent side below uses the vault passed in and the caller's parent revision,
                // so the two vault GUIDs can differ.
                ret.SetChildVaultGUID(documentReference.RevisionReference.GetState_VaultGUID());
                ret.SetChildItemRevisionGUID(documentReference.RevisionReference.GetState_RevisionGUID());
                ret.SetParentVaultGUID(argVault.GetVaultGUID());
                ret.SetParentItemRevisionGUID(argParentRevision.GetGUID());
            }
            return ret;
        }

        public string DM_OutputJobDocumentReferenceFileDir(int argIndex)
        {
            return AdaptedObject.OutputJobDocumentReferences[argIndex].FileDir;
        }

        public string DM_OutputJobDocumentReferenceFileName(int argIndex)
        {
            return AdaptedObject.OutputJobDocumentReferences[argIndex].FileName;
        }

        public void DM_OutputJobDocumentReferencesAddDocumentReference(RT_Workspace.IDocument argDocument)
        {
            // A null document is passed on as null; otherwise the interface is converted back to
            // its SourceDocument before the reference is added.
            AdaptedObject.OutputJobDocumentReferences.AddDocumentReference((SourceDocument)(
                argDocument != null ? Adapters.ToClass<SourceDocument>(argDocument) : null
            ));
        }

        public void DM_OutputJobDocumentReferencesClear()
        {
            AdaptedObject.OutputJobDocumentReferences.Clear();
        }

        public void DM_OutputJobDocumentReferencesCopyFrom(RT_Workspace.IVaultConfiguration argConfiguration)
        {
            // Converts the other interface back to its VaultConfiguration so that CopyFrom can
            // read its reference list directly.
            VaultConfiguration nConfiguration = (VaultConfiguration)(
                argConfiguration != null ? Adapters.ToClass<VaultConfiguration>((RT_Workspace.IDMObject)argConfiguration) : null
            );
            AdaptedObject.OutputJobDocumentReferences.CopyFrom(nConfiguration.OutputJobDocumentReferences);
        }

        public void DM_OutputJobDocumentReferencesRemoveByIndex(int argIndex)
        {
            // Looks the reference up by position first, then removes that instance through the
            // list's Remove.
            DocumentReference documentReference = AdaptedObject.OutputJobDocumentReferences[argIndex];
            AdaptedObject.OutputJobDocumentReferences.Remove(documentReference);
        }

        public Rt_EDMS.IULB_Item DM_ReleaseItem()
        {
            return AdaptedObject.ReleaseItem();
        }

        public void DM_ResetCache()
        {
            AdaptedObject.ResetCache();
        }

        public void DM_SetCurrentRevisionGUID(string argValue)
        {
            AdaptedObject.CurrentRevisionGUID = DXP.StringUtils.Unnull(argValue);
        }

        public void DM_SetReleaseItemGUID(string argValue)
        {
            AdaptedObject.ReleaseItemGUID = DXP.StringUtils.Unnull(argValue);
        }

        public void DM_SetVariant(string argValue)
        {
            AdaptedObject.Variant = DXP.StringUtils.Unnull(argValue);
        }

        public string DM_Variant()
        {
            return AdaptedObject.Variant;
        }

        /// <summary>
        /// Each call builds a new DocumentReferencesListWrapper around this configuration's
        /// OutputJobDocumentReferences list.
        /// </summary>
        public WS_Interfaces.IWSM_DocumentReferencesList OutputJobDocumentReferences()
        {
            return new DocumentReferencesListWrapper(AdaptedObject.OutputJobDocumentReferences);
        }
    }
}
