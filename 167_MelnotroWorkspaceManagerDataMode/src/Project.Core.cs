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

        /// <summary>The project file's folder, ending in a backslash.</summary>
        public string FullPathProjectFolder() => DXP.RtUtils.AddSlash(Path.GetDirectoryName(ProjectFullPath()) ?? string.Empty, '\\');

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
    }
}
