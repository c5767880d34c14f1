/*
 * Builds a tree of export items for the selected documents and publishes an output group to PDF;
 * it can also save the group as an output-job file or open that file. RunExport stops if there is
 * no output configuration or the target file is locked. Otherwise it rebuilds the item tree in
 * project or single-document mode, then calls DoExport with the focused project. DoExport switches
 * to the settings' variant, copies the settings into OutputGroup, publishes every view enabled for
 * the PDF medium, and restores the previous variant afterwards. Items form a linked tree through
 * SubItems and NextItem. Siblings are ordered by sheet number, then file name, then physical room
 * name.
 */
using System;
using System.Collections.Generic;
using System.IO;


using Melnotro.DotNetSupport;

using RT_Schematic = Rt_Schematic;

using Core = Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.DataModel
{
    class Exporter
    {
        /// <summary>
        /// Used as the INI section name under which the "Version" key is written in DoSaveToOutJob.
        /// </summary>
        const string    OutputJobTypeId    = "OutputJobFile";
        const string    OutputJobFileVersion     = "1.0";

        /// <summary>
        /// Project passed to the constructor; GetSheetNumber reads its data model and returns -1
        /// for every file when this is null.
        /// </summary>
        RT_Workspace.IProject fProject;

        /// <summary>
        /// Root of the item tree; ClearItems resets it and the CreateItems methods attach children
        /// to it.
        /// </summary>
        ExportItems items;

        public ExporterSettings Settings
        {
            get;
            private set;
        }

        public OutputGroup OutputGroup
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes an instance of the Exporter class.
        /// </summary>
        /// <param name="aProject">The project from whose settings the exporter is initialized.</param>
        public Exporter(RT_Workspace.IProject aProject = null)
        {
            this.fProject = aProject;
            this.items = new ExportItems();
            this.Settings = new ExporterSettings();

            // The output group gets the project adapted to the DataModel Project class, or null
            // when no project was given, and its variant scope is set to the per-output value.
            this.OutputGroup = new OutputGroup(aProject == null ? null : Adapters.ToClass<Melnotro.WorkspaceManager.DataModel.Project>(aProject));
            this.OutputGroup.JobVariantScope = RT_Workspace.TOutputJobVariantScope.eVariantScope_DefinedForEachOutput;
        }

        /// <summary>
        /// Executes the export operation.
        /// </summary>
        public void RunExport()
        {
            // With no output configuration there is nothing to export, so the method returns
            // silently.
            if (this.Settings.OutputConfiguration() == null)
                return;

            // The lock check runs before any items are built, so a locked target aborts with only
            // the error message.
            if (this.IsFileInUse(this.Settings.GetOutputFileName()))
            {
                DXP.Utils.ShowError($"{this.Settings.GetOutputFileName()} is in use by another program. Please close the PDF in the other program.", "");
                return;
            }

            // Items are rebuilt on each run so the current mode and selection are used.
            this.ReCreateItems();

            // The project passed on is the workspace's focused project at call time, not fProject
            // from the constructor.
            var project = EDP.GlobalVars.EDPWorkspace.DM_FocusedProject();

            this.DoExport(project);
        }

        /// <summary>
        /// Returns true only when PublishOutputJobs returns true; it returns false early when there
        /// is no PDF medium or no view is enabled for it. A null project skips the variant switch
        /// and passes null to the publisher.
        /// </summary>
        public bool DoExport(RT_Workspace.IProject project)
        {
            bool result = false;
            RT_Workspace.IProjectVariant currentVariant = null;

            if (project != null)
            {
                // The current variant is saved first so the finally block can put it back even
                // after an early return or an exception.
                currentVariant = project.DM_CurrentProjectVariant();
                project.DM_SetCurrentProjectVariant( project.DM_FindProjectVariant(this.Settings.VariantName));
            }
			
            try
            {
                // Settings are written into the output group first; the PDF medium and the views
                // are then read from that group.
                this.Settings.Export_toOutputGroup(this.OutputGroup, project);
                var PublishToPDFMedium = this.OutputGroup.GetPublishToPDFMedium();
				if (PublishToPDFMedium == null)
					return result;

                var Connectives = new ConnectiveList();
                // Only views enabled for the PDF medium's name are collected; for example, five
                // views with two enabled give two connectives, and zero enabled returns false.
                for (int i = 0, iEnd = this.OutputGroup.ViewCount; i < iEnd; i++)
                {
                    if (this.OutputGroup.Views(i).EnabledForOutputMedium(PublishToPDFMedium.Name))
                        Connectives.Add(this.OutputGroup.Views(i));
                }

                if (Connectives.Count == 0)
                    return result;

                var PublishingSettings = PublishToPDFMedium.PublishSettings;

                // The publisher's boolean becomes the result; the project is adapted the same way
                // as in the constructor.
                result = PublishManager.PublishOutputJobs(
                    PublishToPDFMedium,
                    PublishingSettings,
                    project == null ? null : Adapters.ToClass<Melnotro.WorkspaceManager.DataModel.Project>(project),
                    string.Empty,
                    Connectives,
                    this.OutputGroup,
                    string.Empty, string.Empty);
				
				Connectives = null;
            }
            finally
            {
                // Restores the variant captured before the switch, whether publishing succeeded,
                // returned early or threw.
                if (project != null)
                    project.DM_SetCurrentProjectVariant(currentVariant);
            }


            return result;
        }

        /// <summary>
        /// Determines whether there is a conflict with other programs.
        /// </summary>
        /// <param name="aFileName">The file to be operated on.</param>
        /// <returns>True if file is in use, otherwise false.</returns>
        protected bool IsFileInUse(string aFileName)
        {
            // A file that does not exist cannot be held open, so it counts as free.
            if (!File.Exists(aFileName))
                return false;

            bool result = false;
            try
            {
                // File.Create opens the existing file for writing and truncates it; this succeeds
                // only when no other process holds it in a conflicting way. After a successful
                // probe the finally block deletes the file.
                File.Create(aFileName)?.Close();
                return false;
            }
            catch
            {
                // Any exception from the probe counts as "in use"; setting result to true also
                // stops the finally block from deleting the file.
                result = true;
                return result;
            }
            finally
            {
                if (!result)
                    File.Delete(aFileName);
            }
        }

        /// <summary>
        /// Clears the tree first so items from a previous run never mix with the new ones.
        /// </summary>
        private void ReCreateItems()
        {
            this.ClearItems();

            if (this.Settings.ProjectMode)
            {
              this.CreateItemsForCurrentProject();
              return;
            }

            this.CreateItemsForCurrentDocument();
        }

        protected void ClearItems()
        {
            // Dropping the root's links detaches the whole previous tree at once.
            this.items.SubItems = null;
            this.items.NextItem = null;
        }

        /// <summary>
        /// A missing workspace or focused project leaves the tree empty;
        /// ExpandLogicalToPhysicalSheets selects the physical-sheet builder.
        /// </summary>
        private void CreateItemsForCurrentProject()
        {
            var ws = EDP.GlobalVars.EDPWorkspace;
            if (ws == null)
                return;

            var p = ws.DM_FocusedProject();
            if (p == null)
                return;

            if (Settings.ExpandLogicalToPhysicalSheets)
            {
                this.CreateItemsForProject_Physical(p.DM_ProjectFullPath());
                return;
            }
			
            this.CreateItemsForProject(p.DM_ProjectFullPath());
        }

        private void CreateItemsForCurrentDocument()
        {
            // An empty current-document name adds nothing, so the export runs with an empty tree.
            var fileName = this.Settings.GetCurrentDocumentFileName();
            if (string.IsNullOrEmpty(fileName))
                return;
				
            CreateItemsForDocument(fileName);
        }

        /// <summary>
        /// Builds the tree from the physical document structure, then adds the selected logical and
        /// generated documents. Documents already in the tree are skipped.
        /// </summary>
        private void CreateItemsForProject_Physical(string fileName)
        {
            Item _AddDocument(Item parentItem, RT_Workspace.IDocument aDocument)
            {
                // A document of a kind that cannot be output adds no level; the parent is returned
                // so its children attach one level higher.
                if (ExportToPDF.IsOutputtableDocumentKind(aDocument.DM_DocumentKind()))
                {
                    var fileName = aDocument.DM_FullPath();
                    var newItem = new ExportItem();
                    newItem.FileName = fileName;
                    newItem.SheetNumber = this.GetSheetNumber(fileName);
                    parentItem.AddChild(newItem);
                    return newItem;
                }
                return parentItem;
            }

            void _AddStructure(Item aParentItem, RT_Workspace.IProject aProject,  RT_Workspace.IDocument aDoc)
            {
                // x starts as the parent so an unselected document adds no level; its children
                // still get walked and attach to the parent.
                Item x = aParentItem;

                if (aDoc == null)
                    return;

                if (this.Settings.SelectedFiles().IndexOf(aDoc.DM_FullPath()) >= 0)
                {
					x = _AddDocument(aParentItem, aDoc);
					// When x is an ExportItem, it is tagged with the document's physical room name
					// and marked as part of the structure.
					var y = x as ExportItem;
					if (y != null)
					{
						y.PhysicalRoomName = aDoc.DM_PhysicalRoomName();
						y.InStructure = true;
					}
                }

                for (int i = 0, iEnd = aDoc.DM_ChildDocumentCount(); i < iEnd; i++)
                {
                    var ch = aDoc.DM_ChildDocuments(i);
                    _AddStructure(x, aProject, ch);
                }

                // The parent's children are re-sorted after each visit, so siblings stay ordered
                // by sheet number, name and room.
                SortItems(aParentItem, SheetNumberCompare);
            }

            void _Add(Item parentItem, RT_Workspace.IDocumentStructure documentStructure1, RT_Workspace.IDocument document1)
            {
				string aFileName = document1.DM_FullPath();
                // Stops recursion on paths that already have an item, which also prevents adding a
                // document twice.
                if (this.items.GetExportItem(aFileName) != null)
                    return; // document already there...

                var newItem = _AddDocument(parentItem, document1);
                if (documentStructure1 != null)
				{
					RT_Workspace.IDocumentStructure docStruct = documentStructure1.DM_GetDocStructureForPath(aFileName);
					if (docStruct != null)
					{
						// Children found through logical sub-structures are added without a
						// selection check; a count of zero makes iEnd -1 and skips the loop.
						for (int i = 0, iEnd = docStruct.DM_GetLogicalSubStructureCount() - 1; i <= iEnd; i++)
						{
							RT_Workspace.IDocument doc = docStruct.DM_GetLogicalSubStructure(i).DM_GetDocument();
							if (doc != null)
								_Add(newItem, documentStructure1, doc);
						}
					}
				}
                SortItems(parentItem, SheetNumberCompare);
            }

            // Loads each selected, outputtable logical document that is not yet loaded, so sheet
            // numbers can be read from them. The guard suspends continuous compilation for the
            // duration of the using block.
            void AssureDocumentsLoaded(RT_Workspace.IProject project1)
            {
                using (new EDP.ContinuousCompilationSuspendGuard(project1.DM_ProjectFullPath(), true))
                {
                    for (int i = 0, iEnd = project1.DM_LogicalDocumentCount() - 1; i <= iEnd; i++)
                    {
                        var doc = project1.DM_LogicalDocuments(i);
                        var aFileName = doc.DM_FullPath();
                        if (this.Settings.SelectedFiles().IndexOf(aFileName) >= 0 &&
                            ExportToPDF.IsOutputtableDocumentKind(doc.DM_DocumentKind()) &&
                            (!doc.DM_DocumentIsLoaded()))
                            doc.DM_LoadDocument();
                    }
                }
            }

            var ws = EDP.GlobalVars.EDPWorkspace;
            if (ws == null)
                return;

            var project = ws.DM_GetProjectFromPath(fileName);
            if (project == null)
                return;

            // The project is compiled before its documents are loaded and its physical structure
            // is queried.
            project.DM_Compile();

            AssureDocumentsLoaded(project);

            // In non-hierarchical flatten mode every physical document is a root. Otherwise only
            // the top-level physical document is walked, and the rest is reached by recursion.
            if (!Melnotro.WorkspaceManager.Core.WMBasicUtils.FlattenModeIsHierarchical(project.DM_HierarchyModeForCompile()))
            {
                for (int i = 0, iEnd = project.DM_PhysicalDocumentCount()-1; i <= iEnd; i++)
                    _AddStructure(this.items, project, project.DM_PhysicalDocuments(i));
            }
            else
            {
                _AddStructure(this.items, project, project.DM_TopLevelPhysicalDocument());
            }

            var docStruct = project.DM_GetTopLevelDocumentStructure();

            // Selected logical documents are added under the root; those already placed by the
            // physical pass are skipped by _Add's path check.
            for (int i = 0, iEnd = project.DM_LogicalDocumentCount() - 1; i <= iEnd; i++)
            {
                var doc = project.DM_LogicalDocuments(i);
                if (this.Settings.SelectedFiles().IndexOf(doc.DM_FullPath()) >= 0)
                    _Add(this.items, docStruct, doc);
            }

            for (int i = 0, iEnd = project.DM_GeneratedDocumentCount() - 1; i <= iEnd; i++)
            {
                var doc = project.DM_GeneratedDocuments(i);
                if (this.Settings.SelectedFiles().IndexOf(doc.DM_FullPath()) >= 0)
                    _Add(this.items, docStruct, doc);
            }
        }

        /// <summary>
        /// Creates export items for all documents that are included in the specified project.
        /// </summary>
        /// <param name="fileName">The full path of the project.</param>
        public void CreateItemsForProject(string fileName)
        {
            // Unlike the physical builder, this one checks the selection and document kind here,
            // and it does not assign a sheet number.
            Item _AddDocument(Item parentItem, RT_Workspace.IDocument document1)
            {
                    if (ExportToPDF.IsOutputtableDocumentKind(document1.DM_DocumentKind()) &&
                        this.Settings.SelectedFiles().IndexOf(document1.DM_FullPath()) >= 0)
                    {
                        var p = new ExportItem();
                        p.FileName = document1.DM_FullPath();
                        parentItem.AddChild(p);
                        return p;
                    }

                return parentItem;
            }

            void _Add(Item parentItem, RT_Workspace.IDocumentStructure documentStructure1, RT_Workspace.IDocument document1)
            {
                if (this.items.GetExportItem(document1.DM_FullPath()) != null)
                    return;

                var newItem = _AddDocument(parentItem, document1);
                if (documentStructure1 != null)
				{
					RT_Workspace.IDocumentStructure docStruct = documentStructure1.DM_GetDocStructureForPath(document1.DM_FullPath());
					if (docStruct != null)
					{
						// Recurses into every source document of each logical sub-structure of
						// this document's path.
						for (int i = 0, iEnd= docStruct.DM_GetLogicalSubStructureCount(); i < iEnd; i++)
						{
							for (int j = 0, jEnd = docStruct.DM_GetLogicalSubStructure(i).DM_GetSourceDocumentCount() - 1; j <= jEnd; j++)
							{
								RT_Workspace.IDocument doc = docStruct.DM_GetLogicalSubStructure(i).DM_GetSourceDocument(j);
								if (doc != null)
									_Add(newItem, documentStructure1, doc);
							}
						}
					}
				}
            }

            var ws = EDP.GlobalVars.EDPWorkspace;
            if (ws == null)
                return;

            var p = ws.DM_GetProjectFromPath(fileName);
            if (p == null)
                return;

            // Clears the tree itself because this public method can be called without
            // ReCreateItems.
            this.ClearItems();
            var docStruct = p.DM_GetTopLevelDocumentStructure();
            var document = docStruct.DM_GetDocument();

            // The top-level document is added first if selected, then the logical and generated
            // documents; duplicates are dropped by _Add's path check.
            if (document != null
                && this.Settings.SelectedFiles().IndexOf(document.DM_FullPath()) >= 0
                && document != null)
            {
                _Add(this.items, docStruct, document);
            }

            for (int i = 0, iEnd = p.DM_LogicalDocumentCount() - 1; i <= iEnd; i++)
            {
                document = p.DM_LogicalDocuments(i);
                if (this.Settings.SelectedFiles().IndexOf(document.DM_FullPath()) >= 0)
                    _Add(this.items, docStruct, document);
            }

            for (int i = 0, iEnd = p.DM_GeneratedDocumentCount() - 1; i <= iEnd; i++)
            {
                document = p.DM_GeneratedDocuments(i);
                if (this.Settings.SelectedFiles().IndexOf(document.DM_FullPath()) >= 0)
                    _Add(this.items, docStruct, document);
            }

            // Only FPGAPROJECT projects sort the root's children; for other kinds the insertion
            // order stays.
            if (DXP.StringUtils.SameText(BasicUtils.GetDocumentKindFromFullPath(fileName, true), "FPGAPROJECT"))
                SortItems(this.items, SheetNumberCompare);

        }

        /// <summary>
        /// Single-document mode: one root child carrying the file name and its sheet number.
        /// </summary>
        private void CreateItemsForDocument(string fileName)
        {
            var newItem = new ExportItem();
            newItem.FileName = fileName;
            newItem.SheetNumber = this.GetSheetNumber(fileName);
            this.items.AddChild(newItem);
        }

        /// <summary>
        /// Returns -1 when no project was given or the file is not a schematic. A schematic without
        /// a sheet-number parameter, or with non-numeric text, gives 0. An already-open document
        /// interface is used first; otherwise the document is loaded by path.
        /// </summary>
        private int GetSheetNumber(string fullPath)
        {
            int result = -1;

            if (fProject == null)
                return result;

            var unifiedDataModel = fProject.DM_DataModel();
            unifiedDataModel.BeginRead();
            try
            {
                var docInterface = (object)null;
                if (unifiedDataModel.FindDocumentInterfaceByPath(fullPath, out docInterface))
                {
                    var schDocument = docInterface as RT_Schematic.ISch_Document;
                    if (schDocument != null)
                    {
                        result = GetSheetNumberFromSchDoc(schDocument);
                        return result;
                    }
                }

                var LoadedDocument = unifiedDataModel.LoadDocumentByPath(fullPath);
                RT_Schematic.ISch_Document loadedSchDocument = LoadedDocument as RT_Schematic.ISch_Document;
                if (loadedSchDocument != null)
                {
                    var StateId = loadedSchDocument.GetState_UniqueId();
                    result = GetSheetNumberFromSchDoc(loadedSchDocument);
                    loadedSchDocument = null;
                }
            }
            finally
            {
                // EndRead sits in finally so every BeginRead is paired, even on an exception or
                // the early return.
                unifiedDataModel.EndRead();
            }

            return result;

        }

        /// <summary>
        /// Copies the sibling chain into a list, sorts it, and relinks it. For example, siblings
        /// C(2), A(-1), B(1) become B, C, A. A parent with no children is left unchanged.
        /// </summary>
        static void SortItems(Item parentNode, Comparison<Item> compareProc)
        {
            if (parentNode == null)
                return;

            var list = new List<Item>();
            try
            {
                Item subItem = parentNode.SubItems;
                if (subItem == null)
                    return;

                while (subItem != null)
                {
                    list.Add(subItem);
                    subItem = subItem.NextItem;
                }
                list.Sort(compareProc);

                // The first sorted item becomes the head, each item points to the next, and the
                // last gets null to end the chain.
                parentNode.SubItems = list[0];
                for (int index = 0, indexEnd = list.Count - 2; index <= indexEnd; index++)
                {
                    list[index].NextItem = list[index + 1];
                }
                list[list.Count - 1].NextItem = null;
            }
            finally
            {
                list = null;
            }
        }


        /// <summary>
        /// Non-negative sheet numbers sort ascending, and negative ones (unknown) go after them.
        /// For example, 3 against -1 gives -1, so sheet 3 comes first. Equal keys fall back to
        /// AlphaCompare. Both items must be ExportItems or the casts throw.
        /// </summary>
        static int SheetNumberCompare(Item item1, Item item2)
        {
            if ((item1 == null) || (item2 == null))
                return 0;

            int result = 0;

            var sheet1 = ((ExportItem)item1).SheetNumber;
            var sheet2 = ((ExportItem)item2).SheetNumber;

            if (sheet1 < 0)
            {
                if (sheet2 < 0)
                    result = 0;
                else
                    result = 1;
            }
            else if (sheet2 < 0)
            {
                result = -1;
            }
            else
            {
                result = sheet1 - sheet2;
            }

            if (result == 0)
                result = AlphaCompare((ExportItem)item1, (ExportItem)item2);

            return result;
        }

        /// <summary>
        /// Compares only the file names with directories stripped; equal names are ordered by
        /// physical room name.
        /// </summary>
        static int AlphaCompare(ExportItem item1, ExportItem item2)
        {
            int result= DXP.StringUtils.CompareText(Path.GetFileName(item1.FileName), Path.GetFileName(item2.FileName));
            if (result == 0)
                result = DXP.Utils.AlphaNumericDelphiLikeComparator.Compare(item1.PhysicalRoomName, item2.PhysicalRoomName);

            return result;
        }

        /// <summary>
        /// Scans only first-level parameter objects and stops at the first whose name matches the
        /// system sheet-number parameter name. int.TryParse leaves 0 when the text is not a number,
        /// so "3" gives 3 and "A" gives 0. The iterator is destroyed after the loop.
        /// </summary>
        private static int GetSheetNumberFromSchDoc(RT_Schematic.ISch_Document aSchDocument)
        {
            int result = 0;

            var root_it = aSchDocument.SchIterator_Create();

            root_it.SetState_IterationDepth(RT_Schematic.TIterationDepth.eIterateFirstLevel);
            RT_Schematic.TObjectSet objectSet = new RT_Schematic.TObjectSet(new RT_Schematic.TObjectId[] { RT_Schematic.TObjectId.eParameter });
            root_it.AddFilter_ObjectSet(ref objectSet);

            var parameter = (RT_Schematic.ISch_Parameter)root_it.FirstSchObject();
            while (parameter != null)
            {
                if (DXP.StringUtils.SameText(parameter.GetState_Name(), RT_Workspace.Consts.cSystemParameterNames[RT_Workspace.TSystemParameterKind.eSystemParameter_SheetNum]))
                {
                    int.TryParse(parameter.GetState_Text(), out result);
                    break;
                }
                parameter = (RT_Schematic.ISch_Parameter)root_it.NextSchObject();
            }

            aSchDocument.SchIterator_Destroy(ref root_it);

            return result;
        }

        /// <summary>
        /// Saves an outputjob file.
        /// </summary>
        public void DoSaveToOutJob()
        {
            string Filename = this.Settings.OutJobFileName;

            // Writes the output-job INI: the OutputGroup1 section is erased, the version is
            // written, and the group is exported as group 1. After the flush, the file is added as
            // a source document of the focused project, if there is one.
            RT_ClientServerInterface.IOptionsWriter fileObj = Melnotro.Dxp.Classes.OptionsManager.Instance.GetOptionsWriter_ForIniFile(Filename);
            fileObj.EraseSection("OutputGroup1");
            fileObj.WriteString(OutputJobTypeId, "Version", OutputJobFileVersion);
            // set OutputGroup settings
            this.OutputGroup.Export_ToFile(1, fileObj);
            fileObj.Flush();

            EDP.GlobalVars.EDPWorkspace.DM_FocusedProject()?.DM_AddSourceDocument(Filename);
        }

        public void DoOpenOutJob()
        {
            string Filename = this.Settings.OutJobFileName;

            // Opens the file as an OUTPUTJOB document and shows it; a failed open does nothing.
            var document = DXP.GlobalVars.Client.OpenDocument("OUTPUTJOB", Filename);
            if (document == null)
                return;

            DXP.GlobalVars.Client.ShowDocument(document);
        }


        /// <summary>
        /// Same rule as the physical builder's local _AddDocument: only outputtable kinds get an
        /// item with a sheet number, and other kinds return the parent.
        /// </summary>
        private Item AddExportItemForDocument(Item parentItem, RT_Workspace.IDocument aDocument)
        {
            if (ExportToPDF.IsOutputtableDocumentKind(aDocument.DM_DocumentKind()))
            {
                var fileName = aDocument.DM_FullPath();
                var newItem = new ExportItem();
                newItem.FileName = fileName;
                newItem.SheetNumber = this.GetSheetNumber(fileName);
                parentItem.AddChild(newItem);
                return newItem;
            }
            return parentItem;
        }

    } 

}
