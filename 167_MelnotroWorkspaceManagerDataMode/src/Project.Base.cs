using DXP;
using RT_ClientServerInterface;
using RT_Workspace;
using WS_BasicDeclarations;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// What the project kinds (board, harness, integrated library, script, system design, free
    /// documents, solution) override and the project's own files call, which no file of the
    /// first commit held: a plain project's answers, its compile steps, its vault link (the
    /// project's VaultFileless, as SourceDocument answers it) and the system notification it registers for.
    /// </summary>
    internal partial class Project
    {
        #region Kinds of document and options

        /// <summary>A plain project shows no option page of its own; each kind names its pages.</summary>
        public virtual bool SupportsOptionsMode(TProjectOptionsMode mode) => false;

        /// <summary>A plain project takes any kind of document.</summary>
        protected virtual bool SupportsDocumentKind(string kind) => true;

        /// <summary>A plain project names no implementation document.</summary>
        public virtual bool IsValidImplementationDocument(SourceDocument document) => false;

        public virtual bool IsViewOnly() => false;

        /// <summary>The configuration form of a plain project: none.</summary>
        protected virtual string GetConfigurationManagerClassName() => string.Empty;

        /// <summary>The kinds of document compiled: none for a plain project (each kind fills the list).</summary>
        public virtual TStringList CompileDocumentKinds()
        {
            fCompileDocumentKinds.Clear();
            return fCompileDocumentKinds;
        }

        public virtual bool DocumentKindIsValidToCompile(string documentKind) =>
            CompileDocumentKinds().IndexOf(documentKind) >= 0;

        #endregion

        #region Compilation

        /// <summary>
        /// A single document when one is asked for, else the whole project; the hourglass shows
        /// while it runs.
        /// </summary>
        public virtual bool DoMainCompile(TCompileMode compileMode, SourceDocument specificDocument, ref bool cancelled, bool forceCompile = false)
        {
            cancelled = false;
            Utils.BeginHourGlass();
            try
            {
                if (compileMode == TCompileMode.eCompile_Document && specificDocument != null)
                    return Compile_SingleDocument(specificDocument, ref cancelled);
                return Compile_WholeProject(compileMode, ref cancelled);
            }
            finally
            {
                Utils.EndHourGlass();
            }
        }

        /// <summary>The project's documents compiled, then elaborated in the mode asked for.</summary>
        protected virtual bool Compile_WholeProject(TCompileMode compileMode, ref bool cancelled)
        {
            cancelled = false;
            CompileAllLogicalDocuments();
            ElaborateAllLogicalDocuments(compileMode);
            return true;
        }

        /// <summary>One document: shown in the compiler status, compiled and elaborated.</summary>
        protected virtual bool Compile_SingleDocument(SourceDocument specificDocument, ref bool cancelled)
        {
            cancelled = false;
            CompilerStatus().ShowDocument(specificDocument.FileName);
            specificDocument.Compile();
            specificDocument.Elaborate(TCompileMode.eCompile_Document);
            return true;
        }

        /// <summary>Each logical document of a kind the project compiles, shown in the compiler status and compiled.</summary>
        protected virtual void CompileAllLogicalDocuments()
        {
            LogicalDocuments.ForEach(item =>
            {
                if (item is SourceDocument doc && DocumentKindIsValidToCompile(doc.DocumentKind()))
                {
                    CompilerStatus().ShowDocument(doc.FileName);
                    doc.Compile();
                }
            });
        }

        /// <summary>The document named (its model object), or the whole project without one.</summary>
        public virtual bool CompileProjectOrDocument(IDocument aDocument) =>
            CompileProjectOrDocument(aDocument != null ? aDocument.ToClass<SourceDocument>() : null);

        /// <summary>A plain project compiles the document named, or itself without one (its adapter hands the model object).</summary>
        public bool CompileProjectOrDocument(SourceDocument aDocument) =>
            aDocument != null ? MainCompile(TCompileMode.eCompile_Document, aDocument) : Compile();

        #endregion

        #region INotificationHandler

        /// <summary>
        /// The system notification the project registers for (code 4, the schematic preferences
        /// changed): a project whose cross references follow the main settings takes their sheet
        /// and location styles again, as it does when it is read.
        /// </summary>
        public void HandleNotification(INotification argNotification)
        {
            if (argNotification is ISystemNotification && argNotification.GetCode() == RT_ClientServerInterface.Consts.cSchPreferencesChanged
                && CrossRefFollowFromMainSettings)
            {
                var lPreferences = SCH.GlobalVars.SchServer.GetState_SchPreferences();
                CrossRefSheetStyle = lPreferences.Get_CrossRefSheetStyle();
                CrossRefLocationStyle = lPreferences.Get_CrossRefLocationStyle();
            }
        }

        #endregion

        #region IVaultFileless

        public bool GetIsClone() => VaultFileless.GetIsClone();
        public void SetIsClone(bool argValue) => VaultFileless.SetIsClone(argValue);
        public bool GetIsEditing() => VaultFileless.GetIsEditing();
        public bool GetIsLocked() => VaultFileless.GetIsLocked();
        public bool GetIsModified() => VaultFileless.GetIsModified();
        public void SetIsModified(bool argValue) => VaultFileless.SetIsModified(argValue);
        public bool GetIsLocalEditsOnly() => VaultFileless.GetIsLocalEditsOnly();
        public string GetItemGUID() => VaultFileless.GetItemGUID();
        public string GetLockGroupGUID() => VaultFileless.GetLockGroupGUID();
        public string GetRevisionGUID() => VaultFileless.GetRevisionGUID();
        public string GetRevisionHRID() => VaultFileless.GetRevisionHRID();
        public string GetVaultGUID() => VaultFileless.GetVaultGUID();
        public string GetVaultHRID() => VaultFileless.GetVaultHRID();
        public string GetContentTypeGUID() => VaultFileless.GetContentTypeGUID();
        public string GetDisplayName() => VaultFileless.GetDisplayName();
        public void Refresh(string argFullPathname) => VaultFileless.Refresh(argFullPathname);
        public void LinkToItemAndRevision(string argItemGUID, string argRevisionGUID) => VaultFileless.LinkToItemAndRevision(argItemGUID, argRevisionGUID);

        #endregion
    }
}
