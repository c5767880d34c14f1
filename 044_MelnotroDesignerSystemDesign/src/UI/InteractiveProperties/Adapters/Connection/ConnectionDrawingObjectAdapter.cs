/*
 * Exposes one connection-group drawing item to the interactive property panel. It builds child
 * adapters for entries, net groups and nets from the item's logical connection, and turns panel
 * edits into commands on the document's command context. Harness source edits (project name,
 * source path, SourceId, revision, project GUID) are each wrapped in a transaction that is rolled
 * back and rethrown on failure, and SelectHarnessSource opens a transaction around calls that open
 * their own. Wire, net, net-group and entry-part edits run editor commands and then refresh the
 * harness definition when the connection is a harness. The adapter also keeps the entry chosen
 * through SetSelectedEntry for AddPartToEntry, and one lazily created bookmark manager that every
 * net-group adapter it builds shares.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using Melnotro.Designer.SystemDesign.Commands.GraphicalCommands;
using Melnotro.Designer.SystemDesign.Commands.ProjectCommand;
using Melnotro.Designer.SystemDesign.External.Dxp;
using Melnotro.Designer.SystemDesign.External.Edp;
using Melnotro.Designer.SystemDesign.External.Edp.Configuration;
using Melnotro.Designer.SystemDesign.External.Edp.Enums;
using Melnotro.Designer.SystemDesign.ExternalData;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing.ConnectionEditing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Editing.HierarchyEditing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Project;
using Melnotro.Designer.SystemDesign.Services;
using Melnotro.Designer.SystemDesign.Services.Compare;
using Melnotro.Designer.SystemDesign.UI.DataWrappers.PhysicalConnectionWrapper;
using Melnotro.Designer.SystemDesign.UI.DataWrappers.PhysicalConnectionWrapper.Factory;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Entries;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.Ob;
using Rt_EDMS;
using Rt_SystemDesign;
using RT_SystemDesign.ECO;
using RT_Workspace;
using AssemblyRevision = Rt_SystemDesign.AssemblyRevision;
using LineStyle = Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles.LineStyle;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.Connection
{
    public class ConnectionDrawingObjectAdapter : LineStyleHolderDrawingObjectAdapter<ConnectionGroupDrawingDocumentItem>,
        IConnectionDrawingObject
    {
        /// <summary>
        /// Document kinds that SelectHarnessSource accepts from the chosen project, compared with
        /// StringHelper.SameText; any other kind makes that method return without changes.
        /// </summary>
        private readonly string[] supportedProjectTypes = { "HarnessDesign" };

        /// <summary>
        /// Category argument passed to the choose-project dialog when SelectProject runs it.
        /// </summary>
        private const string ThisPcCategory = "ThisPcCategory";

        /// <summary>
        /// Connection types for which ShowEntries is true; for every other type
        /// GetConnectionEntries returns an empty array.
        /// </summary>
        private static readonly TSdConnectionType[] ShowEntriesConnectionTypes =
        {
            TSdConnectionType.sdctWireGroup,
            TSdConnectionType.sdctCable,
            TSdConnectionType.sdctHarness
        };

        /// <summary>
        /// The host's Designator-group linked property, or null when the host has none;
        /// GetDesignator hands it to the base class to build the designator source.
        /// </summary>
        private readonly LinkedPropertyDocumentItem designatorProperty;
        private readonly ConnectionGroupDrawingDocumentItem item;

        /// <summary>
        /// Backing field for IdBookmarkManager; stays null until a net-group adapter is first
        /// built.
        /// </summary>
        private IdBookmarkManager idBookmarkManager;

        /// <summary>
        /// Entry last chosen through SetSelectedEntry; AddPartToEntry does nothing while it is
        /// null.
        /// </summary>
        private IDrawingObjectConnectionEntry currentEntry;

        public ConnectionDrawingObjectAdapter(ConnectionGroupDrawingDocumentItem host, DrawingDocumentAdapter document)
            : base(host, host.LogicalConnection, document)
        {
            item = host;

            // SingleOrDefault throws if the host has more than one Designator-group child, so the
            // host is expected to carry at most one.
            designatorProperty = host.Children.OfType<LinkedPropertyDocumentItem>()
                .SingleOrDefault(p => p.Group == LinkedPropertyGroupType.Designator);
        }

        /// <summary>
        /// Created on first access and then reused, so all net-group adapters made by this instance
        /// share one manager.
        /// </summary>
        protected IdBookmarkManager IdBookmarkManager
            => idBookmarkManager ?? (idBookmarkManager = new IdBookmarkManager());

        /// <summary>
        /// False when there is no logical connection, so GetConnectionEntries returns no entries
        /// for an unbound item.
        /// </summary>
        public bool ShowEntries
            => LogicalConnection != null && ShowEntriesConnectionTypes.Contains(LogicalConnection.ConnectionType);

        /// <summary>
        /// Read through the item on every access rather than cached, so it always reflects the
        /// item's current logical connection.
        /// </summary>
        private LogicalConnection LogicalConnection => item.LogicalConnection;

        public int GetLogicalObjectId()
        {
            // Returns -1 when the model or its logical connection is null.
            return Model?.LogicalConnection?.Id ?? -1;
        }

        public IDrawingObjectConnectionNetGroup[] GetConnectionNetGroups()
        {
            // Only harness or cable connections get net groups; any other connection gets an empty
            // array.
            if (!ConnectionHelper.IsHarnessOrCable(LogicalConnection))
            {
                return new IDrawingObjectConnectionNetGroup[] { };
            }
            
            // Relies on every connection that passes IsHarnessOrCable being a CompoundConnection.
            var entriesConnections = ((CompoundConnection)LogicalConnection).ConnectionEntriesConnections.ToArray();

            var group = new List<ConnectionNetGroupDrawingObjectAdapter>();

            for (var i = 0; i < entriesConnections.Length; i++)
            {
                var connectionEntriesConnection = entriesConnections[i];
                var groupAdapter = new ConnectionNetGroupDrawingObjectAdapter(Model, IdBookmarkManager, connectionEntriesConnection);
                // Composition imports are filled in before the adapter is returned, so its
                // imported services are set when the panel uses it.
                ComponentCompositionService.SatisfyImportsOnce(groupAdapter);
                // Order is the 1-based position in ConnectionEntriesConnections: with three groups
                // the adapters get 1, 2 and 3.
                groupAdapter.Order = i + 1;
                group.Add(groupAdapter);
            }

            return group.OfType<IDrawingObjectConnectionNetGroup>().ToArray();
        }

        public IDrawingObjectConnectionEntry[] GetConnectionEntries()
        {
            if (!ShowEntries)
            {
                return CollectionHelper.Empty<IDrawingObjectConnectionEntry>();
            }

            // Gathers connection points of all child connection items that are bound to a logical
            // object; Distinct drops a point listed by more than one child.
            var visualEntries = item.Children.OfType<ConnectionDocumentItem>()
                .SelectMany(c => c.ConnectionPoints).Where(c => c.LogicalObject != null).Distinct().ToArray();

            var entries = new List<ConnectionEntryDrawingObjectAdapter>();

            // Get all logical entries no matter if they have a visual representation or not
            foreach (var logicalEntry in GetEntries().ToArray().OfType<ConnectionEntry>())
            {
                // Matches by reference on the logical object (hence the object cast); an entry
                // with no matching point gets a null visual entry, and SingleOrDefault throws if
                // two points share one entry.
                var visualEntry =
                    visualEntries.SingleOrDefault(visual => (object)visual.LogicalObject == logicalEntry);

                var entriesAdapter = CreateEntryAdapter(logicalEntry, visualEntry);
                entries.Add(entriesAdapter);
                // Marks the matched point's linked-property children invalid; skipped when the
                // entry has no visual point.
                visualEntry?.InvalidateChildren(DrawingDocumentItemType.LinkedProperty);
            }

            return entries.OfType<IDrawingObjectConnectionEntry>().ToArray();
        }

        private ConnectionNetDrawingObjectAdapter CreateConnectionAdapter(PhysicalConnectionWrapper connection)
        {
            // Net adapters are built against the host item, and their imports are filled before
            // use.
            var adapter = new ConnectionNetDrawingObjectAdapter(item, connection);
            ComponentCompositionService.SatisfyImportsOnce(adapter);
            return adapter;
        }

        private ConnectionEntryDrawingObjectAdapter CreateEntryAdapter(ConnectionEntry logicalEntry,
            ConnectionPointDocumentItem visualEntry)
        {
            var adapter = new ConnectionEntryDrawingObjectAdapter(item, logicalEntry, visualEntry);
            ComponentCompositionService.SatisfyImportsOnce(adapter);
            return adapter;
        }

        public IDrawingObjectConnectionNet[] GetConnectionNets()
        {
            // Returns an empty array without a logical connection or document, since the factory
            // needs the document's context.
            if (LogicalConnection == null || item.Document == null)
            {
                return new IDrawingObjectConnectionNet[] { };
            }

            var connections = PhysicalConnectionWrapperFactory.GetConnectionConnections(LogicalConnection,
                ComponentCompositionService, item.Document.Context);

            // ToArray materialises the wrapper sequence once; the adapters are then sorted by
            // designator with AlphanumericComparator.
            return connections.ToArray().Select(CreateConnectionAdapter).OfType<IDrawingObjectConnectionNet>()
                .OrderBy(adapter => adapter.GetDesignator(), new AlphanumericComparator()).ToArray();
        }

        public TSdConnectionType GetConnectionType()
        {
            return item.ConnectionType;
        }

        public IEnumerable<BaseEntry> GetEntries()
        {
            return ConnectionHelper.GetEntries(LogicalConnection);
        }

        public ILinkedPropertySource GetDesignator()
        {
            // The cast expects the base to return a LinkedPropertySourceAdapter for this item
            // type; the source is then pointed at the model's logical connection and its
            // Designator property, so designator edits go to the logical connection.
            var linkedPropertySource = (LinkedPropertySourceAdapter<ConnectionGroupDrawingDocumentItem, LogicalConnection>)GetLinkedPropertySource<LogicalConnection>(designatorProperty);
            linkedPropertySource.CustomSource = Model.LogicalConnection;
            linkedPropertySource.SourceCustomSetExpression = connection => connection.Designator;
            return linkedPropertySource;
        }

        public int GetNumberOfConnections()
        {
            return ConnectionHelper.ConnectionCount(LogicalConnection);
        }

        public override ObjectType GetPrimitiveType()
        {
            return ObjectType.Connection;
        }

        public void SetSelectedEntry(IDrawingObjectConnectionEntry selectedEntry)
        {
            currentEntry = selectedEntry;
        }

        private string GetDocumentName()
        {
            // File name of this drawing's server document; relative source paths are resolved
            // against it.
            return GetGraphicalDocument().GetServerDocument().GetFileName();
        }

        /// <summary>
        /// Returns false when the dialog is cancelled. When the dialog gives no managed-project
        /// GUID, the project is looked up by the chosen path and its GUID used, which stays null if
        /// no project matches.
        /// </summary>
        private bool SelectProject(out string documentPath, out string vcsProjectFileName, out string managedProjectGuid,
            out string documentKind)
        {
            if (!Melnotro.Designer.SystemDesign.External.Edp.EdpHelper.Workspace.DM_GetProjectDialogsFactory()
                .CreateChooseProjectDialog()
                .Run(ThisPcCategory, out documentPath, out vcsProjectFileName, out managedProjectGuid,
                    out documentKind))
            {
                return false;
            }

            if (string.IsNullOrEmpty(managedProjectGuid))
            {
                var project = EdpHelper.GetProjectByFileName(documentPath);
                managedProjectGuid = project?.DM_ManagedProjectGUID();
            }

            return true;
        }

        public void SetProjectName(string value)
        {
            // Only harness connections carry a source project name; other connections, and a value
            // equal to the current name, are ignored.
            var harnessConnection = Model.LogicalConnection as HarnessConnection;
            if (harnessConnection == null)
            {
                return;
            }

            if (harnessConnection.Source.ProjectName == value)
            {
                return;
            }

            // With no document the context is null: no transaction opens and no invalidate command
            // runs, and the property set gets a null context.
            var commandContext = harnessConnection.Document?.CommandContext;
            commandContext?.BeginTransaction();

            try
            {
                PropertyCommandService.SetProperty(harnessConnection, value,
                    m => m.Source.ProjectName, commandContext, null);

                // When the project name changes, force a refresh of the harness
                commandContext?.Execute(new InvalidateVisualCommand(this, Model));

                commandContext?.CommitTransaction();
            }
            catch
            {
                commandContext?.RollbackTransaction();
                // Rollback undoes the partly applied property change before the error is passed on
                // to the caller.
                throw;
            }
        }

        private IProject GetSourceProject(string source)
        {
            // A null, empty or whitespace-only source yields no project.
            if (string.IsNullOrWhiteSpace(source))
            {
                return null;
            }

            // The source is resolved to an absolute path against this document's file name before
            // the project lookup.
            return EdpHelper.GetProjectByFileName(PathHelper.GetAbsolutePath(GetDocumentName(), source));
        }

        private string GetSourceId(string source)
        {
            // Null when the source is blank or no project matches it.
            return GetSourceProject(source)?.DM_ProjectFileName();
        }

        public void SetSource(string value)
        {

            // Panel edits always set a local source; the value is first normalised through
            // PathHelper.GetPath.
            DoSetSource(SourceType.Local, PathHelper.GetPath(value));
        }

        private void DoSetSource(SourceType newSourceType, string newSource)
        {
            var harnessConnection = Model.LogicalConnection as HarnessConnection;
            // Nothing happens for non-harness connections or harnesses without a document.
            if (harnessConnection == null || harnessConnection.Document == null)
            {
                return;
            }
            // Skips all work when both the source type and the path are unchanged, compared with
            // ordinal string equality.
            if (harnessConnection.Source.SourceType == newSourceType &&
                string.Equals(harnessConnection.Source.SourceProject, newSource))
            {
                return;
            }

            // Type, path, SourceId parameter and invalidation share one transaction, so a failure
            // in any of them rolls back all of them.
            var commandContext = harnessConnection.Document.CommandContext;
            commandContext.BeginTransaction();

            try
            {
                PropertyCommandService.SetProperty(harnessConnection, newSourceType,
                    m => m.Source.SourceType, commandContext, null);
                PropertyCommandService.SetProperty(harnessConnection, newSource,
                    m => m.Source.SourceProject, commandContext, null);

                // Harnesses have a SourceId parameter, set it here
                var command = ParameterEditor.GetAddOrSetParameterValueCommand(PropertyCommandService,
                    harnessConnection,
                    "SourceId",
                    GetSourceId(newSource));

                // The editor may return no command; then the SourceId parameter is left untouched.
                // The value may be null when no project matches the new source.
                if (command != null)
                {
                    commandContext.Execute(command);
                }

      
                commandContext.Execute(new InvalidateVisualCommand(this, Model));
                commandContext.CommitTransaction();
            }
            catch
            {
                commandContext.RollbackTransaction();
                throw;
            }

            // Keeps the harness synchronize and page redraw out of any transaction still open on
            // the context; SelectHarnessSource, which calls this inside its own transaction, runs
            // the same synchronize and redraw after it commits.
            if (!commandContext.InTransaction)
            {
                // When the source changes, force a refresh of the harness
                harnessConnection.HarnessDefinition.SynchronizeHarnesses(PropertyCommandService, new[] { harnessConnection });
				
                Document.CurrentPage.InvalidateVisual();
            }
        }

        /// <summary>
        /// Stores a revision GUID and then checks out the matching managed-project revision; value
        /// must not be null because value.Guid is read.
        /// </summary>
        private void SetRevision(AssemblyRevision value, string projectGuid = null)
        {
            var harnessConnection = Model.LogicalConnection as HarnessConnection;
            if (harnessConnection == null)
            {
                return;
            }
            
            // Acts when the source is not local, the revision GUID differs, or a non-empty
            // projectGuid differs from the stored one. Example: a local source already on the same
            // revision with projectGuid null leads to no change at all.
            if (harnessConnection.Source.SourceType != SourceType.Local ||
                !string.Equals(harnessConnection.Source.RevisionGuid, value.Guid) ||
                (!string.IsNullOrEmpty(projectGuid) &&
                 !string.Equals(projectGuid, harnessConnection.Source.ProjectGuid)))
            {
                var commandContext = harnessConnection.Document?.CommandContext;
                commandContext?.BeginTransaction();

                try
                {
                    PropertyCommandService.SetProperty(harnessConnection, value.Guid,
                        m => m.Source.RevisionGuid, commandContext, null);

                    // When the revision changes, force a refresh of the harness

                    commandContext?.Execute(new InvalidateVisualCommand(this, Model));
                    

                    commandContext?.CommitTransaction();
                }
                catch
                {
                    commandContext?.RollbackTransaction();
                    throw;
                }

                // After the commit, checks out the project at this revision, using projectGuid
                // when given and the stored GUID otherwise; on success the returned file path is
                // made relative to the model's document and set as a local source through
                // DoSetSource.
                var databaseManager = EdpHelper.CheckoutManagedProject(projectGuid ?? harnessConnection.Source.ProjectGuid,
                    value.Guid,
                    out var implFilePath);
                
                if (databaseManager)
                {
                    var relativeFileName = PathHelper.GetRelativePath(Model.Document.FileName, implFilePath);

                    DoSetSource(SourceType.Local, relativeFileName);
                }
            }
        }

        public void SelectHarnessSource()
        {
            // Only harness-type items bound to a HarnessConnection can pick a harness source.
            if (item.ConnectionType != TSdConnectionType.sdctHarness)
            {
                return;
            }

            var connection = Model.LogicalConnection as HarnessConnection;

            if (connection == null)
            {
                return;
            }

            // Captured before the dialog so a chosen local path can later be made relative to this
            // document.
            var documentFileName = GetDocumentName();

            if (!SelectProject(out var documentPath, out var vcsProjectFileName,
                out var managedProjectGuid, out var documentKind))
            {
                return;
            }

            // No managed GUID means a plain project file: a path and a supported document kind are
            // needed, and then the relative source is set while the project name and project GUID
            // are cleared, all in one transaction.
            if (string.IsNullOrEmpty(managedProjectGuid))
            {
                if (string.IsNullOrEmpty(documentPath))
                {
                    return;
                }


                if (!supportedProjectTypes.Any(s => StringHelper.SameText(s, documentKind)))
                {
                    return;
                }

                var commandContext = Model.Document?.CommandContext;
                commandContext?.BeginTransaction();
                try
                {
                    // SetSource and SetProjectName open their own transactions inside this outer
                    // one.
                    SetSource(PathHelper.GetRelativePath(documentFileName, documentPath));
                    SetProjectName(null);
                    PropertyCommandService.SetProperty(connection, (string) null,
                        m => m.Source.ProjectGuid, commandContext, null);

                    commandContext?.CommitTransaction();
                }
                catch
                {
                    commandContext?.RollbackTransaction();
                    throw;
                }
            }
            else
            {
                // Managed-project branch: loads the project's revisions, picks one and stores the
                // project name and GUID.
                if (!supportedProjectTypes.Any(s => StringHelper.SameText(s, documentKind)))
                {
                    return;
                }

                // Choosing the managed project that already owns this document is ignored.
                if (string.Equals(EdpHelper.GetProjectByDocumentFileName(documentFileName)?.DM_ManagedProjectGUID(),
                    managedProjectGuid))
                {
                    return;
                }

                // Only list items that are IULB_ItemRevision become revisions; release dates
                // arrive as OLE Automation dates and are converted with DateTime.FromOADate.
                var interfaceList = EdpHelper.Workspace.DM_GetAssemblyRevisions(managedProjectGuid);
                var adapter = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter(interfaceList);

                var revisions = new List<AssemblyRevision>();
                for (var i = 0; i < adapter.GetCount(); i++)
                {
                    var revision = adapter.Get(i) as IULB_ItemRevision;
                    if (revision != null)
                    {
                        var assemblyRevision = new AssemblyRevision
                        {
                            Guid = revision.GetGUID(),
                            ReleaseDate = DateTime.FromOADate(revision.GetReleaseDate()),
                            DisplayName =
                                $"{revision.GetHRID()} {revision.GetHRID()} {DateTime.FromOADate(revision.GetReleaseDate()):MM/dd/yyyy}"
                        };

                        revisions.Add(assemblyRevision);
                    }
                }

                // "" represents "(Latest)"
                revisions.Add(new AssemblyRevision
                {
                    Guid = string.Empty,
                    DisplayName = "(Latest)",
                    ReleaseDate = DateTime.Now
                });


                //whatever reason the managed project version are not sorted
                revisions = revisions.Distinct().OrderByDescending(x => x.ReleaseDate).ToList();
                // The "(Latest)" entry is dated DateTime.Now, so after the descending sort it
                // comes first unless a release date lies in the future; revisions[0] is then the
                // empty "(Latest)" GUID.
                var commandContext = Model.Document?.CommandContext;
                commandContext?.BeginTransaction();

                try
                {
                    SetProjectName(vcsProjectFileName);

                    if (revisions.Count > 0)
                    {
                        // The chosen GUID is passed explicitly because the stored project GUID is
                        // only updated after this call.
                        SetRevision(revisions[0], managedProjectGuid);
                    }

                    // The managed GUID is stored last, inside the same outer transaction as the
                    // name and revision.
                    PropertyCommandService.SetProperty(connection, managedProjectGuid,
                        m => m.Source.ProjectGuid, commandContext, null);

                    commandContext?.CommitTransaction();
                }
                catch
                {
                    commandContext?.RollbackTransaction();
                    throw;
                }
            }
            // Both branches end here after their outer transaction committed, so the harness is
            // synchronized and the page redrawn once with the final source.
            connection.HarnessDefinition.SynchronizeHarnesses(PropertyCommandService, new[] { connection });
			
            this.Document.CurrentPage.InvalidateVisual();
        }

        public void CrossProbeToConnection(string netName)
        {
            // Cross-probing needs the project that owns this drawing; without one the call does
            // nothing.
            var harnessProject = EdpHelper.GetProjectByDocumentFileName(item.Document.FileName);
            if (harnessProject == null)
            {
                return;
            }
            // The item's source path is resolved against the harness project's full path, and the
            // first logical document of that source project is the probe target.
            var sourceProject = EdpHelper.GetProjectByFileName(PathHelper.GetAbsolutePath(harnessProject.DM_ProjectFullPath(), item.Source));

            var sourceDocumentPath = sourceProject?.GetLogicalDocuments()?.FirstOrDefault();

            if (sourceDocumentPath == null)
            {
                return;
            }

            // The argument is a pipe-separated list of key=value pairs; netName is inserted as
            // given.
            DxpHelper.SendCommandToModule("SCH", "CrossProbeNotify",
                "FullDocumentPath=" + sourceDocumentPath.DM_FullPath() + "|Kind=MbsSignalObject|NetName=" + netName);
        }

        public string
            GetSource() => item.Source;


        public string[] GetSources()
        {
            var logicalConnection = LogicalConnection;
            // Returns null, not an empty array, for connections that do not consume external data.
            if (logicalConnection is IExternalDataConsumer == false)
            {
                return null;
            }

            var drawingDocument = item.Document;
            var projectOb = EdpHelper.GetProjectByDocumentFileName(drawingDocument.FileName);
            if (projectOb == null)
            {
                // A drawing that belongs to no project yields an empty list.
                return CollectionHelper.Empty<string>();
            }
            // Candidate sources are the HarnessDesign documents of the project as paths relative
            // to this drawing, plus non-empty source paths already used by same-type connections
            // in this document.
            var fileNamesOfType =
                EdpObjectHelper.GetRelativeDocumentPaths(projectOb, drawingDocument.FileName,
                                              new[] {"HarnessDesign"}).ToArray();
            var existingSourceProjects = drawingDocument.LogicalDocument.Connections
                    .Where(c => c.ConnectionType == logicalConnection.ConnectionType)
                    .OfType<IExternalDataConsumer>().Select(c => c.Source.SourceProject).Where(s => !string.IsNullOrEmpty(s))
                    .ToArray();

            // Distinct removes paths found by both queries, using default string equality.
            return fileNamesOfType.Concat(existingSourceProjects).Distinct().ToArray();
        }

        public void SetConnectionType(TSdConnectionType connectionType)
        {
        }

        public override void SetLineStyle(Rt_SystemDesign.LineStyle lineStyle)
        {
            // A preset id of 0 or less is stored as null; 0 is the Id of the single "Default"
            // preset from GetLineThicknessPresets, so picking Default clears the preset.
            if (lineStyle.ThicknessPresetId <= 0)
            {
                lineStyle.ThicknessPresetId = null;
            }

            // The converted style is applied as a property-change command on the item's LineStyle.
            ExecutePropertyChangeCommand<ConnectionGroupDrawingDocumentItem, LineStyle>(item,
                w => w.LineStyle,
                LineStyleConverter.ConvertFrom(lineStyle));
        }

        public string GetSourceRelativePath(string fileName)
        {
            // When there is no graphical document the ?. short-circuits the whole chain and a null
            // base path is passed.
            return PathHelper.GetRelativePath(GetGraphicalDocument()?.GetServerDocument().GetFileName(),
                fileName);
        }

        public override LineThicknessPreset[] GetLineThicknessPresets()
        {
            // A single non-system preset with Id 0 and the default connection thickness;
            // SetLineStyle maps this Id to null.
            return new LineThicknessPreset[]
            {
                new LineThicknessPreset()
                {
                    Id = 0,
                    IsSystem = false,
                    Name = "Default",
                    Thickness = RenderingDefaults.Connection.DefaultLineThickness
                }
            };
        }

        public void AddWire()
        {
            // The editor may return no command; then nothing runs, and nothing runs either without
            // a document.
            var cmd = PhysicalConnectionEditor.GetCreateConnectionCommand(PropertyCommandService, LogicalConnection);
            if (cmd != null)
            {
                Document?.CommandContext.Execute(cmd);
            }
        }

        public bool CanAddWire()
        {
            // Needs more than one module entry; a null connection or entry list gives false,
            // because a lifted comparison with null is false.
            return LogicalConnection?.ModuleEntries?.Count > 1;
        }

        public void RemoveWire(int key)
        {
            // The key is a physical connection Id; an unknown key leaves everything unchanged.
            var connection = ConnectionHelper.GetPhysicalConnections(LogicalConnection)
                .FirstOrDefault(c => c.Id == key);
            if (connection != null)
            {
                var cmd = PhysicalConnectionEditor.GetRemoveConnectionCommand(PropertyCommandService, connection);
                if (cmd != null)
                {
                    Document?.CommandContext.Execute(cmd);
                }
            }
        }

        public void AddPartToEntry()
        {
            if (currentEntry != null && Document != null)
            {
                string newPartSuffix = string.Empty;
                // The selected entry is found by Id among the compound connection's entries; for
                // non-compound connections nothing happens.
                var entry = (LogicalConnection as CompoundConnection)?.Entries
                    .FirstOrDefault(e => e.Id == currentEntry.GetEntryId());
                if (entry != null)
                {
                    // The suffix starts empty and is passed by ref as the editor requires; the
                    // harness definition is updated afterwards.
                    LogicalConnectionEditorEx.AddPartToEntry(entry, PropertyCommandService, Document.CommandContext,
                        ref newPartSuffix);
                    UpdateHarnessDefinition();
                }
            }
        }

        public void RemovePartFromEntry(int key)
        {
            // The key is an entry Id; an unknown key or a missing document makes this a no-op.
            var entry = (LogicalConnection as CompoundConnection)?.Entries
                .FirstOrDefault(e => e.Id == key);
            if (entry != null && Document != null)
            {
                LogicalConnectionEditorEx.RemovePartFromEntry(entry, PropertyCommandService, Document.CommandContext);
                UpdateHarnessDefinition();
            }
        }

        public override void SetThicknessPresetId(object value)
        {
        }

        /// <summary>
        /// Null when the logical connection is not compound.
        /// </summary>
        private CompoundConnection CompoundConnection => LogicalConnection as CompoundConnection;

        public void AddNetGroup()
        {
            // Adds an entries connection to the compound connection and then refreshes the harness
            // definition.
            var cmd = CompoundConnectionEditor.GetAddEntriesConnectionCommand(PropertyCommandService,
                CompoundConnection);
            Document?.CommandContext.Execute(cmd);
            UpdateHarnessDefinition();
        }

        public void RemoveNetGroup(int key)
        {
            // The key is an entries-connection Id; an unknown key does nothing.
            var entriesConnection = CompoundConnection.ConnectionEntriesConnections.FirstOrDefault(e => e.Id == key);
            if (entriesConnection != null)
            {
                var cmd = CompoundConnectionEditor.GetRemoveEntriesConnectionCommand(PropertyCommandService,
                    entriesConnection);
                Document?.CommandContext.Execute(cmd);
                UpdateHarnessDefinition();
            }
        }

        public void AddNet(int key)
        {
            // The editor gets a null context and only collects commands, which run together
            // afterwards.
            var editor = new CompoundConnectionEditor(PropertyCommandService, null);
            // An unknown key creates a new group first, so the net is added to that new group and
            // both changes run as one batch.
            var entriesConnection =
                CompoundConnection.ConnectionEntriesConnections.FirstOrDefault(e =>
                    e.Id == key) ?? editor.AddEntriesConnection(CompoundConnection, false);

            editor.AddInternalConnection(entriesConnection, CompoundConnection);

            Document?.CommandContext.Execute(editor.Commands);
            UpdateHarnessDefinition();
        }

        public void RemoveNet(int key)
        {
            // The key is an internal connection Id; an unknown key does nothing.
            var connection = CompoundConnectionHelper.GetInternalConnections(CompoundConnection)
                .FirstOrDefault(e => e.Id == key);
            if (connection != null)
            {
                var cmd = CompoundConnectionEditor.RemoveInternalConnection(PropertyCommandService, connection);
                Document?.CommandContext.Execute(cmd);
                UpdateHarnessDefinition();
            }
        }

        /// <summary>
        /// Only harnesses keep a definition; it is recomputed after each structural edit so it
        /// matches the new nets, groups and parts.
        /// </summary>
        private void UpdateHarnessDefinition()
        {
            var harnessConnection = LogicalConnection as HarnessConnection;
            if (harnessConnection != null)
            {
                harnessConnection.UpdateDefinition(PropertyCommandService);
            }
        }
    }
}
