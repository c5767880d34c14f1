/*
 * Walks the electronics system design document that belongs to the server document's project and
 * turns its functions and interfaces into view models. CollectFunctionalBlock and
 * CollectInterfaces each resolve the project and design document again and store them in the
 * project and esdDocument fields. CollectKeyComponents and CollectSignals then read those fields,
 * so the helpers only work after one of the public collectors has set them. Both public collectors
 * are lazy iterators: nothing is resolved until enumeration starts, and each yielded model already
 * carries its key components or signals. The in-context callback and the shared hierarchy
 * dictionary are passed unchanged to every model created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Interfaces.Extenstions;
using Melnotro.SCH.ServerViews.Models;
using EDP;
using Melnotro.Edp.Classes;
using RT_ClientServerInterface;
using RT_Workspace;

namespace Melnotro.SCH.ServerViews.Collectors
{
    public partial class EsdCollector
    {
        /// <summary>
        /// Only stores the collaborators; a null document is detected later, when a collector is
        /// enumerated.
        /// </summary>
        public EsdCollector(
            IServerDocument document,
            Func<IReadOnlyList<string>, bool> getIsInContext,
            Dictionary<string, bool> globalHierarchySource)
        {
            this.serverDocument = document;
            this.getIsInContext = getIsInContext;
            this.globalHierarchySource = globalHierarchySource;
        }

        private readonly IServerDocument serverDocument;
        private readonly Func<IReadOnlyList<string>, bool> getIsInContext;
        /// <summary>
        /// Shared map from model identifier to expanded state; the same instance goes to every
        /// FunctionalBlock and Interface, so models built by a later run read the states set on
        /// earlier ones.
        /// </summary>
        private readonly Dictionary<string, bool> globalHierarchySource;
        /// <summary>
        /// Set at the start of each enumeration by whichever public collector runs, and read by the
        /// private helpers.
        /// </summary>
        private IProject project;
        private IElectronicsSystemDesignDocument esdDocument;

        public IEnumerable<FunctionalBlock> CollectFunctionalBlock()
        {
            // A null server document, or a path that maps to no project, ends the sequence with no
            // items.
            project = serverDocument is null ? null : EdpExtenstions.GetProjectByDocumentPath(serverDocument.GetFileName());
            if (project is null)
            {
                yield break;
            }

            // Uses the primary implementation document, or else implementation document 0, and
            // takes that document's EDB parent as the design; if neither is a design document,
            // nothing is yielded.
            esdDocument = project.DM_PrimaryImplementationDocument() is IElectronicsSystemDesignDocument primaryEsdDocument
                ? (IElectronicsSystemDesignDocument)primaryEsdDocument.DM_EdbParent()
                : project.DM_ImplementationDocument(0) is IElectronicsSystemDesignDocument firstEsdDocument
                    ? (IElectronicsSystemDesignDocument)firstEsdDocument.DM_EdbParent()
                    : null;
            if (esdDocument is null)
            {
                yield break;
            }

            for (var functionIndex = 0; functionIndex < esdDocument.DM_FunctionsCount(); functionIndex++)
            {
                var function = esdDocument.DM_Function(functionIndex);

                // Full paths of the function's implementing documents, gathered by index through
                // DM_ImplementingDocument.
                var implementingDocuments = function.DM_ImplementingDocumentsCount()
                    .ForEach(function.DM_ImplementingDocument)
                    .Select(doc => doc.DM_FullPath())
                    .ToList();

                // The function's unique id becomes the block's handle and its name the text; the
                // paths are also joined with ';' for ImplementedBy, e.g. paths A and B give "A;B",
                // which FunctionalBlock splits back into links.
                var functionalBlock = new FunctionalBlock(
                    function.DM_UniqueId(),
                    function.DM_Name(),
                    string.Join(";", function.DM_ImplementingDocumentsCount().ForEach(function.DM_ImplementingDocument).Select(doc => doc.DM_FullPath())),
                    getIsInContext,
                    implementingDocuments,
                    globalHierarchySource);

                // ToList runs the lazy helper now, so the block is complete before the caller
                // receives it.
                var keyComponents = CollectKeyComponents(functionalBlock, function, implementingDocuments).ToList();
                functionalBlock.AddKeyComponents(keyComponents);

                yield return functionalBlock;
            }
        }

        /// <summary>
        /// Yields at most one key component per implementation document of the design. For each
        /// document it finds the function's key-component entry by that document's path and scans
        /// its components. Only a component whose project path matches the current project,
        /// ignoring case, becomes the implementation; if several match, the last one wins.
        /// </summary>
        private IEnumerable<KeyComponent> CollectKeyComponents(FunctionalBlock parent, IFunction function, IReadOnlyList<string> implementingDocuments)
        {
            var keyComponents = function.DM_FunctionKeyComponents();
            // A null design document gives zero iterations.
            for (var implementationDocumentIndex = 0; implementationDocumentIndex < (esdDocument?.DM_ImplementationDocumentsCount() ?? 0); implementationDocumentIndex++)
            {
                var implementationDocument = esdDocument.DM_ImplementationDocument(implementationDocumentIndex);
                var functionKeyComponent = keyComponents?.DM_GetKeyComponentByDocumentPath(implementationDocument.DM_FullPath());
                // Deferred filter over implementing paths equal to this document's path, ignoring
                // case; it is evaluated only by Any below.
                var onlyDocumentsOfPb = implementingDocuments
                    .Where(document => implementationDocument.DM_FullPath()
                        .Equals(document, StringComparison.InvariantCultureIgnoreCase));

                KeyComponentImplementation implementation = null;
                // With no entry for this document path there are no iterations, and implementation
                // stays null.
                for (var componentIndex = 0; componentIndex < (functionKeyComponent?.DM_KeyComponentCount() ?? 0); componentIndex++)
                {
                    var keyComponent = functionKeyComponent.DM_GetKeyComponentAtIndex(componentIndex);
                    var implementedProject = keyComponent.DM_Project();
                    var implementedProjecFullPath = implementedProject.DM_ProjectFullPath();
                    if (!implementedProjecFullPath.Equals(project.DM_ProjectFullPath(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        continue;
                    }

                    var referenceDesignator = keyComponent.RefDes;
                    implementation = new KeyComponentImplementation(
                        keyComponent.UniqueId,
                        referenceDesignator,
                        getIsInContext,
                        new List<string> { implementedProjecFullPath });
                }

                // Skips documents that neither hold a matching component nor implement this
                // function; a document listed in implementingDocuments still yields a key
                // component, with a null Implementation that FunctionalBlock.NotMapped reports.
                if (implementation is null && !onlyDocumentsOfPb.Any())
                {
                    continue;
                }

                // Index -1 is passed when there is no entry; the ?. below guards a null result,
                // which leaves the middle of the handle empty.
                var keyComponentGraphicalObject = serverDocument.EDP_TestGetLogicalObjectAtIndex(functionKeyComponent?.EDP_SubObjectsListIndex() ?? -1);
                // Handle has the form functionId#schHandle@documentPath, e.g. F1, H7 and board
                // give "F1#H7@board"; the text is null.
                yield return new KeyComponent(
                    parent,
                    function.DM_UniqueId() + "#" + keyComponentGraphicalObject?.SchHandle + "@" + implementationDocument.DM_FullPath(),
                    null,
                    getIsInContext,
                    implementingDocuments,
                    implementation);
            }
        }

        /// <summary>
        /// Resolves the project and design document the same way CollectFunctionalBlock does, then
        /// yields one Interface per interface of the design, each with its signals filled in.
        /// </summary>
        public IEnumerable<Interface> CollectInterfaces()
        {
            project = serverDocument is null ? null : EdpExtenstions.GetProjectByDocumentPath(serverDocument.GetFileName());
            if (project is null)
            {
                yield break;
            }

            esdDocument = project.DM_PrimaryImplementationDocument() is IElectronicsSystemDesignDocument primaryEsdDocument
                ? (IElectronicsSystemDesignDocument)primaryEsdDocument.DM_EdbParent()
                : project.DM_ImplementationDocument(0) is IElectronicsSystemDesignDocument firstEsdDocument
                    ? (IElectronicsSystemDesignDocument)firstEsdDocument.DM_EdbParent()
                    : null;
            if (esdDocument is null)
            {
                yield break;
            }

            for (var interfaceIndex = 0; interfaceIndex < esdDocument.DM_InterfacesCount(); interfaceIndex++)
            {
                var @interface = esdDocument.DM_Interface(interfaceIndex);
                // Finds the editor object synchronised with this interface by unique id; that
                // object's handle, not the interface id, becomes the model's SchHandle.
                var associatedObject = esdDocument.EDP_GetAssociatedObject(
                    RT_EDPProcessor.cAutoTags.cAT_EditorSelectionSynchronization,
                    SCIObjectQuery.Create(SCIObjectKind.eSCIObject_DMInterface)
                        .AddQueryWhereVariant(SCIConst.eSCIParameter_UniqueID, SCIConst.eSCIParameterEvaluation_Equal, @interface.DM_UniqueId()));
                var schHandle = associatedObject.Handle.ToString();

                var implementingDocuments = @interface.DM_ImplementingDocumentsCount()
                    .ForEach(@interface.DM_ImplementingDocument)
                    .Select(doc => doc.DM_FullPath())
                    .ToList();

                // Connected-function names are looked up by handle only for a port or a cluster,
                // with the all-connected search for a cluster; any other kind gives an empty set,
                // which Interface.Info reports as not connected.
                var interfaceModel = new Interface(
                    schHandle,
                    @interface.DM_Name(),
                    getIsInContext,
                    implementingDocuments,
                    @interface.DM_Model().DM_ModelKindString(),
                    associatedObject.KindBase == SCIConst.eSCIObjectKind_Port 
                        ? new HashSet<string>(esdDocument
                            .Functions_FindConnectedObjectDisplayStrings(associatedObject.HandleString))
                        : associatedObject.KindBase == SCIConst.eSCIObjectKind_Cluster
                            ? new HashSet<string>(esdDocument.Functions_FindAllConnectedObjectDisplayStrings(associatedObject.Handle.ToString()))
                            : new HashSet<string>(),
                    globalHierarchySource);

                // AddSignals copies the lazy sequence into a collection, so CollectSignals runs
                // here against the current esdDocument.
                var signals = CollectSignals(interfaceModel, @interface, implementingDocuments);
                interfaceModel.AddSignals(signals);

                yield return interfaceModel;
            }
        }

        /// <summary>
        /// Yields a Signal for each net of the interface whose associated editor object is a multi
        /// graphical object; nets without one are skipped.
        /// </summary>
        private IEnumerable<Signal> CollectSignals(Interface parent, IDMInterface @interface, IReadOnlyList<string> implementingDocuments)
        {
            for (var signalIndex = 0; signalIndex < @interface.DM_NetsCount(); signalIndex++)
            {
                var signal = @interface.DM_Net(signalIndex);
                if (esdDocument.EDP_GetAssociatedObject(
                        RT_EDPProcessor.cAutoTags.cAT_EditorSelectionSynchronization,
                        SCIObjectQuery.Create(SCIObjectKind.eSCIObject_ElectronicsSystemDesignNet)
                            .AddQueryWhereVariant(SCIConst.eSCIParameter_UniqueID, SCIConst.eSCIParameterEvaluation_Equal, signal.DM_UniqueId())) is not RT_EDPMultiGraphicalObject associatedObject)
                {
                    continue;
                }

                var implementation = CreateSignalImplementation(signal);

                // Handle is the net id followed by each ';'-separated sub-object handle, all
                // joined with '#', e.g. N1 with "a;b" gives "N1#a#b"; the logical designator is
                // the text.
                yield return new Signal(
                    parent,
                    signal.DM_UniqueId() + "#" + string.Join("#", associatedObject.AssociatedLogicalObject.EDP_SubObjectsListHandleString().Split(';')),
                    signal.DM_LogicalDesignator(),
                    getIsInContext,
                    implementingDocuments,
                    implementation);
            }
        }
    }
}
