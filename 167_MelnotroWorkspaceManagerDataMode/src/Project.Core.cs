using System;
using System.IO;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The project's own members that its partial files call and no file of the first commit
    /// held: its adapter, its documents by path, its file and folder names, and the modified
    /// state kept with the update and ignore-update counts the project already holds.
    /// </summary>
    internal partial class Project
    {
        /// <summary>The project's adapter (made on first use, as for every object of the model).</summary>
        public ProjectAdapter ProjectAdapter() => GetOrCreateAdapter() as ProjectAdapter;

        /// <summary>
        /// The project's document at the path (ignoring case): its logical documents, then the
        /// generated ones, then its control panels; missing files are not looked at.
        /// </summary>
        public SourceDocument GetDocumentFromPath(string documentPath)
        {
            for (int i = 0, c = LogicalDocuments.AllDocumentCount(); i < c; i++)
            {
                SourceDocument aDocument = LogicalDocuments.AllDocuments(i);
                if (DXP.StringUtils.SameText(aDocument.FullPath, documentPath))
                    return aDocument;
            }
            for (int i = 0, c = GeneratedDocuments.Count; i < c; i++)
            {
                SourceDocument aDocument = (SourceDocument)GeneratedDocuments[i];
                if (DXP.StringUtils.SameText(aDocument.FullPath, documentPath))
                    return aDocument;
            }
            for (int i = 0, c = ControlPanelDocuments.Count; i < c; i++)
            {
                SourceDocument aDocument = (SourceDocument)ControlPanelDocuments[i];
                if (DXP.StringUtils.SameText(aDocument.FullPath, documentPath))
                    return aDocument;
            }
            return null;
        }

        /// <summary>The project file's name, without its folder.</summary>
        public string ProjectFileName() => Path.GetFileName(ProjectFullPath());

        /// <summary>The project file's folder, ending in a backslash (a lone backslash before the project has its file).</summary>
        public string FullPathProjectFolder() =>
            DXP.RtUtils.AddSlash(ProjectFullPath().Length == 0 ? string.Empty : Path.GetDirectoryName(ProjectFullPath()) ?? string.Empty, '\\');

        /// <summary>
        /// The project changed: inside an update batch the change is kept for the batch's end;
        /// otherwise the project is updated at once.
        /// </summary>
        public void SetModified()
        {
            fDateModified = DateTime.Now;
            if (fUpdateCount > 0)
                fModifiedInUpdate = true;
            else
                Updated();
        }

        /// <summary>
        /// A change is written to the project's server document as modified, unless it happens
        /// inside an ignore-update bracket.
        /// </summary>
        private void Updated()
        {
            if (fIgnoreUpdateCount > 0)
                return;
            ServerDocument()?.SetModified(true);
        }

        public void BeginIgnoreUpdate() => fIgnoreUpdateCount++;

        public void EndIgnoreUpdate() => fIgnoreUpdateCount--;

        public bool InCompilation() => fInCompilationCount > 0;

        /// <summary>The workspace hides a project it keeps open but does not show.</summary>
        public bool IsHidden { get; set; }

        /// <summary>The mode the project's sheets are flattened in for its compile: its hierarchy mode.</summary>
        public RT_Workspace.TFlattenMode GetFlattenMode() => HierarchyMode;

        /// <summary>The project's server document: the one it was opened with.</summary>
        public void SetServerDocument(RT_ClientServerInterface.IServerDocument aServerDocument) => fServerDocument = aServerDocument;

        public override RT_ClientServerInterface.IServerDocument ServerDocument() => fServerDocument;

        /// <summary>A document is compiled when the project compiles documents of its kind.</summary>
        public bool IsValidForCompile(SourceDocument aDocument) => DocumentKindIsValidToCompile(aDocument.DocumentKind());

        /// <summary>
        /// Whether a compile in the mode would do anything: a compile of all always does, else
        /// one of the documents the project compiles is out of date.
        /// </summary>
        public bool NeedsCompile(RT_Workspace.TCompileMode aCompileMode)
        {
            if (aCompileMode == RT_Workspace.TCompileMode.eCompile_All)
                return true;
            for (int i = 0, c = LogicalDocuments.Count; i < c; i++)
            {
                SourceDocument lDocument = LogicalDocuments[i];
                if (IsValidForCompile(lDocument) && lDocument.CompileIsOutOfDate())
                    return true;
            }
            return false;
        }

        /// <summary>The project compiled in the mode (one document when one is named), counted as in compilation meanwhile.</summary>
        public bool MainCompile(RT_Workspace.TCompileMode aCompileMode, SourceDocument aSpecificDocument = null, bool aForceCompile = false)
        {
            bool lCancelled = false;
            fInCompilationCount++;
            try
            {
                return DoMainCompile(aCompileMode, aSpecificDocument, ref lCancelled, aForceCompile);
            }
            finally
            {
                fInCompilationCount--;
            }
        }

        /// <summary>The named document, or the whole project when it is out of date.</summary>
        public bool CompileIfNeeded(SourceDocument aDocument = null)
        {
            if (aDocument != null)
                return MainCompile(RT_Workspace.TCompileMode.eCompile_Document, aDocument);
            return !NeedsCompile(RT_Workspace.TCompileMode.eCompile_Smart) || MainCompile(RT_Workspace.TCompileMode.eCompile_Smart);
        }

        /// <summary>
        /// The project's release copy forgotten, and those of its owned projects (SetReleaseProjectCopy
        /// links them pair by pair).
        /// </summary>
        public void ResetReleaseProjectCopy()
        {
            if (fReleaseProjectCopy == null)
                return;
            fReleaseProjectCopy = null;
            for (int i = 0; i < OwnedProjects.Count; i++)
                BasicUtils.TheWorkspace.GetProjectFromPath(OwnedProjects[i])?.ResetReleaseProjectCopy();
        }

        /// <summary>The project's top-level logical document (SetupTopLevelDocument finds it).</summary>
        public SourceDocument GetTopLevelLogicalDocument() => TopLevelLogicalDocument;

        /// <summary>
        /// A document path as the project file keeps it, made the path to load: a relative one is
        /// taken from the project's folder; an empty one stays empty.
        /// </summary>
        public string GetLoadPathForDocument(string aDocumentPath)
        {
            if (string.IsNullOrEmpty(aDocumentPath) || Path.IsPathRooted(aDocumentPath))
                return aDocumentPath ?? string.Empty;
            return Path.GetFullPath(Path.Combine(FullPathProjectFolder(), aDocumentPath));
        }
    }
}
