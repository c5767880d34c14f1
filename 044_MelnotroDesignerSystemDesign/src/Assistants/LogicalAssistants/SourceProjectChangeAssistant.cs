/*
 * Listens for property-change messages and keeps the workspace project of a logical document
 * aligned with the external data sources that its modules and connections reference. For a changed
 * module or harness connection it compares the old and new source fields; for a changed document
 * it looks at modules and logical connections added to or removed from its collections. Either way
 * it gathers deduplicated Add and Remove operations. Each operation then adds or removes a
 * sub-managed project (Local sources) or a source document (other types) in the project belonging
 * to the document's file, skipping the document's own project, and the document is compiled
 * afterwards. Property accessors are built lazily from the imported provider, which must be set
 * before the first message arrives.
 */
using System;
using System.ComponentModel.Composition;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Melnotro.Designer.SystemDesign.Assistants.LogicalAssistants.Settings;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Common;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using Melnotro.Infrastructure.Commands.Messages;
using Melnotro.Infrastructure.Commands.Types;
using Rt_SystemDesign;
using System.Linq;
using Melnotro.Designer.SystemDesign.External.Edp;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Connections;
using LogicalObject = Melnotro.Designer.SystemDesign.LogicalObjects.Common.LogicalObject;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Infrastructure.Commands.Messages.Changes;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers.Extensions;
using Melnotro.Infrastructure.Implementation.Assistants;
using Melnotro.Designer.SystemDesign.ExternalData;
using Melnotro.Infrastructure.ObjectPropertiesInfo;

namespace Melnotro.Designer.SystemDesign.Assistants.LogicalAssistants
{
    public class SourceProjectChangeAssistant : DocumentContextAssistantBase
    {
        /// <summary>
        /// Before and after values of the four source fields of one consumer; a field the message
        /// does not mention gets the current source value on both sides and therefore counts as
        /// unchanged.
        /// </summary>
        private class ConsumerSourceDiff {
            ExternalDataSource source;
            SourceType oldSourceType;
            SourceType newSourceType;
            string oldSourceProject;
            string newSourceProject;
            string oldSourceProjectGuid;
            string newSourceProjectGuid;
            string oldSourceRevisionGuid;
            string newSourceRevisionGuid;

            public static ConsumerSourceDiff ConstructFromMessage(IObjectPropertiesChangeMessage message,
                                                                  SourceProjectChangeAssistant assistant)
            {
                var rtn = new ConsumerSourceDiff();
                // The cast throws if the changed object does not implement IExternalDataConsumer.
                var consumer = (IExternalDataConsumer)message.Object;
                rtn.source = consumer.Source;

                // This fallback pattern repeats for all four fields: when the message holds no
                // change under the accessor's property name, old and new are both set to the
                // source's current value.
                if (!ObjectPropertiesChangeMessageHelper.FindPropertyValueChange<SourceType>(message,
                                                                                             assistant.SourceTypePropertyAccessor.PropertyName,
                                                                                             out rtn.oldSourceType,
                                                                                             out rtn.newSourceType)) {
                    rtn.oldSourceType = rtn.source.SourceType;
                    rtn.newSourceType = rtn.source.SourceType;
                }

                if (!ObjectPropertiesChangeMessageHelper.FindPropertyValueChange<string>(message,
                                                                                         assistant.SourceProjectPropertyAccessor.PropertyName,
                                                                                         out rtn.oldSourceProject,
                                                                                         out rtn.newSourceProject)) {
                    rtn.oldSourceProject = rtn.source.SourceProject;
                    rtn.newSourceProject = rtn.source.SourceProject;
                }

                if (!ObjectPropertiesChangeMessageHelper.FindPropertyValueChange<string>(message,
                                                                                         assistant.SourceProjectGuidPropertyAccessor.PropertyName,
                                                                                         out rtn.oldSourceProjectGuid,
                                                                                         out rtn.newSourceProjectGuid)) {
                    rtn.oldSourceProjectGuid = rtn.source.ProjectGuid;
                    rtn.newSourceProjectGuid = rtn.source.ProjectGuid;
                }

                if (!ObjectPropertiesChangeMessageHelper.FindPropertyValueChange<string>(message,
                                                                                         assistant.SourceRevisionGuidPropertyAccessor.PropertyName,
                                                                                         out rtn.oldSourceRevisionGuid,
                                                                                         out rtn.newSourceRevisionGuid)) {
                    rtn.oldSourceRevisionGuid = rtn.source.RevisionGuid;
                    rtn.newSourceRevisionGuid = rtn.source.RevisionGuid;
                }

                return rtn;
            }

