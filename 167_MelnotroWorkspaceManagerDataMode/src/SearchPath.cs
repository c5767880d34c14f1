/*
 * Holds a search location for a project as one path string whose folder part is where to look and
 * whose file-name part is a wildcard filter, plus a flag for descending into subfolders. The path
 * may be relative, in which case it is resolved against the project's full path before use.
 * Besides editing through the workspace dialog and filling tree-list rows, it scans that folder
 * and turns each matching file into a library-mode document of the project, adding it to a
 * caller's list.
 */
using System;
using Melnotro.DotNetSupport;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class SearchPath : Connective
    {
        public string Path { get; set; }
        public bool IncludeSubFolders { get; set; }
        public Connective Project { get; set; }

        public SearchPath(Connective aProject)
            : base(null)
        {
            Project = aProject;
            IncludeSubFolders = true;
            // The default covers every file in the folder part of the project's path, searched
            // with subfolders.
            Path = System.IO.Path.Combine(VFSAPI.VFS_ExtractFilePath(ProjectFullPath()), "*.*");
        }

        public SearchPath(Connective aSourceDocument, Connective aSource)
            : base(aSourceDocument, aSource)
        { }

        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new SearchPathAdapter(this);
        }

        public string ProjectFullPath()
        {
			
			return ((Project) Project).ProjectFullPath();
        }

        public override bool DoEditProperties()
        {
			
			RT_Workspace.ISearchPath sSearchPath;
			BasicUtils.ObjectSupports<RT_Workspace.ISearchPath>(this, out sSearchPath); 
            return BasicUtils.TheWorkspace.DialogManager.ShowSearchPathDialog(sSearchPath);
        }

        public override void Export_ToTreeListItem(Rt_TreeListAdapter.ITree treeList, Rt_TreeListAdapter.ITreeNode node)
        {
            // Columns split the one Path string: 0 is the folder, 1 is the filter, 2 is the
            // subfolder flag as text.
            node.SetString(0, DXP.RtUtils.GetDirectoryName(Path));
            node.SetString(1, System.IO.Path.GetFileName(Path));
            node.SetString(2, IncludeSubFolders.ToString());
            node.SetImageIndex(38);
            node.SetSelectedIndex(39);

            node.SetData(this);
        }

        public SearchPath Replicate()
        {
            // The copy starts from the project-based defaults, then overwrites both settings with
            // this instance's values.
            return new SearchPath(Project) { IncludeSubFolders = IncludeSubFolders, Path = Path };
        }

        public string GetState_AbsolutePath()
        {
            // Relative paths are expanded against the project's full path; absolute ones pass
            // through unchanged.
            if (DXP.RtUtils.IsPathRelative(Path))
            {
                return VFSAPI.VFS_ExpandRelativePath(ProjectFullPath(), Path);
            }
            else
                return Path;
        }

        public string DisplayPath()
        {
            return "[" + Path + "]";
        }

        public void FindAllLibrariesOnPath(RT_InterfaceListAdapter.IInterfaceListAdapter list)
        {
            // For an absolute path such as C:\Lib\*.SchLib, the filter is "*.SchLib" and the root
            // searched is C:\Lib.
            string lFilter = System.IO.Path.GetFileName(GetState_AbsolutePath());

            void FindOnPath(String path)
            {
                var files = DXP.RtUtils.GetFolderFiles(path, lFilter,
                                                       IncludeSubFolders ? System.IO.SearchOption.AllDirectories : System.IO.SearchOption.TopDirectoryOnly);

                // Search for document files within this directory using the specified search filter.
                foreach (string lFile in files)
                {
                    if (BasicUtils.IsSearchPathDocument(lFile))
                    {
                        SourceDocument lSource = ((Project) Project).CreateDocumentFromPath(lFile, WS_BasicDeclarations.TDocumentMode.eDocumentMode_Library);
                        // A file for which the project creates no document is skipped, not added
                        // to the list.
                        if (lSource != null)
					    {
						    RT_Workspace.IDocument iDocument;
						    BasicUtils.ObjectSupports<RT_Workspace.IDocument>(lSource, out iDocument); 

						    list.Add(iDocument);
						    // Each added document records which search path found it.
						    lSource.SearchPathForModelLibary = this;
					    }
                    }
                }
            }

            var root = DXP.RtUtils.GetDirectoryName(GetState_AbsolutePath());
            FindOnPath(root);
        }

    }


}
