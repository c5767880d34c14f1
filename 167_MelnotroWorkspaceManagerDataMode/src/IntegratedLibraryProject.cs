/*
 * Builds an integrated library from a project's schematic library documents, plus a small cache
 * for one product option. A whole-project compile marks which documents need compiling and then
 * calls CompileAllLibraries. That method first offers to save new or modified sources, then
 * rejects libraries whose file header shows an old format. It then compiles each schematic library
 * still marked for compilation and asks the integrated library manager to write an .IntLib file
 * into the project's output folder. Single-document compiles, the supported options pages and the
 * compilable document kinds are handled separately.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

using DXP;
using RT_Workspace;
using WS_Interfaces;
using Melnotro.WorkspaceManager.Core;
using RT_IntegratedLibrary;
using WS_BasicDeclarations;

namespace Melnotro.WorkspaceManager.DataModel
{
    //
    // Summary:
    //     Aggregates a number of source documents into named groups of design hierarchies
    //     (for example VHDL programs or Schematic designs)
    internal class IntegratedLibraryProject : Project
    {
        DXP.TStringList fastModelList;
        public IntegratedLibraryProject()
            : base(null)
        {
            // Marks this workspace object as a library project. The list below is created sorted
            // and accepts duplicate entries.
            ObjectKind = TWorkspaceObjectId.eIdProjectLibrary;
            fastModelList = new DXP.TStringList();
            fastModelList.Sorted = true;
            fastModelList.Duplicates = DXP.Types.TDuplicates.dupAccept;
        }

        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new IntegratedLibraryProjectAdapter(this);
        }

        /// <summary>
        /// Checks every logical document, but reads headers only for those whose path maps to the
        /// schematic library id. The error box appears once, at the first match, because result is
        /// still true then. Each later offending document is still opened and focused, so the user
        /// sees all of them.
        /// </summary>
        private bool CheckSchLibVersions()
        {
            bool result = true;
            int documentIndex = 0;
            int documentCount = LogicalDocuments.Count;
            while (documentIndex < documentCount)
            {
                SourceDocument sourceDocument = LogicalDocuments[documentIndex];
                BasicUtils.GetDocumentKindFromFullPath(sourceDocument.FullPath, true);
                if (BasicUtils.GetDocumentIdFromFullPath(sourceDocument.FullPath) == TWorkspaceObjectId.eIdDocumentSCHLIB)
                {
                    // Compound-storage files yield an empty header, so neither signature can match
                    // and such files pass this check.
                    string header = ReadHeader(sourceDocument.FullPath);
                    if (header.Contains("Cylelor for Windows - Schematic Library Editor Binary File Version 1.2 - 2.0") || header.Contains("Cylelor for Windows - Schematic Library Editor Ascii File Version 1.2 - 2.0"))
                    {
                        if (result)
                        {
                            DXP.Utils.ShowError("All source schematic libraries must be saved as Version 5 or greater.");
                        }
                        result = false;
                        sourceDocument.OpenAndFocusDocument();
                    }
                }
                documentIndex++;
            }
            return result;
        }
        /// <summary>
        /// Works in two passes over all logical documents, not only schematic libraries. The first
        /// pass decides whether anything needs saving; the second saves only after the user
        /// confirms. Returns false only when the user cancels, and true when there is nothing to
        /// save.
        /// </summary>
        private bool ForceSourceLibsSave()
        {
            bool confirmed = true;
            bool needsSave = false;
            int i = 0;
            for (int count = LogicalDocuments.Count; i < count; i++)
            {
                SourceDocument sourceDocument = LogicalDocuments[i];
                if (!DXP.RtUtils.IsFullPathToExistingFile(sourceDocument.FullPath))
                {
                    // A document whose path is not an existing file counts as new. It is later
                    // saved through Save As.
                    needsSave = true;
                }
                else if (sourceDocument.ServerDocument() != null)
                {
                    bool alreadyNeedsSave = needsSave;
                    bool? modified = sourceDocument.ServerDocument().GetModified();
                    // Accumulates with OR, so one modified document is enough. A null modified
                    // state, or a document with no loaded server document, counts as unmodified.
                    needsSave = alreadyNeedsSave | (modified == true);
                }
            }
            if (needsSave)
            {
                confirmed = DXP.Utils.ConfirmOKCancel("Save all new and modified source schematic libraries?");
                if (confirmed)
                {
                    int j = 0;
                    for (int count2 = LogicalDocuments.Count; j < count2; j++)
                    {
                        SourceDocument sourceDocument = LogicalDocuments[j];
                        if (!DXP.RtUtils.IsFullPathToExistingFile(sourceDocument.FullPath))
                        {
                            DelphiServiceConcentrator.Instance.LoadSaveManager().ProcessDocumentForSave(sourceDocument.FullPath, TSaveMode.eSaveAs, string.Empty);
                        }
                        else if (sourceDocument.ServerDocument()?.GetModified() == true)
                        {
                            DelphiServiceConcentrator.Instance.LoadSaveManager().SaveSingleDocument(sourceDocument.ServerDocument(), string.Empty);
                        }
                    }
                }
            }
            return confirmed;
        }
        private string ReadHeader(string fileName)
        {
            if (FileFormatUtils.IsFileStorage(fileName))
            {
                return string.Empty;
            }
            else
            {
                return FileFormatUtils.ReadHeaderFileV40(fileName);
            }
        }


        //
        // Summary:
        //     Compile all stages of project.
        protected override bool Compile_WholeProject(TCompileMode compileMode, ref bool cancelled)
        {
            // Always returns true and never sets cancelled. The hourglass is ended in finally, so
            // the cursor is restored even if a stage throws.
            cancelled = false;
            DXP.Utils.BeginHourGlass();
            try
            {
                Compile_PreProcess(ProjectFullPath());
                // Full compile marks every document; any other mode marks only changed ones. That
                // marking is what RequiresCompile reflects in CompileAllLibraries.
                if (compileMode == TCompileMode.eCompile_All)
                {
                    SetCompileRequirementsForAllDocuments();
                }
                else
                {
                    SetCompileRequirementsForChangedDocuments();
                }

                CompileAllLibraries();

                Compile_PostProcess(ProjectFullPath());
            }
            finally
            {
                DXP.Utils.EndHourGlass();
            }

            return true;
        }

        //
        // Summary:
        //     Compile a single document. Specialized per project type
        protected override bool Compile_SingleDocument(SourceDocument specificDocument, ref bool cancelled)
        {
            cancelled = false;
            IDocument deriveDocument;
            // Null documents and documents not of the LibraryDocument class are skipped silently,
            // and the result is still true.
            if (specificDocument != null && BasicUtils.IsDocumentOfClass(specificDocument.FullPath, "LibraryDocument"))
            {
                CompilerStatus().ShowDocument(specificDocument.FileName);
                specificDocument.Reset();
                specificDocument.Compile();
                // Reset, compile, then elaborate. The same order is used for each library in
                // CompileAllLibraries.
                specificDocument.Elaborate(TCompileMode.eCompile_Smart);
                if (BasicUtils.ObjectSupports(specificDocument, out deriveDocument))
                {
                    // Only documents that expose IDocument are exported into the physical
                    // hierarchy tree.
                    DelphiServiceConcentrator.Instance.TreeViewExporter().Export_Document(deriveDocument, fDelphiHelper.GetTreeAdapter(fDelphiHelper.GetTreeView_PhysicalHierarchy()), null);
                }
            }

            return true;
        }

        //
        // Summary:
        //     query to see if this type of project supports the passed in project options mode
        public override bool SupportsOptionsMode(TProjectOptionsMode mode)
        {
            // Accepts underlying values 0 and 1, 5 through 9, and the two named modes. The
            // unsigned cast makes values below 5 wrap, so mode 3 gives 4294967294 and fails, while
            // mode 7 gives 2 and passes.
            if ((uint)mode <= 1u || (uint)(mode - 5) <= 4u || mode == TProjectOptionsMode.eProjectOptions_Options || mode == TProjectOptionsMode.eProjectOptions_ProjectParameters)
            {
                return true;
            }

            return false;
        }

        //
        // Summary:
        //     Prepare any panels for view prior to compile completion
        public override void Compile_UpdatePanelViews()
        {
            // The message list is brought forward only when the compile recorded errors.
            if (ErrorsFound())
            {
                WorkspaceUtils.BringPanelToFront(ProjectAdapter(), TPanelKind.ePanel_MessageList, false);
            }
        }

        //
        // Summary:
        //     Call RTL specific compile routines for all SchLib documents in this project
        //     (for creation of integrated libraries)
        public void CompileAllLibraries()
        {
            // Saving comes before the version check, so headers are read from the files as just
            // saved. If either step fails, no library is compiled and no .IntLib is written.
            if (!ForceSourceLibsSave())
            {
                return;
            }
            if (!CheckSchLibVersions())
            {
                return;
            }
            LogicalDocuments.ForEach(delegate (object item)
            {
                // Only items that are SourceDocuments, marked as requiring compile and of
                // schematic library kind are compiled.
                if (item is SourceDocument sourceDocument && sourceDocument.RequiresCompile && sourceDocument.ObjectKind == TWorkspaceObjectId.eIdDocumentSCHLIB)
                {
                    CompilerStatus().ShowDocument(sourceDocument.FileName);

                    // create server document and store reference so that
                    // it is used during the compile step
                    sourceDocument.FullPath = sourceDocument.FullPath;
                    sourceDocument.Reset();
                    sourceDocument.Compile();
                    sourceDocument.Elaborate(TCompileMode.eCompile_Smart);
                }
            });

            // The file is named after the project file with its extension replaced. For example,
            // Parts.LibPkg becomes Parts.IntLib inside the Integrated Libraries output folder.
            string intLibPath = Path.ChangeExtension(Path.Combine(InitializeOutputPath("Integrated Libraries"), ProjectFileName()), ".IntLib");
            DXP.Utils.StatusBarSetState(2, ""); // the status text panel, as the local history's status writes it
            IProject dmProject;
            BasicUtils.ObjectSupports(this, out dmProject);
            IIntegratedLibraryManager integratedLibraryManager = EDP.Utils.LoadIntegratedLibraryManager();
            // Creation is skipped while an update from the library is in progress, or when the
            // manager could not be loaded.
            if (!fInUpdateFromLibrary && integratedLibraryManager != null)
            {
                integratedLibraryManager.CreateIntegratedLibrary(dmProject, intLibPath, OpenOutputs);
            }

        }


        //
        // Summary:
        //     Does the named document relate to to something that is compiled by this project?
        public override bool DocumentIsDependency(SourceDocument aDocument)
        {
            // No document is ever treated as a dependency of this project type.
            return false;
        }

        //
        // Summary:
        //     Identify a list of DocumentKindsList supported by this type of project
        public override DXP.TStringList CompileDocumentKinds()
        {
            // Clears and refills the shared field on each call and returns that same instance. A
            // caller holding the list sees later refills.
            fCompileDocumentKinds.Clear();
            fCompileDocumentKinds.Add("SCHLIB");
            return fCompileDocumentKinds;
        }

        //
        // Summary:
        //     Does the supplied document kind need to be loaded in order to compile a project
        //     of the current type?
        public override bool DocumentKindIsValidToCompile(string documentKind)
        {
            // Matches case-insensitively, so "SchLib" and "SCHLIB" are both accepted.
            return DXP.StringUtils.SameText(documentKind, "SCHLIB");
        }
    }

    /// <summary>
    /// Reads one product option lazily and keeps it in static fields for the rest of the process.
    /// </summary>
    internal class ParameterCache
    {
        static bool hideNonAvailableServerActions;
        static bool hideNonAvailableServerActionsReaded;

        public static bool GetOptionHideNonAvailableServerActions()
        {
            // The first call reads the option with a default of false. Later calls return the
            // stored value without rereading, and nothing in the class resets it.
            if (!hideNonAvailableServerActionsReaded)
            {
                hideNonAvailableServerActions = DXP.ProductFeaturesUtils.GetOptionValue("HideNonAvailableServerActions", false);
                hideNonAvailableServerActionsReaded = true;
            }
            return hideNonAvailableServerActions;
        }
    }
}
