/*
 * Backs the property panel for a module drawn on a multi-board diagram: it reads and writes the
 * module's source project, board file, project name, project GUID and revision, and edits the
 * module's entries. Most setters send each change through PropertyCommandService inside the
 * document's command context, and wrap multi-step changes in a transaction that is rolled back and
 * rethrown on failure, so the change undoes as one step. SelectProject drives the main path: a
 * chooser dialog picks a local file or a managed project. For a managed project the revision list
 * is reloaded, the first revision is applied and checked out, and the checked-out file becomes the
 * local source, which also resets the SourceId parameter and the default board. The revision list
 * is cached in a field shared by GetRevisionList and SelectProject. Entry operations build
 * commands with CommandBuilder and execute them as one multi-command.
 */
using Melnotro.Controls.Wpf;
using Melnotro.Designer.SystemDesign.Commands;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands.CommandBuilders;
using Melnotro.Designer.SystemDesign.External.Edp;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.Services.DialogDirector;
using Melnotro.GeometryMaker;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Editing;
using static DXP.GlobalVars;
using rt_basic;
using RT_ClientServerInterface;
using Rt_EDMS;
using RT_InterfaceListAdapter;
using RT_Workspace;
using Rt_SystemDesign;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Module
{
    /// <summary>
    /// The generic arguments bind the base adapter to the module's document item and logical
    /// object; the project-related getters and setters here read and write
    /// Model.LogicalObject.Source.
    /// </summary>
    public class ModuleDrawingObjectAdapter :
        ModuleBaseDrawingObjectAdapter<ModuleDocumentItem, Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Module>,
        IModuleDrawingObject
    {
        /// <summary>
        /// Category name passed to the choose-project dialog's Run call.
        /// </summary>
        private const string ThisPcCategory = "ThisPcCategory";
        /// <summary>
        /// Cached revision list, where null means not loaded yet; GetRevisionList fills it lazily
        /// and SelectProject refills it for the newly chosen project.
        /// </summary>
        private List<AssemblyRevision> assemblyRevisions;
        /// <summary>
        /// Document kinds accepted from the chooser for managed projects, compared with
        /// StringHelper.SameText.
        /// </summary>
        private readonly string[] supportedProjectTypes = new[] { "PCBPROJECT", "SystemDesign" };

        public ModuleDrawingObjectAdapter(ModuleDocumentItem module, DrawingDocumentAdapter document) : base(module, document)
        {
        }

        public void AddFunctionalBlock()
        {
        }

        public string GetBoard()
        {
            // Returns the board path as stored on the module, without resolving it against the
            // document.
            return Model.LogicalObject.Source.BoardFileName;
        }

        public string[] GetBoards()
        {
            // Looks up boards in the project at the current source path without showing errors for
            // unsaved files; yields an empty array when the source cannot be resolved.
            return GetBoards(GetSource(), false).ToArray();
        }

        public bool CanEditEntries()
        {
            // Entries are editable unless the module's source is a .prjmbd project; a null or
            // empty source counts as editable.
            return !IsSystemDesignProject();
        }

        private bool IsSystemDesignProject()
        {
            if (String.IsNullOrEmpty(Model?.Source))
                return false;
            // Lowercasing makes the check case-insensitive, e.g. "Sub.PrjMbd" gives ".prjmbd" and
            // returns true.
            return Path.GetExtension(Model.Source).ToLower() == ".prjmbd";
        }

        public IDrawingObjectFunctionalBlock[] GetFunctionalBlocks()
        {
            var items = Model.LogicalObject.FunctionalBlocks.ToArray();
            if (!items.IsNullOrEmpty())
            {
                // Each call wraps every block in a new adapter, so the returned objects differ
                // from call to call.
                return items
                    .Select(block => new DrawingObjectFunctionalBlockAdapter(Model, block))
                    .OfType<IDrawingObjectFunctionalBlock>()
                    .ToArray();
            }
            // Returns an empty array rather than null when the module has no blocks.
            return Array.Empty<IDrawingObjectFunctionalBlock>();
        }

        public override ObjectType GetPrimitiveType()
        {
            return ObjectType.Module;
        }

        public String GetSource()
        {
            return Model.LogicalObject.Source.SourceProject;
        }

        public AssemblyRevision GetRevision()
        {
            // Looking up revisions can trigger their lazy load. An empty RevisionGuid matches the
            // "(Latest)" entry, whose Guid is string.Empty, while a null one matches nothing,
            // because string.Equals treats null and empty as different.
            return GetRevisions().FirstOrDefault(x => string.Equals(x.Guid, Model.LogicalObject.Source.RevisionGuid));
        }
        public string GetProjectName()
        {
            return Model.LogicalObject.Source.ProjectName;
        }

        public string[] GetSourceList()
        {
            // The project is taken from the drawing's server document; with no project the method
            // returns null, not an empty array.
            var serverDocument = DrawingDocumentAdapter.GetServerDocument();
            var project = serverDocument?.GetProject();
            if (project == null)
            {
                return null;
            }

            var result = new List<string>();

            // Collects paths of system design and PCB project documents in the project, relative
            // to this drawing's file.
            var projectRelatedModules = EdpObjectHelper.GetRelativeDocumentPaths(project, serverDocument.GetFileName(), new[] { "SystemDesign", "PCBPROJECT" }, null);

            // With no logical document the result is empty, even though project paths were already
            // collected.
            if (LogicalDocument == null)
            {
                return result.ToArray();
            }

            //Add all the modules that are in the multi-board assembly document

            var currentMultiBoardModules = LogicalDocument.Modules
                .Select(m => m.Source.SourceProject)
                .Where(s => !string.IsNullOrEmpty(s));



            // The list is built as this module's own source, then project-related paths, then
            // other modules' sources, and Distinct keeps first occurrences. For example, source
            // "A", project paths ["B","A"] and modules ["C"] give ["A","B","C"].
            if (Model.Source != null)
            {
                result.Add(Model.Source);
            }

            // A null result from the path lookup is replaced by an empty sequence.
            result.AddRange(projectRelatedModules ?? CollectionHelper.Empty<string>());
            result.AddRange(currentMultiBoardModules);


            return result.Distinct().ToArray();
        }

        public List<AssemblyRevision> GetRevisionList()
        {
            // The list loads once; later calls return the same instance even if ProjectGuid
            // changes, until SelectProject refills it.
            if (this.assemblyRevisions == null)
            {
                // Without a managed project GUID, a fresh empty list is returned and the cache
                // stays null, so a call after the GUID is set will still load.
                if (string.IsNullOrEmpty(this.Model.LogicalObject.Source.ProjectGuid))
                {
                    return new List<AssemblyRevision>();
                }
                var revisions = ((IWorkspace)Client.GetDXPWorkspace()).DM_GetAssemblyRevisions(this.Model.LogicalObject.Source.ProjectGuid);
                // Wraps the returned interface list so it can be read by index up to GetCount.
                var objectList = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(revisions);
                this.assemblyRevisions = new List<AssemblyRevision>();
                for (int i = 0; i < objectList.GetCount(); i++)
                {
                    // Items that are not item revisions are skipped.
                    var interfaceRevision = objectList.Get(i) as IULB_ItemRevision;
                    if (interfaceRevision != null)
                    {
                        // The release date arrives as an OLE Automation date and is converted with
                        // DateTime.FromOADate.
                        var Rev = new AssemblyRevision
                        {
                            Guid = interfaceRevision.GetGUID(),
                            ReleaseDate = DateTime.FromOADate(interfaceRevision.GetReleaseDate()),
                            DisplayName = $"{interfaceRevision.GetHRID()} {interfaceRevision.GetHRID()} {DateTime.FromOADate(interfaceRevision.GetReleaseDate()):MM/dd/yyyy}"
                        };
                        this.assemblyRevisions.Add(Rev);
                    }
                }

                // A placeholder entry with an empty Guid stands for the newest revision; stamping
                // it with the current time sorts it ahead of past releases.
                this.assemblyRevisions.Add(new AssemblyRevision
                {
                    Guid = string.Empty,
                    DisplayName = "(Latest)",
                    ReleaseDate = DateTime.Now
                });

                // Orders the list newest first by release date.
                this.assemblyRevisions = this.assemblyRevisions.Distinct().OrderByDescending(x => x.ReleaseDate).ToList();
            }

            return this.assemblyRevisions;
        }

        public string[] GetSources()
        {
            return GetSourceList();
        }

        public AssemblyRevision[] GetRevisions()
        {
            return GetRevisionList().ToArray();
        }

        /// <summary>
        /// Returns false when the dialog is cancelled. If the dialog gives no managed GUID, the
        /// method looks for a project by the chosen file's name and takes its managed GUID, which
        /// stays null when none is found.
        /// </summary>
        private bool DoSelectProject(out string documentPath, out string vcsProjectFileName, out string managedProjectGuid, out string documentKind)
        {
            var workspace = EdpHelper.Workspace;
            var chooseProjectDialog = workspace.DM_GetProjectDialogsFactory().CreateChooseProjectDialog();
            if (!chooseProjectDialog.Run(ThisPcCategory, out documentPath, out vcsProjectFileName, out managedProjectGuid, out documentKind))
            {
                return false;
            }
            if (string.IsNullOrEmpty(managedProjectGuid))
            {
                var projectByFileName = EdpHelper.GetProjectByFileName(documentPath);
                managedProjectGuid = projectByFileName?.DM_ManagedProjectGUID();
            }
            return true;
        }

        public void SelectProject()
        {
            string documentKind;
            var documentFileName = GetDocumentName();
            // Sources are stored relative to this document, so the document must be saved first;
            // otherwise an error message is shown and nothing changes.
            if (!IsDocumentSaved(documentFileName, true)) return;
            if (!DoSelectProject(out var documentPath, out var vcsProjectFileName, out var managedProjectGuid, out documentKind))
            {
                return;
            }

            // Handles an unmanaged choice: the chosen file becomes the local source.
            if (string.IsNullOrEmpty(managedProjectGuid))
            {
                if (string.IsNullOrEmpty(documentPath)) return;
                // Only extensions present in FileExtensionToFileFilter are accepted; the extension
                // is lowercased before lookup.
                if (!this.FileExtensionToFileFilter.ContainsKey(Path.GetExtension(documentPath).ToLower())) return;
                var commandContext = Model.Document?.CommandContext;
                // One transaction groups the source change with clearing ProjectName and
                // ProjectGuid, so the module leaves any managed project in a single undo step;
                // SetSource opens its own transaction inside this one.
                commandContext?.BeginTransaction();
                try
                {
                    this.SetSource(PathHelper.GetRelativePath(documentFileName, documentPath));
                    this.SetProjectName(null);
                    this.PropertyCommandService.SetProperty(Model.LogicalObject, null, m => m.Source.ProjectGuid, commandContext);
                    commandContext?.CommitTransaction();
                }
                catch
                {
                    commandContext?.RollbackTransaction();
                    throw;
                }
                return;
            }
            // Managed choices must be of a supported document kind; any other kind returns without
            // changes.
            if (!this.supportedProjectTypes.Any(s => StringHelper.SameText(s, documentKind)))
            {
                return;
            }

            var project = EdpHelper.GetProjectByDocumentFileName(documentFileName);
            // Choosing the managed project that contains this drawing does nothing. When the
            // drawing has no project, null never equals the GUID, so the method continues.
            if (string.Equals(project?.DM_ManagedProjectGUID(), managedProjectGuid))
            {
                return;
            }

            // Loads revisions the same way as GetRevisionList, but for the newly chosen GUID; an
            // existing cache list is cleared in place.
            var revisions = EdpHelper.Workspace.DM_GetAssemblyRevisions(managedProjectGuid);
            var objectList = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(revisions);
            if (this.assemblyRevisions != null)
            {
                this.assemblyRevisions.Clear();
            }
            else
            {
                this.assemblyRevisions = new List<AssemblyRevision>();
            }
            for (int i = 0; i < objectList.GetCount(); i++)
            {
                var interfaceRevision = objectList.Get(i) as IULB_ItemRevision;
                if (interfaceRevision != null)
                {
                    var Rev = new AssemblyRevision
                    {
                        Guid = interfaceRevision.GetGUID(),
                        ReleaseDate = DateTime.FromOADate(interfaceRevision.GetReleaseDate()),
                        DisplayName = $"{interfaceRevision.GetHRID()} {interfaceRevision.GetHRID()} {DateTime.FromOADate(interfaceRevision.GetReleaseDate()):MM/dd/yyyy}"
                    };
                    this.assemblyRevisions.Add(Rev);
                }
            }

                // Adds the same "(Latest)" placeholder as GetRevisionList.
                this.assemblyRevisions.Add(new AssemblyRevision
                {
                    Guid = string.Empty,
                    DisplayName = "(Latest)",
                    ReleaseDate = DateTime.Now
                });


            this.assemblyRevisions = this.assemblyRevisions.Distinct().OrderByDescending(x => x.ReleaseDate).ToList();

            // Project name, revision and GUID change in one transaction, so the selection undoes
            // as a unit.
            var context = Model.Document?.CommandContext;
            context?.BeginTransaction();
            try
            {
                this.SetProjectName(vcsProjectFileName);
                if (this.assemblyRevisions.Count > 0)
                {
                    // The new GUID is passed explicitly because ProjectGuid is written only
                    // afterwards; SetRevisionImpl compares against it and checks out from it.
                    this.SetRevisionImpl(this.assemblyRevisions[0], managedProjectGuid);
                }

                // ProjectGuid is written last, after the revision and any checkout have run.
                this.PropertyCommandService.SetProperty(Model.LogicalObject, managedProjectGuid, m => m.Source.ProjectGuid, context);


                context?.CommitTransaction();
            }
            catch
            {
                context?.RollbackTransaction();
                throw;
            }
        }

        public void RemoveFunctionalBlock(IDrawingObjectFunctionalBlock block)
        {
        }

        public bool CanSetBoard()
        {
            // Setting a board is always allowed.
            return true;
        }

        /// <summary>
        /// Nothing happens when the value equals the stored board or the logical object has no
        /// document.
        /// </summary>
        public void SetBoard(string value)
        {
            var logicalObject = Model.LogicalObject;
            if (logicalObject.Source.BoardFileName != value)
            {
                if (logicalObject.Document != null)
                {
                    PropertyCommandService.SetProperty(logicalObject, value, m => m.Source.BoardFileName, logicalObject.Document.CommandContext);
                }
            }
        }

        public void SetSource(string value)
        {
            // Stores the value as a Local source after normalizing it with PathHelper.GetPath.
            DoSetSource(SourceType.Local, PathHelper.GetPath(value));
        }

        /// <summary>
        /// Does nothing when both the source type and the path already match, so no empty undo step
        /// is recorded and the board is not reset.
        /// </summary>
        private void DoSetSource(SourceType newSourceType, string newSource)
        {
            var module = Model.LogicalObject;
            if (Model.LogicalObject != null && module.Document != null)
            {
                if (module.Source.SourceType == newSourceType && String.Equals(module.Source.SourceProject, newSource))
                    return;
                var context = module.Document.CommandContext;
                context.BeginTransaction();
                try
                {
                    PropertyCommandService.SetProperty(module, newSourceType, m => m.Source.SourceType, context);
                    PropertyCommandService.SetProperty(module, newSource, m => m.Source.SourceProject, context);
                    // The SourceId parameter gets the project file name reported by the project at
                    // the new source; when no command is returned, this step is skipped.
                    var addOrSetParameterValueCommand = ParameterEditor.GetAddOrSetParameterValueCommand(PropertyCommandService, module, "SourceId", GetSourceId(newSource));
                    if (addOrSetParameterValueCommand != null)
                    {
                        context.Execute(addOrSetParameterValueCommand);
                    }
                    // Resets the board to the first board of the new source, or null when there is
                    // none; an unsaved document shows an error here.
                    SetBoard(GetBoardDefault(newSource));
                    // The redraw command runs inside the transaction, so undo redraws too.
                    context.Execute(new InvalidateVisualCommand(this, Model));

                    context.CommitTransaction();
                }
                catch
                {
                    context.RollbackTransaction();
                    throw;
                }
            }
        }

        /// <summary>
        /// Acts when the source is not Local, the revision GUID differs, or a given project GUID
        /// differs from the stored one.
        /// </summary>
        private void SetRevisionImpl(AssemblyRevision value, string projectGuid = null)
        {
            var module = Model.LogicalObject;
            if (module.Source.SourceType != SourceType.Local
                || !string.Equals(module.Source.RevisionGuid, value.Guid)
                || !string.IsNullOrEmpty(projectGuid) && !string.Equals(projectGuid, module.Source.ProjectGuid))
            {
                var context = module.Document?.CommandContext;
                context?.BeginTransaction();
                try
                {
                    PropertyCommandService.SetProperty(module, value.Guid, m => m.Source.RevisionGuid, context);
                    context?.Execute(new InvalidateVisualCommand(this, Model));
                    context?.CommitTransaction();
                }
                catch
                {
                    context?.RollbackTransaction();
                    throw;
                }

                string checkoutPrjFilename;
                // Checkout runs after the revision transaction has committed and uses projectGuid,
                // or the stored ProjectGuid when none is given. On success the checked-out file,
                // made relative to this document, becomes the local source through DoSetSource's
                // own transaction.
                if (EdpHelper.CheckoutManagedProject(projectGuid ?? module.Source.ProjectGuid, value.Guid, out checkoutPrjFilename))
                {
                    var relativePath = PathHelper.GetRelativePath(Model.Document.FileName, checkoutPrjFilename);
                    DoSetSource(SourceType.Local, relativePath);
                }
            }
        }

        public void SetRevision(AssemblyRevision value)
        {
            SetRevisionImpl(value);
        }

        public void SetProjectName(string value)
        {
            var module = Model.LogicalObject;
            // An unchanged name records no command.
            if (module.Source.ProjectName == value) return;
            var context = module.Document?.CommandContext;
            context?.BeginTransaction();
            try
            {
                PropertyCommandService.SetProperty(module, value, m => m.Source.ProjectName, context);
                context?.Execute(new InvalidateVisualCommand(this, Model));
                context?.CommitTransaction();
            }
            catch
            {
                context?.RollbackTransaction();
                throw;
            }
        }

        private void FillSupportedFiles()
        {
            // Maps lowercase extensions to open-dialog filter strings.
            FileExtensionToFileFilter.Add(".prjpcb", "PCB Project Files (*.PrjPcb)|*.PrjPcb");
            FileExtensionToFileFilter.Add(".prjmbd", "Multi-board Schematic Project Files (*.PrjMbd)|*.PrjMbd");
        }

        private IProject GetSourceProject(string source)
        {
            // Returns null for a blank source and, silently, for an unsaved document.
            if (string.IsNullOrWhiteSpace(source)) return null;
            var documentFileName = GetDocumentName();
            if (!IsDocumentSaved(documentFileName, false)) return null;
            // A relative source is resolved against this document's path before the project
            // lookup.
            return EdpHelper.GetProjectByFileName(PathHelper.GetAbsolutePath(documentFileName, source));
        }

        private IEnumerable<string> GetBoards(string source, bool showErrorIfNotSaved)
        {
            var project = GetSourceProject(source);
            if (project == null) return Enumerable.Empty<string>();
            var projectDocumentKind = EdpObjectHelper.GetDocumentKind(project);

            // For a SystemDesign project, boards are MultiBoardAssembly documents; any other
            // project kind yields PCB documents.
            string boardDocumentKind = StringHelper.SameText("SystemDesign", projectDocumentKind) ? "MultiBoardAssembly" : "PCB";

            // Each candidate file name is passed to IsDocumentSaved, so with showErrorIfNotSaved a
            // path without a directory can show an error.
            var paths = EdpObjectHelper.GetRelativeDocumentPaths(project, GetDocumentName(), new[] { boardDocumentKind },
                fileName => IsDocumentSaved(fileName, showErrorIfNotSaved));
            return paths.Distinct().ToArray();
        }

        private string GetBoardDefault(string source)
        {
            var documentFileName = GetDocumentName();
            // Unlike GetSourceProject's silent check, this check shows an error when the document
            // is unsaved.
            if (!IsDocumentSaved(documentFileName, true)) return null;
            return GetBoards(source, true).FirstOrDefault();
        }

        private string GetSourceId(string source)
        {
            return GetSourceProject(source)?.DM_ProjectFileName();
        }

        private string GetDocumentName()
        {
            // The file name of the drawing's server document; a name without a directory means the
            // document was never saved.
            return GetGraphicalDocument().GetServerDocument().GetFileName();
        }

        private bool IsDocumentSaved(string documentFileName, bool showErrorIfNotSaved)
        {
            // "Saved" is judged only by whether the path has a directory part:
            // "C:\Designs\Top.doc" passes, "Top.doc" fails.
            if (!string.IsNullOrEmpty(Path.GetDirectoryName(documentFileName)))
            {
                return true;
            }
            if (showErrorIfNotSaved)
            {
                Melnotro.Controls.Wpf.MessageBox.Show("Document \"" + documentFileName + "\" should be saved before.", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            return false;
        }

        public void MergeEntries(IDrawingObjectEntry[] entries)
        {
            Contract.Requires<NullReferenceException>(entries != null);
            Contract.Requires<ArgumentOutOfRangeException>(entries?.Length != 0);

            // Keeps only module entry adapters, ordered by Order, and works on their logical
            // entries.
            var items = entries.OfType<DrawingObjectModuleEntryAdapter>().OrderBy(i => i.Order).Select(i => i.Source).ToArray();
            int connectionsCount = items.Count(i => i.GetConnection() != null);
            // The primary entry is the first connected entry, or else the first by order. For
            // example, with entries ordered [A, B, C] where only B is connected, B is primary.
            BaseEntry primaryEntry = items.First();
            if (connectionsCount >= 1)
            {
                primaryEntry = items.First(i => i.GetConnection() != null);
            }

            // With two or more connected entries the user is asked about deleting a connection;
            // any answer but Yes cancels the merge.
            if (connectionsCount > 1 && Melnotro.Controls.Wpf.MessageBox.Show("Do you want to delete connection ?", "Confirmation", MessageBoxButton.YesNo, MessageBoxImage.Information, MessageBoxResult.Yes, null) != MessageBoxResult.Yes)
            {
                return;
            }
            var context = Model.Document?.CommandContext;
            Contract.Requires<NullReferenceException>(context != null);
            // BeginUpdate is paired with EndUpdate in finally, so updates resume even if the
            // command fails.
            context?.BeginUpdate();
            try
            {
                var pageElements = Model.Page;
                var commandBuilder = new CommandBuilder(pageElements);
                ComponentCompositionService.SatisfyImportsOnce(commandBuilder);
                // All entries other than the primary are merged into it.
                commandBuilder.MergeEntries(Model, primaryEntry, items.Where(i => i != primaryEntry).ToArray());
                var command = commandBuilder.ToMultiCommand();
                context?.Execute(command);
            }
            finally
            {
                context?.EndUpdate();
            }
        }

        public bool CanMergeEntries(IDrawingObjectEntry[] entries)
        {
            // If every entry is split, they must all belong to one part; if none is split, merging
            // is allowed; a mix is refused. An empty selection returns true, since All holds and
            // zero parts are found.
            var moduleEntryAdapters = entries.OfType<DrawingObjectModuleEntryAdapter>().ToArray();
            if (moduleEntryAdapters.All(a => a.IsSplited()))
            {
                if (moduleEntryAdapters.SelectMany(a => EntryHelper.GetParts(a.Source)).Distinct().Count() > 1)
                {
                    return false;
                }
            }
            if (moduleEntryAdapters.All(a => a.IsSplited()))
            {
                return true;
            }
            return !moduleEntryAdapters.Any(a => a.IsSplited());
        }

        public bool CanSplitEntry(IDrawingObjectEntry entry)
        {
            // The cast throws for adapters of any other type.
            var pins = EntryHelper.GetPins(((DrawingObjectModuleEntryAdapter)entry).Source);
            if (pins == null)
            {
                return false;
            }

            // Splitting needs more than one pin; a null pin list refuses.
            return pins.Count() > 1;
        }

        public void SplitEntry(IDrawingObjectEntry entry)
        {
            DrawingObjectModuleEntryAdapter entryAdapter = (DrawingObjectModuleEntryAdapter)entry;
            var sourceEntry = entryAdapter.Source;
            // The dialog returns a pin count for each new entry, or null when cancelled, in which
            // case nothing changes.
            var parameter = DialogDirector.ShowDialog<int[]>(DialogType.PinCountPerEntry, sourceEntry);
            if (parameter != null)
            {
                var context = Model.Document?.CommandContext;
                var commandBuilder = new CommandBuilder(Model.Page);
                ComponentCompositionService.SatisfyImportsOnce(commandBuilder);
                // Passes whether the entry is complex so the builder can split it accordingly.
                commandBuilder.SplitEntry(Model, sourceEntry, parameter, entryAdapter.IsComplex());
                var cmd = commandBuilder.ToMultiCommand();
                context?.Execute(cmd);
            }
        }

        public void AddEntry()
        {
            var context = Model.Document?.CommandContext;
            var commandBuilder = new CommandBuilder(Model.Page);
            ComponentCompositionService.SatisfyImportsOnce(commandBuilder);
            // Adds one new entry to this module; with no command context nothing executes.
            commandBuilder.AddModuleEntry(Model);
            var command = commandBuilder.ToMultiCommand();
            context?.Execute(command);
        }

        public void RemoveEntries(IDrawingObjectEntry[] entries)
        {
            Contract.Requires<NullReferenceException>(entries != null);
            Contract.Requires<ArgumentOutOfRangeException>(entries?.Length != 0);
            var context = Model.Document?.CommandContext;
            var items = entries.OfType<DrawingObjectModuleEntryAdapter>().OrderBy(i => i.Order).Select(i => i.Source).ToArray();
            // Maps the selected logical entries back to this module's child document items, which
            // are what the builder removes.
            var documentEntries = Model.Children.OfType<ModuleEntryDocumentItem>().Where(e => items.Contains(e.LogicalObject)).ToArray();
            var commandBuilder = new CommandBuilder(Model.Page);
            ComponentCompositionService.SatisfyImportsOnce(commandBuilder);
            commandBuilder.RemoveModuleEntries(documentEntries, true, null);
            var command = commandBuilder.ToMultiCommand();
            context?.Execute(command);
        }
    }
}