            /// <summary>
            /// Ordinary string.Equals is used, so null equals null and any difference in letter
            /// case counts as a change.
            /// </summary>
            public bool HasChanges => oldSourceType != newSourceType ||
                                      !string.Equals(oldSourceProject, newSourceProject) ||
                                      !string.Equals(oldSourceProjectGuid, newSourceProjectGuid) ||
                                      !string.Equals(oldSourceRevisionGuid, newSourceRevisionGuid);

            public SourceType OldSourceType => oldSourceType;

            public SourceType NewSourceType => newSourceType;

            public string OldSourceProject => oldSourceProject;

            public string NewSourceProject => newSourceProject;

            public string OldSourceProjectGuid => oldSourceProjectGuid;

            public string NewSourceProjectGuid => newSourceProjectGuid;

            public string OldSourceRevisionGuid => oldSourceRevisionGuid;

            public string NewSourceRevisionGuid => newSourceRevisionGuid;
        }

        /// <summary>
        /// Pairs one source with the direction in which it enters or leaves the document's project.
        /// </summary>
        private readonly struct SourceOperation
        {
            internal SourceOperation(ExternalDataSource source, AddOrRemoveOperation operation)
            {
                Source = source;
                Operation = operation;
            }

            internal ExternalDataSource Source { get; }

            internal AddOrRemoveOperation Operation { get; }
        }

        /// <summary>
        /// Ignores empty sources and exact duplicates (same direction and a source equal per
        /// ExternalDataSourceHelper.IsEquals); an Add and a Remove for the same source are both
        /// kept.
        /// </summary>
        private class SourceOperationList : List<SourceOperation>
        {
            internal void Add(ExternalDataSource source,
                              AddOrRemoveOperation operation)
            {
                if (ExternalDataSourceHelper.IsEmpty(source)) {
                    return;
                }

                if (this.Any(so => so.Operation == operation &&
                              ExternalDataSourceHelper.IsEquals(so.Source, source))) {
                    return;
                }

                // Overload resolution picks List<SourceOperation>.Add here, because the argument
                // is a single SourceOperation, so this line does not recurse.
                this.Add(new SourceOperation(source, operation));
            }
        }

        /// <summary>
        /// Filled by MEF through [Import]; the accessor properties below depend on it.
        /// </summary>
        [Import]
        private IPropertyAccessorProvider propertyAccessorProvider;

        private PropertyAccessor<Module, SourceType> sourceTypePropertyAccessor;

        private PropertyAccessor<Module, String> sourceProjectPropertyAccessor;

        private PropertyAccessor<Module, String> sourceProjectGuidPropertyAccessor;

        private PropertyAccessor<Module, String> sourceRevisionGuidPropertyAccessor;

        /// <summary>
        /// Subscribe and Unsubscribe register and remove the same handler instance on the document
        /// context.
        /// </summary>
        protected override void Subscribe()
        {
            Context.AddListener<IObjectPropertiesChangeMessage>(this, ObjectPropertiesChangeMessageHandler);
        }

        protected override void Unsubscribe()
        {
            Context.RemoveListener<IObjectPropertiesChangeMessage>(this, ObjectPropertiesChangeMessageHandler);
        }

