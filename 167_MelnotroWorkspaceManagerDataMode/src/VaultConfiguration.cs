/*
 * Links a constraint configuration to a vault release item, a current revision, a variant and a
 * list of output job document references. The GUID setters and ResetCache drop the cached item and
 * revision and their "not present" flags whenever the identity changes, so a later lookup has to
 * resolve them again. Import and export add ReleaseItemId, Variant and the output job references
 * to the base INI settings. When ReleaseItemId is missing, import reads from a section with a
 * "PCB" prefix. CheckForErrors checks the variant and each output job against the owning project
 * and returns the first problem as a message, or an empty string.
 */
using DXP;
using Rt_EDMS;
using INIFileParser.Shared;
using Rt_RevisionReference;
using System;
using WS_Interfaces;
using RT_Workspace;
using RT_ClientServerInterface;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal abstract partial class VaultConfiguration : Configuration
    {
        #region temp fields
        private string fReleaseItemGUID;
        private string fCurrentRevisionGUID;
        private IULB_Item fReleaseItem;
        private string fPreviousVaultGUID;
        private bool fNotPresentReleaseItemChecked;
        private IULB_ItemRevision fCurrentRevision;
        private bool fNotPresentRevisionChecked;
        #endregion temp fields

        #region Constructor/Destructor
        public VaultConfiguration(Connective aOwnerProject, string aName)
            : base(aOwnerProject, aName)
        {
            // The backing fields start as null, so string.Equals(string.Empty, null) is false and
            // both setters run, storing empty strings and clearing the cached state.
            ReleaseItemGUID = string.Empty;
            CurrentRevisionGUID = string.Empty;

            ResetCache();

            // The subclass supplies the object kind, which replaces the eIdConfiguration value the
            // base constructor set.
            ObjectKind = GetObjectKind();
            OutputJobDocumentReferences = new DocumentReferencesList();

            // "[No Variations]" is the value CheckForErrors treats as having no variant to look
            // up.
            Variant = "[No Variations]";
        }
        #endregion Constructor/Destructor

        #region properties
        //  Get our DXP Component.
        protected abstract TWorkspaceObjectId GetObjectKind();
        /// <summary>
        /// list of output job references
        /// </summary>
        public DocumentReferencesList OutputJobDocumentReferences { get; private set; }

        /// <summary>
        /// The variant
        /// </summary>
        public string Variant { get; set; }

        /// <summary>
        /// zero for none; non-zero for various
        /// </summary>
        public string ReleaseItemGUID
        {
            get { return fReleaseItemGUID; }
            set
            {
                // The comparison is ordinal and case-sensitive, so "abc" replacing "ABC" counts as
                // a new GUID and drops the cached item.
                if (!string.Equals(value, fReleaseItemGUID))
                {
                    fReleaseItemGUID = value;
                    fReleaseItem = null;
                    fPreviousVaultGUID = string.Empty;
                    fNotPresentReleaseItemChecked = false;
                }
            }
        }

        /// <summary>
        /// zero for none; non-zero for various
        /// </summary>
        public string CurrentRevisionGUID
        {
            get { return fCurrentRevisionGUID; }
            set
            {
                if (!string.Equals(value, fCurrentRevisionGUID))
                {
                    fCurrentRevisionGUID = value;
                    fCurrentRevision = null;
                    fPreviousVaultGUID = string.Empty;
                    fNotPresentRevisionChecked = false;
                }
            }
        }

        #endregion properties

        #region methods

        protected override IAdapter DoCreateAdapter()
        {
            return new VaultConfigurationAdapter(this);
        }

        public override string GetClassName()
        {
            return "TVaultConfiguration";
        }

        /// <summary>
        /// only used to improve performance
        /// </summary>
        public void ResetCache()
        {
            fCurrentRevision = null;
            fReleaseItem = null;
            fNotPresentRevisionChecked = false;
            fNotPresentReleaseItemChecked = false;
        }

        /// <summary>
        /// Assign
        /// </summary>
        /// <param name="aObject"></param>
        public override void Assign(AbstractObject aObject)
        {
            base.Assign(aObject);

            var LObject = aObject as VaultConfiguration;
            if (LObject != null && ((object)aObject != (object)this))
            {
                // Writing the backing fields directly skips the setters, so the cached item and
                // revision and their flags are not cleared by Assign.
                fReleaseItemGUID = LObject.ReleaseItemGUID;
                fCurrentRevisionGUID = LObject.CurrentRevisionGUID;
                Variant = LObject.Variant;
                OutputJobDocumentReferences.CopyFrom(LObject.OutputJobDocumentReferences);
            }
        }

        public override void Import_FromFile(IOptionsReader aIniFile, string aSection)
        {
            base.Import_FromFile(aIniFile, aSection);

            // With no ReleaseItemId entry, a section named "Configuration3" is read again as
            // "PCBConfiguration3" for the remaining keys, including the output job references.
            if (!aIniFile.ValueExists(aSection, "ReleaseItemId"))
            {
                aSection = "PCB" + aSection;

                //  This check is necessary, because the file tags for the 'Database Link' item 
                //  differ when interacting with the 'Save Configurations' or 'Load Configurations' controls.
                //  Specifically when the control is interacting with Design Workspace files, we are dealing with the DatabaseConfiguration
                //  class object, and this implies that it is handling older (pre 3.4) file strings. The updated class objects (Vault + Database)
                //  won't leverage these "name" settings saved in the older file structures.
                if (GetObjectKind() != TWorkspaceObjectId.eIdConfiguration)
                    Name = StringUtils.Unnull(aIniFile.ReadString(aSection, "Name", Name));
            }

            // Goes through the setter, so a GUID that differs from the current one clears the
            // cached release item.
            ReleaseItemGUID = StringUtils.Unnull(aIniFile.ReadString(aSection, "ReleaseItemId", string.Empty));
            Variant = StringUtils.Unnull(aIniFile.ReadString(aSection, "Variant", string.Empty));

            OutputJobDocumentReferences.Import_FromFile(aIniFile, aSection);
        }

        public override void Export_ToFile(IOptionsWriter aIniFile, string aSection)
        {
            base.Export_ToFile(aIniFile, aSection);

            aIniFile.WriteString(aSection, "ReleaseItemId", ReleaseItemGUID);
            aIniFile.WriteString(aSection, "Variant", Variant);

            OutputJobDocumentReferences.Export_ToFile(aIniFile, aSection);
        }

        public void AddOutputJobDocument(string aPath)
        {
            var LProject = (Project)OwnerProject;
            if (LProject == null)
                return;

            var LDoc = new SourceDocument(LProject, aPath);
            OutputJobDocumentReferences.AddDocumentReference(LDoc);
        }

        /// <summary>
        /// CheckForErrors
        /// </summary>
        public virtual string CheckForErrors()
        {
            var LProject = (Project)OwnerProject;
            if (LProject == null)
                return String.Empty;

            // An empty variant or the "[No Variations]" value skips the lookup. Any other value
            // must match a variant description in the project.
            if (!string.IsNullOrEmpty(Variant) && !string.Equals(Variant, "[No Variations]"))
            {
                if (LProject.VariantManager.DM_FindVariantByDescription(Variant) == null)
                    return "Variant named \"" + Variant + "\" does not exist";
            }

            for (int i = 0, n = OutputJobDocumentReferences.Count; i < n; i++)
            {
                var lReference = OutputJobDocumentReferences[i];
                var lDocument = LProject.GetDocumentFromName(lReference.FileName);
                IRevisionReference lManagedDocument = null;

                // Managed references are also looked up among the project's managed output jobs by
                // vault GUID and revision GUID. A reference passes if either the document found by
                // file name or this managed lookup succeeds.
                if (lReference is ManagedDocumentReference lOJRef)
                {
                    lManagedDocument = LProject.ManagedOutputJobs.Find(lOJRef.RevisionReference.GetState_VaultGUID(),
                        lOJRef.RevisionReference.GetState_RevisionGUID());
                }

                // Checking stops at the first reference that neither lookup found, so only one
                // missing document is reported per call.
                if (lDocument == null && lManagedDocument == null)
                    return "Document \"" + lReference.FileName + "\" not found in project";
            }
            return String.Empty;
        }

        public bool GenerateRawBOM
        {
            get { return true; /* Always inculde Raw BOMs */ }
        }

        public int OutputJobDocumentCount()
        {
            return OutputJobDocumentReferences.Count;
        }

        public string OutputJobDocumentFilePath(int index)
        {
            // Any index outside 0..Count-1 returns an empty string. For example, with 2
            // references, index 2 returns "".
            if ((index < 0) || (index > (OutputJobDocumentReferences.Count - 1)))
                return string.Empty;

            return System.IO.Path.Combine(OutputJobDocumentReferences[index].FileDir,
                OutputJobDocumentReferences[index].FileName);
        }
        #endregion methods
    }
}