        /// <summary>
        /// Each accessor is created on first use and cached through ??=, so the provider is queried
        /// at most once per accessor while it returns non-null.
        /// </summary>
        private PropertyAccessor<Module, SourceType> SourceTypePropertyAccessor =>
            sourceTypePropertyAccessor ??= propertyAccessorProvider
                .GetAccessor<Module, SourceType>(m => m.Source.SourceType);

        private PropertyAccessor<Module, String> SourceProjectPropertyAccessor =>
            sourceProjectPropertyAccessor ??= propertyAccessorProvider
                .GetAccessor<Module, String>(m => m.Source.SourceProject);

        private PropertyAccessor<Module, String> SourceProjectGuidPropertyAccessor =>
            sourceProjectGuidPropertyAccessor ??= propertyAccessorProvider
                .GetAccessor<Module, String>(m => m.Source.ProjectGuid);

        private PropertyAccessor<Module, String> SourceRevisionGuidPropertyAccessor =>
            sourceRevisionGuidPropertyAccessor ??= propertyAccessorProvider
                .GetAccessor<Module, String>(m => m.Source.RevisionGuid);

        /// <summary>
        /// Dispatches on the runtime type of the changed object, in the order Module,
        /// LogicalDocument, HarnessConnection; any other object is ignored.
        /// </summary>
        private void ObjectPropertiesChangeMessageHandler(IObjectPropertiesChangeMessage message)
        {
            LogicalDocument affectedDocument = null;
            SourceOperationList sourceOperations = new SourceOperationList();

            Module module = message.Object as Module;
            if (module != null) {
                ProcessSenderAsModule(message, sourceOperations);
                // If the module has no document, affectedDocument stays null and no project update
                // happens even when operations were collected.
                affectedDocument = module.Document;
            } else {
                LogicalDocument document = message.Object as LogicalDocument;
                if (document != null) {
                    ProcessSenderAsDocument(message, sourceOperations);
                    affectedDocument = document;
                } else {
                    HarnessConnection connection = message.Object as HarnessConnection;
                    if (connection != null) {
                        ProcessSenderAsHarnessConnection(message, sourceOperations);
                        affectedDocument = connection.Document;
                    }
                }
            }

            // The project is touched only when an owning document was found and at least one
            // operation survived the filtering in SourceOperationList.
            if (affectedDocument != null && sourceOperations.Any()) {
                UpdateProjectStructure(affectedDocument, sourceOperations);
            }
        }

        /// <summary>
        /// The project is looked up once for the document's file name, operations run in collection
        /// order, and the document is compiled afterwards even if every operation turned out to be
        /// skipped.
        /// </summary>
        private void UpdateProjectStructure(LogicalDocument modifiedDocument,
                                            SourceOperationList sourceOperations)
        {
            var modifiedDocumentProject = EdpHelper.GetProjectByDocumentFileName(modifiedDocument.FileName);
            foreach (var sourceOperation in sourceOperations) {
                ProcessSourceOperation(sourceOperation,
                                       modifiedDocument,
                                       modifiedDocumentProject);
            }
            EdpHelper.CompileDocument(modifiedDocument.FileName);
        }

        private void ProcessSourceOperation(SourceOperation sourceOperation,
                                            LogicalDocument modifiedDocument,
                                            RT_Workspace.IProject modifiedDocumentProject)
        {
            // A source project path is resolved relative to the document's file; an empty
            // SourceProject stands for the document file itself.
            var absoluteFileName = !string.IsNullOrEmpty(sourceOperation.Source.SourceProject) ?
                PathHelper.GetAbsolutePath(modifiedDocument.FileName, sourceOperation.Source.SourceProject) :
                modifiedDocument.FileName;
            // A source that resolves to the document's own project is skipped, so the project is
            // never added to or removed from itself.
            if (StringHelper.SameText(absoluteFileName, modifiedDocumentProject?.DM_ProjectFullPath())) {
                return;
            }

            switch (sourceOperation.Operation) {
                case AddOrRemoveOperation.Add:
                    // Local sources are registered as sub-managed projects with their project and
                    // revision GUIDs; other source types are added as plain source documents. All
                    // project calls are null-conditional, so nothing is added when no project
                    // matched the document file.
                    if (sourceOperation.Source.SourceType == SourceType.Local) {
                        modifiedDocumentProject?.DM_AddSubManagedProject(sourceOperation.Source.ProjectGuid,
                                                                      sourceOperation.Source.RevisionGuid,
                                                                      absoluteFileName);
                    } else {
                        modifiedDocumentProject?.DM_AddSourceDocument(absoluteFileName);
                    }
                    break;

                case AddOrRemoveOperation.Remove:
                    // If any module or connection of the document still references an equal
                    // source, the whole removal is skipped.
                    if (!FindAnyConsumerBySource(modifiedDocument, sourceOperation.Source)) {
                        if (sourceOperation.Source.SourceType == SourceType.Local) {
                            modifiedDocumentProject?.DM_RemoveSubManagedProject(sourceOperation.Source.ProjectGuid,
                                                                             sourceOperation.Source.RevisionGuid,
                                                                             absoluteFileName);
                        } else {
                            modifiedDocumentProject?.DM_RemoveSourceDocument(absoluteFileName);
                        }
                        // Removing the harness definition, closing the project and dropping it
                        // from the free-documents project happen even when no project matched the
                        // document.
                        modifiedDocument.RemoveHarnessDefinitionForSource(sourceOperation.Source);

                        EdpHelper.Workspace?.DM_CloseProject(absoluteFileName);

                        var unusedDocumentsProject = EdpHelper.Workspace?.DM_FreeDocumentsProject();
                        unusedDocumentsProject?.DM_RemoveSourceDocument(absoluteFileName);
                    }
                    break;
            }
        }

        /// <summary>
        /// Every module is checked; among connections only those implementing IExternalDataConsumer
        /// take part in the comparison.
        /// </summary>
        private bool FindAnyConsumerBySource(LogicalDocument document,
                                             ExternalDataSource source)
        {
            return document.Modules.Any(m => ExternalDataSourceHelper.IsEquals(m.Source, source)) ||
                document.Connections.OfType<IExternalDataConsumer>()
                        .Any(c => ExternalDataSourceHelper.IsEquals(c.Source, source));
        }

        /// <summary>
        /// Example: SourceProject changes from "a.prj" to "b.prj" with the type unchanged, which
        /// yields Remove for the old source and Add for the new one.
        /// </summary>
        private void ProcessSenderAsHarnessConnection(IObjectPropertiesChangeMessage message,
                                                      SourceOperationList sourceOperations)
        {
            var connectionSourceDiff = ConsumerSourceDiff.ConstructFromMessage(message, this);

            if (!connectionSourceDiff.HasChanges) {
                return;
            }

            // A type change alone is enough to request removal of the old source, even when its
            // project path and GUID are blank; SourceOperationList still drops the request if the
            // source is empty.
            if (connectionSourceDiff.OldSourceType != connectionSourceDiff.NewSourceType ||
                !string.IsNullOrWhiteSpace(connectionSourceDiff.OldSourceProject) ||
                !string.IsNullOrWhiteSpace(connectionSourceDiff.OldSourceProjectGuid)) {
                var source = new ExternalDataSource() {
                    SourceType = connectionSourceDiff.OldSourceType,
                    SourceProject = connectionSourceDiff.OldSourceProject,
                    ProjectGuid = connectionSourceDiff.OldSourceProjectGuid,
                    RevisionGuid = connectionSourceDiff.OldSourceRevisionGuid,
                };

                sourceOperations.Add(source, AddOrRemoveOperation.Remove);
            }

            // Same rule for the new side: it is added when the type changed or the new project
            // path or GUID is set.
            if (connectionSourceDiff.OldSourceType != connectionSourceDiff.NewSourceType ||
                !string.IsNullOrWhiteSpace(connectionSourceDiff.NewSourceProject) ||
                !string.IsNullOrWhiteSpace(connectionSourceDiff.NewSourceProjectGuid)) {
                var source = new ExternalDataSource() {
                    SourceType = connectionSourceDiff.NewSourceType,
                    SourceProject = connectionSourceDiff.NewSourceProject,
                    ProjectGuid = connectionSourceDiff.NewSourceProjectGuid,
                    RevisionGuid  = connectionSourceDiff.NewSourceRevisionGuid
                };

                sourceOperations.Add(source, AddOrRemoveOperation.Add);
            }
        }

        /// <summary>
        /// Same diffing as for harness connections, applied to a module whose source fields
        /// changed.
        /// </summary>
        private void ProcessSenderAsModule(IObjectPropertiesChangeMessage message,
                                           SourceOperationList sourceOperations)
        {
            var moduleSourceDiff = ConsumerSourceDiff.ConstructFromMessage(message, this);

            if (!moduleSourceDiff.HasChanges) {
                return;
            }

            if (moduleSourceDiff.OldSourceType != moduleSourceDiff.NewSourceType ||
                !string.IsNullOrWhiteSpace(moduleSourceDiff.OldSourceProject) ||
                !string.IsNullOrWhiteSpace(moduleSourceDiff.OldSourceProjectGuid)) {
                var source = new ExternalDataSource() {
                    SourceType = moduleSourceDiff.OldSourceType,
                    SourceProject = moduleSourceDiff.OldSourceProject,
                    ProjectGuid = moduleSourceDiff.OldSourceProjectGuid,
                    RevisionGuid = moduleSourceDiff.OldSourceRevisionGuid,
                };

                sourceOperations.Add(source, AddOrRemoveOperation.Remove);
            }

            if (moduleSourceDiff.OldSourceType != moduleSourceDiff.NewSourceType ||
                !string.IsNullOrWhiteSpace(moduleSourceDiff.NewSourceProject) ||
                !string.IsNullOrWhiteSpace(moduleSourceDiff.NewSourceProjectGuid)) {
                var source = new ExternalDataSource() {
                    SourceType = moduleSourceDiff.NewSourceType,
                    SourceProject = moduleSourceDiff.NewSourceProject,
                    ProjectGuid = moduleSourceDiff.NewSourceProjectGuid,
                    RevisionGuid = moduleSourceDiff.NewSourceRevisionGuid
                };

                sourceOperations.Add(source, AddOrRemoveOperation.Add);
            }
        }

        /// <summary>
        /// For a document change, only items added to or removed from the Module and
        /// LogicalConnection collections are considered, modules first.
        /// </summary>
        private void ProcessSenderAsDocument(IObjectPropertiesChangeMessage message,
                                             SourceOperationList sourceOperations)
        {
            ProcessDocumentChangesToExternalDataConsumer<Module>(message, sourceOperations);
            ProcessDocumentChangesToExternalDataConsumer<LogicalConnection>(message, sourceOperations);
        }

        private void ProcessDocumentChangesToExternalDataConsumer<T>(IObjectPropertiesChangeMessage message, SourceOperationList sourceOperations)
        {
            // ToArray evaluates the changes once; the null-conditional call and IsNullOrEmpty
            // together cover both a null result and an empty one.
            var collectionChanges = ObjectPropertiesChangeMessageHelper.FindCollectionChanges<T>(message)?.ToArray();

            if (collectionChanges.IsNullOrEmpty()) {
                return;
            }

            foreach (var change in collectionChanges) {
                // Items that do not implement IExternalDataConsumer are skipped, and the item's
                // current Source is what gets added or removed.
                if (change.Item is IExternalDataConsumer consumer) {
                    switch (change.Operation) {
                        case AddOrRemoveOperation.Add:
                            sourceOperations.Add(consumer.Source, AddOrRemoveOperation.Add);
                            break;
                        case AddOrRemoveOperation.Remove:
                            sourceOperations.Add(consumer.Source, AddOrRemoveOperation.Remove);
                            break;
                    }
                }
            }
        }
    }
}
