using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Sch.Base.Observables.Abstractions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.CompilerCore.CompilerCoreDependencies;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Core;
using Melnotro.Sch.Core.Constraints.Client;
using Melnotro.Sch.Core.Constraints.Dto;
using Melnotro.Sch.Core.Constraints.Interfaces;
using Melnotro.Sch.Core.Constraints.Compiler;
using Melnotro.Sch.Core.Constraints.NotificationArgs;
using Melnotro.Sch.Core.Constraints.Server;
using Melnotro.Sch.Core.Constraints.Storage;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Model.ConsistencyStrategy;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Data.Project.Annotation;
using Melnotro.Sch.Data.Project.Project;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using DXP;

namespace Melnotro.Sch.Compilation.Compiler
{
    /// <summary>
    ///     Represents a single project in the workspace.
    ///     This Class is the client side project container for the server side IDDMProject
    ///     This project container class is common for both PcbProject and SchematicProject.
    /// </summary>
    public abstract class ProjectContainerBase : IDDMBoardProjectExt, IProjectContainer, global::Melnotro.Sch.Interfaces.Core.IOriginalProjectProvider,
        IConstraintsDataEditor, IDisposable
    {
        /// <summary>
        /// Cached constraints server document. It stays null until
        /// EnsureConstraintsXmlServerDocumentOpened finds a client and the opened document
        /// implements IConstraintsXmlServerDocument. Every member that uses it allows for null.
        /// </summary>
        private IConstraintsXmlServerDocument constraintsDocument;

        /// <summary>
        ///     List of project Variants
        /// </summary>
        public abstract IReadOnlyList<ProjectVariant> Variants { get; }

        /// <summary>
        ///     IDof the currect project variant
        /// </summary>
        public abstract ProjectVariantId CurrentProjectVariantId { get; }

        /// <summary>
        /// Set through SetOriginalProject and cleared on dispose. The constraints document is
        /// attached to this project, and only when it is not null.
        /// </summary>
        public RT_Workspace.IProject OriginalProject { get; private set; }
        /// <summary>
        /// Indicates whether project is loaded or not.
        /// </summary>
        public abstract bool IsProjectLoaded { get; }

        /// <summary>
        /// Every container starts with an empty annotation container, so Annotations is not null
        /// unless a caller assigns null.
        /// </summary>
        public Annotations Annotations { get; set; } = new(new AnnotationDataContainer());

        public ProjectOptions ProjectOptions { get; set; } = new();

        /// <summary>
        /// Get-only and created with the container. All edits and imports go into this one
        /// instance, so references to it stay valid for the container's lifetime.
        /// </summary>
        public global::Melnotro.Sch.Core.Constraints.ConstraintsData ConstraintsData { get; } = new global::Melnotro.Sch.Core.Constraints.ConstraintsData();

        /// <summary>
        /// Owned by the container. It is disposed and cleared only on explicit Dispose.
        /// </summary>
        public LibraryCache LibraryCache { get; set; }

        public ProjectType ProjectType { get; set; }

        /// <summary>
        /// Changed only through SetIsImportUnderway. This class never reads it.
        /// </summary>
        public bool IsImportUnderway { get; private set; }

        public abstract ICompiler Compiler { get; }

        /// <summary>
        /// Null until SetProjectWatcher is called. Save, change and reload of constraints all
        /// return early while it is null.
        /// </summary>
        public ProjectChangesWatcher ProjectWatcher { get; private set; }

        public abstract ProjectState ProjectState { get; }

        /// <summary>
        /// Get server document using project relative file path.
        /// </summary>
        /// <param name="documentFilePath">Project relative document path.</param>
        /// <returns>
        /// Server document represented by <see cref="IDocument"/> interface
        /// if document has been found, <c>null</c> otherwise.
        /// </returns>
        public abstract RT_Workspace.IDocument GetDocumentByPath(string documentFilePath);

        /// <summary>
        /// Get server document using name.
        /// </summary>
        /// <param name="documentFileName">The name of the document.</param>
        /// <returns>
        /// Server document represented by <see cref="IDocument"/> interface
        /// if document has been found, <c>null</c> otherwise.
        /// </returns>
        public abstract RT_Workspace.IDocument GetDocumentByName(string documentFileName);

        /// <summary>
        /// Gets document by UniqueId.
        /// </summary>
        /// <param name="documentUniqueId">The UniqueId of the document</param>
        /// <returns>
        /// The extended <see cref="IDocument"/> interface - if document found or null
        /// </returns>
        public abstract RT_Workspace.IDocument GetDocumentByDocumentId(string documentUniqueId);

        /// <summary>
        /// Gets the top level document that all other documents are part of.
        /// </summary>
        /// <returns>The top level document or null if not found</returns>
        public abstract RT_Workspace.IDocument GetTopLevelLogicalDocument();

        /// <summary>
        /// Gets the (logical) document located at the specified file path.
        /// </summary>
        /// <param name="documentFilePath">Project relative document path.</param>
        /// <returns>
        /// Server document represented by <see cref="IDocument"/> interface
        /// if document has been found, <c>null</c> otherwise.
        /// </returns>
        public abstract RT_Workspace.IDocument GetScrapDocument(string documentFilePath);

        /// <summary>
        /// Gets the physical document at the specified index.
        /// </summary>
        /// <param name="index">The index of the physical document to get.</param>
        /// <returns>
        /// Return a specified physical document.
        /// </returns>
        public abstract RT_Workspace.IDocument GetPhysicalDocument(int index);

        /// <summary>
        /// Gets the number of physical documents.
        /// </summary>
        public abstract int GetPhysicalDocumentsCount();

        /// <summary>
        /// Gets the top level physical document.
        /// </summary>
        /// <returns>
        /// Return the top level physical document.
        /// </returns>
        public abstract RT_Workspace.IDocument GetTopLevelPhysicalDocument();

        /// <summary>
        /// Gets the flattened form of the current document if possible.
        /// </summary>
        /// <returns>
        /// Return the document in flattened form.
        /// </returns>
        public abstract RT_Workspace.IDocument GetDocumentFlattened();

        /// <summary>
        /// Compile the current project.
        /// </summary>
        /// <param name="populateMessagesManager">Indicates whether generic compilation violations get populates into the messages manager</param>
        /// <returns>
        /// Return true if complile msg has been processed successfully, false otherwise.
        /// </returns>
        public abstract bool Compile(bool populateMessagesManager);

        /// <summary>
        /// Executes a build.
        /// </summary>
        /// <param name="compileMode">The type of compilation to be perfomed.</param>
        /// <param name="specificDocument">Document to compile.</param>
        /// <param name="forceCompile">Indicates whether to run the compiler or use cached data.</param>
        /// <param name="showMessagePanel">Indicates whether the message panel gets displayed after compilation</param>
        /// <returns>
        /// Return true if compilation was successful, false otherwise.
        /// </returns>
        public abstract bool MainCompile(
            RT_Workspace.TCompileMode compileMode,
            RT_Workspace.IDocument specificDocument,
            bool forceCompile,
            bool showMessagePanel
        );

        /// <summary>
        /// Gets a value indicating whether the data model is currently out of date.
        /// </summary>
        /// <returns>True - if compile is needed, False otherwise</returns>
        public abstract bool NeedsCompile();

        /// <summary>
        /// Gets a value indicating whether project is being compiled.
        /// </summary>
        /// <returns>True - if compile is in progress, False otherwise</returns>
        public abstract bool IsInCompilationState();

        /// <summary>
        ///     Validate the current Project.
        /// </summary>
        public abstract void Validate();

        /// <summary>
        /// Gets the number of viloations.
        /// </summary>
        public abstract int GetViolationsCount();

        /// <summary>
        /// Gets violation at teh specified index.
        /// </summary>
        /// <param name="index">The index of the violation.</param>
        /// <returns>Return the violation at the specified index.</returns>
        public abstract RT_Workspace.IViolation GetViolation(int index);

        /// <summary>
        /// Clear violations.
        /// </summary>
        public abstract void ClearViolations();

        /// <summary>
        /// Sets the general errors level for this document type.
        /// </summary>
        /// <param name="errorKind">The error kind to set the level on.</param>
        /// <param name="errorLevel">The error level to set.</param>
        public abstract void SetErrorLevels(RT_Workspace.TErrorKind errorKind, RT_ClientServerInterface.TErrorLevel errorLevel);

        /// <summary>
        /// Gets ReferenceObjectManager.
        /// </summary>
        /// <returns>Return the reference object manager.</returns>
        public abstract object ReferenceObjectManager();

        /// <summary>
        /// Gets the list of documents.
        /// </summary>
        /// <returns>Return the list of documents.</returns>
        public abstract IEnumerable<IDDMDocument> GetDocuments();

        /// <summary>
        /// Gets the project's full path (e.g. C:\Test\untitled.PrjPcb).
        /// </summary>
        /// <returns>
        /// Project's full path.
        /// </returns>
        public abstract string GetProjectFullPath();

        /// <summary>
        /// Adds auto cross ref for missing annotations only if necessary.
        /// </summary>
        public abstract void AddMissingAutoCrossRefs();

        /// <summary>
        /// Gets the flattened of the current project.
        /// </summary>
        /// <returns>
        /// Return the flattened of the current project.
        /// </returns>
        public abstract RT_Workspace.TFlattenMode GetHierarchyModeForCompile();

        /// <summary>
        /// Sets the color on all of the connected signals.
        /// </summary>
        /// <param name="net">The <see cref="RT_Workspace.INet"/> net object.</param>
        /// <param name="color">The resulting color to set.</param>
        public abstract void SetConnectedNetsColor(RT_Workspace.INet net, uint color);

        /// <summary>
        /// Sets the color on all of the connected signals.
        /// </summary>
        /// <param name="nets">The list of nets to set the color on.</param>
        /// <param name="color">The resulting color to set.</param>
        public abstract void SetConnectedNetsColor(RT_SafeInterfaceList.ISafeInterfaceList nets, uint color);

        /// <summary>
        /// Sets the error levels for connections in the matrix.
        /// </summary>
        public abstract void SetErrorLevelsForConnections(RT_Workspace.TConnectionCode row, RT_Workspace.TConnectionCode column, RT_ClientServerInterface.TErrorLevel errorLevel);

        /// <summary>
        /// Supspends continuous compilation.
        /// </summary>
        /// <returns>
        /// Return true if continuous compilation was previously enabled, otherwise Retuen false.
        /// </returns>
        public abstract bool SuspendContinuousCompilation();

        /// <summary>
        /// Resume continuous compilation.
        /// </summary>
        /// <returns>
        /// Returns true is continuous compilation was previously running.
        /// </returns>
        public abstract bool ResumeContinuousCompilation();

        /// <summary>
        /// Gets the color of the net with the specified name.
        /// </summary>
        /// <param name="netName">The name of the net.</param>
        /// <returns>
        /// The color assigned to the net.
        /// </returns>
        public abstract uint GetNetColorByName(string netName);

        /// <summary>
        /// Sets the color for the net with the specified name.
        /// </summary>
        /// <param name="netName">The name of the net.</param>
        /// <param name="color">The resulting color to set.</param>
        public abstract void SetNetColorByName(string netName, uint color);

        /// <summary>
        /// Clears all applied net colors.
        /// </summary>
        public abstract void ClearAllNetColors();

        /// <summary>
        /// Gets the number of Net Infos to Export.
        /// </summary>
        /// <returns>
        /// Return the number of Net Infos to Export.
        /// </returns>
        public abstract int GetNetInfosToExportCount();

        /// <summary>
        /// Gets the list of Net Info to export at teh specified index.
        /// </summary>
        /// <param name="index">The index of the Net Info to export.</param>
        /// <returns>Return Net Infos to export.</returns>
        public abstract string GetNetInfoToExport(int index);

        /// <summary>
        /// Return virtual Parameters Manager.
        /// </summary>
        /// <returns>
        /// Virtual Parameters Manager.
        /// </returns>
        public abstract RT_Workspace.IVirtualParametersManager GetVirtualParametersManager();

        /// <summary>
        /// Return Automatic Sheets Numbers.
        /// </summary>
        /// <returns>Automatic Sheets Numbers.</returns>
        public abstract RT_Workspace.IAutomaticSheetsNumbers GetAutomaticSheetsNumbers();

        /// <summary>
        /// Indicates whether compilation should be forcefully executed on the main thread.
        /// </summary>
        /// <returns><c>true</c> if should be executed on the main thread, <c>false</c> otherwise.</returns>
        public abstract bool ForceCompilationOnMainThread();

        public abstract void GenerateSystemDataModel();

        public abstract void ApplyChangesFromSystemDataModel();

        public abstract void RegisterCompilationNotification(Action action, int projectVersion, CompileNotificationType type, ActionId actionId = ActionId.eCommonAction);

        public abstract void RegisterUniqueIdMappings(IEnumerable<(int version, string projectFilePath, IReadOnlyList<UniqueIdMappingInfo> mappings)> uniqueIdMappings);

        public abstract void ExecuteUsingSchematicBuilder(string schematicFilePath, Action<SchematicBuilder> action);

        public abstract IGetObjectsByPhysicalName GetObjectsByPhysicalNameProvider();

        public abstract void SetProjectVariants(IReadOnlyList<ProjectVariant> projectVariants, bool requestCompilation);
        /// <returns>
        /// <c>true</c> is we need to swicth to main thread and do full compilation, <c>false</c> otehrwise.
        /// </returns>
        public abstract bool NeedsFullCompilationBeforeClosure();

        public abstract void NotifyAboutHarnessDefinitionsRefresh();

        public abstract void NotifyAboutHarnessFileRemoval(string harnessFilePath);

        /// <summary>
        /// Every constraint editing member below only forwards to ConstraintsData. None of them
        /// saves or broadcasts, so callers must follow edits with ConstraintsDataChanged or
        /// SaveConstraintsData.
        /// </summary>
        public IConstraint AddOrUpdateConstraint(Guid objectId, Guid constraintId, int kind, string name, string description, string scope1,
            string scope2, string comment, IReadOnlyList<string> attributes)
            => ConstraintsData.AddOrUpdateConstraint(objectId, constraintId, kind, name, description, scope1, scope2, comment, attributes);

        public bool RemoveConstraint(Guid objectId, Guid constraintId)
            => ConstraintsData.RemoveConstraint(objectId, constraintId);

        public bool SetConstraintData(Guid parentObjectId, Guid objectId, int kind, string name, string description, string scope1,
            string scope2, string comment, List<string> attributes)
            => ConstraintsData.SetConstraintData(parentObjectId, objectId, kind, name, description, scope1, scope2, comment, attributes);

        public bool SetConstraintKind(Guid parentObjectId, Guid objectId, int kind)
            => ConstraintsData.SetConstraintKind(parentObjectId, objectId, kind);

        public bool SetConstraintName(Guid parentObjectId, Guid objectId, string name)
            => ConstraintsData.SetConstraintName(parentObjectId, objectId, name);

        public bool SetConstraintDescription(Guid parentObjectId, Guid objectId, string description)
            => ConstraintsData.SetConstraintDescription(parentObjectId, objectId, description);

        public bool SetConstraintScope1Expression(Guid parentObjectId, Guid objectId, string scope1)
            => ConstraintsData.SetScope1Expression(parentObjectId, objectId, scope1);

        public bool SetConstraintScope2Expression(Guid parentObjectId, Guid objectId, string scope2)
            => ConstraintsData.SetScope2Expression(parentObjectId, objectId, scope2);

        public bool AddConstraintAttribute(Guid parentObjectId, Guid objectId, string attribute)
            => ConstraintsData.AddConstraintAttribute(parentObjectId, objectId, attribute);

        public bool RemoveConstraintAttribute(Guid parentObjectId, Guid objectId, int index)
            => ConstraintsData.RemoveConstraintAttribute(parentObjectId, objectId, index);

        public bool UpdateConstraintAttributes(Guid parentObjectId, Guid objectId, List<string> attributesList)
            => ConstraintsData.UpdateConstraintAttributes(parentObjectId, objectId, attributesList);

        public bool AddOrUpdateConstraintNode(Guid constraintNodesContainerId, Guid constraintNodeId, string pinUniqueId,
            string componentUniqueId, int fromToIndex, RT_SchConstraintsManager.TConstraintFromToRole fromToRole, int fromToOrderId)
            => ConstraintsData.AddOrUpdateConstraintNode(constraintNodesContainerId, constraintNodeId, pinUniqueId, componentUniqueId,
                fromToIndex, fromToRole, fromToOrderId);

        public bool RemoveConstraintNode(Guid constraintNodesContainerId, Guid constraintNodeId)
            => ConstraintsData.RemoveConstraintNode(constraintNodesContainerId, constraintNodeId);

        public bool RemoveInvalidConstraintNodes(Guid constraintNodesContainerId, Predicate<Guid> isIdOfValidNode)
            => ConstraintsData.RemoveInvalidConstraintNodes(constraintNodesContainerId, isIdOfValidNode);

        public IConstraintClearancesMatrixConstraint AddOrUpdateConstraintClearancesMatrixConstraint(Guid fromScopeId, Guid toScopeId,
            Guid constraintId, int kind, string name, string description, string scope1, string scope2, string comment, IReadOnlyList<string> attributes,
            string overrideClearancePairs, int layerType, uint layerId, bool sameNet)
            => ConstraintsData.AddOrUpdateConstraintClearancesMatrixConstraint(fromScopeId, toScopeId, constraintId, kind, name, description,
                scope1, scope2, comment, attributes, overrideClearancePairs, layerType, layerId, sameNet);

        public IConstraintClearancesMatrixConstraint AddOrUpdateDefaultConstraintClearancesMatrixConstraint(Guid fromScopeId, Guid toScopeId,
            Guid constraintId, int kind, string name, string description, string scope1, string scope2, string comment,
            IReadOnlyList<string> attributes, string overrideClearancePairs, int layerType, uint layerId, bool sameNet)
            => ConstraintsData.AddOrUpdateDefaultConstraintClearancesMatrixConstraint(fromScopeId, toScopeId, constraintId, kind, name,
                description, scope1, scope2, comment, attributes, overrideClearancePairs, layerType, layerId, sameNet);

        public bool RemoveConstraintClearancesMatrixConstraint(Guid fromScopeId, Guid toScopeId, Guid constraintId, bool sameNet)
            => ConstraintsData.RemoveConstraintClearancesMatrixConstraint(fromScopeId, toScopeId, constraintId, sameNet);

        public IConstraintClearancesMatrixConstraint AddOrUpdateConstraintClearancesMatrixSetConstraint(Guid objectId, Guid constraintId,
            int kind, string name, string description, string scope1, string scope2, string comment, IReadOnlyList<string> attributesList,
            int layerType, uint layerId)
            => ConstraintsData.AddOrUpdateConstraintClearancesMatrixSetConstraint(objectId, constraintId, kind, name, description, scope1, scope2,
                comment, attributesList, layerType, layerId);

        public IConstraintNet AddConstraintNetIfDoesNotExist(Guid objectId, string flattenedNetName)
            => ConstraintsData.AddConstraintNetIfDoesNotExist(objectId, flattenedNetName);

        public bool RemoveConstraintNet(Guid objectId)
            => ConstraintsData.RemoveConstraintNet(objectId);

        public bool AddNetToNetClass(Guid parentId, Guid objectId)
            => ConstraintsData.AddNetToNetClass(parentId, objectId);

        public bool RemoveNetFromNetClass(Guid parentId, Guid objectId)
            => ConstraintsData.RemoveNetFromNetClass(parentId, objectId);

        public bool AddNetToxNet(Guid parentId, Guid objectId)
            => ConstraintsData.AddNetToxNet(parentId, objectId);

        public bool RemoveNetFromxNet(Guid parentId, Guid objectId)
            => ConstraintsData.RemoveNetFromxNet(parentId, objectId);

        /// <summary>
        /// This is a linear scan over all flattened net names, using default string equality, so it
        /// is case-sensitive.
        /// </summary>
        public bool ContainsNetNamed(string name)
            => ConstraintsData.ConstraintNetId2FlattenedNetName.Values.Contains(name);

        public void AddConstraintBusIfDoesNotExist(Guid objectId, string flattenedNetName)
            => ConstraintsData.AddConstraintBusIfDoesNotExist(objectId, flattenedNetName);

        public IConstraintDifferentialPair AddConstraintDifferentialPairIfDoesNotExist(Guid objectId, string name, Guid positiveConstraintNetId, Guid negativeConstraintNetId)
            => ConstraintsData.AddConstraintDifferentialPairIfDoesNotExist(objectId, name, positiveConstraintNetId, negativeConstraintNetId);

        public bool RemoveConstraintDifferentialPair(Guid objectId)
            => ConstraintsData.RemoveDifferentialPair(objectId);

        public bool AddDifferentialPairToDifferentialPairClass(Guid parentId, Guid objectId)
            => ConstraintsData.AddDifferentialPairToDifferentialPairClass(parentId, objectId);

        public bool RemoveDifferentialPairFromDifferentialPairClass(Guid parentId, Guid objectId)
            => ConstraintsData.RemoveDifferentialPairFromDifferentialPairClass(parentId, objectId);

        /// <summary>
        /// Differential pair names are compared ordinally and ignoring case. "dp1" and "DP1" count
        /// as the same name.
        /// </summary>
        public bool ContainsDifferentialPairNamed(string name)
            => ConstraintsData.ConstraintDifferentialPairs.Any(differentialPair => string.Equals(differentialPair.Name, name, StringComparison.OrdinalIgnoreCase));

        public bool SetDifferentialPairName(Guid objectId, string newName)
            => ConstraintsData.SetDifferentialPairName(objectId, newName);

        public bool SetDifferentialPairNets(Guid objectId, Guid positiveConstraintNetId, Guid negativeConstraintNetId)
            => ConstraintsData.SetDifferentialPairNets(objectId, positiveConstraintNetId, negativeConstraintNetId);

        public void AddConstraintPinPairIfDoesNotExist(Guid objectId, string name, bool isSource)
            => ConstraintsData.AddConstraintPinPairIfDoesNotExist(objectId, name, isSource);

        public IConstraintPinPair AddConstraintPinPair(string name, bool isSource, IEnumerable<string> primitivesUniqueIds)
            => ConstraintsData.AddConstraintPinPair(name, isSource, primitivesUniqueIds);

        public bool RemoveConstraintPinPair(Guid objectId)
            => ConstraintsData.RemoveConstraintPinPair(objectId);

        public bool RenameConstraintPinPair(Guid constraintPinPairId, string newName, string currentName)
            => ConstraintsData.RenameConstraintPinPair(constraintPinPairId, newName, currentName);

        /// <summary>
        /// This is a dictionary key lookup. Whether case matters depends on the comparer that
        /// PinPairName2ConstraintPinPairId was built with.
        /// </summary>
        public bool ContainsPinPairNamed(string name)
            => ConstraintsData.PinPairName2ConstraintPinPairId.ContainsKey(name);

        public bool SetPinPairIsSource(Guid objectId, bool newIsSource)
            => ConstraintsData.SetPinPairIsSource(objectId, newIsSource);

        public bool AddPinPairToxSignalClass(Guid parentId, Guid objectId)
            => ConstraintsData.AddPinPairToxSignalClass(parentId, objectId);

        public bool RemovePinPairFromxSignalClass(Guid parentId, Guid objectId)
            => ConstraintsData.RemovePinPairFromxSignalClass(parentId, objectId);

        public IConstraintxNet AddConstraintxNetIfDoesNotExist(Guid objectId, string name, Func<IEnumerable<Guid>> netsIdsProvider,
            Func<IEnumerable<Guid>> pinPairsIdsProvider)
            => ConstraintsData.AddConstraintxNetIfDoesNotExist(objectId, name, netsIdsProvider, pinPairsIdsProvider);

        public bool RemoveConstraintxNet(Guid objectId)
            => ConstraintsData.RemoveConstraintxNet(objectId);

        public bool RenameConstraintxNet(Guid constraintxNetId, string newName, string currentName)
            => ConstraintsData.RenameConstraintxNet(constraintxNetId, newName, currentName);

        /// <summary>
        /// Uses the EqualsIgnoreCase extension. The other name checks use different comparisons, so
        /// each kind of name has its own case rule.
        /// </summary>
        public bool ContainsxNetNamed(string name) =>
            ConstraintsData.ConstraintxNets.Any(constraintxNet => constraintxNet.Name.EqualsIgnoreCase(name));

        public bool AddConstraintxNetClassIfDoesNotExist(Guid objectId, string name, Func<IEnumerable<Guid>> xNetsIdsProvider)
            => ConstraintsData.AddConstraintxNetClassIfDoesNotExist(objectId, name, xNetsIdsProvider);

        public bool AddxNetToxNetClass(Guid objectId, Guid constraintObjectId)
            => ConstraintsData.AddxNetToxNetClass(objectId, constraintObjectId);

        public bool RemovexNetFromxNetClass(Guid objectId, Guid constraintObjectId)
            => ConstraintsData.RemovexNetFromxNetClass(objectId, constraintObjectId);

        public IConstraintxNetClass AddConstraintxNetClass(string name, bool isPredefined)
            => ConstraintsData.AddConstraintxNetClass(name, isPredefined);

        public bool RemoveConstraintxNetClass(Guid objectId)
            => ConstraintsData.RemoveConstraintxNetClass(objectId);

        public bool RenameConstraintxNetClass(Guid constraintxNetClassId, string newName, string currentName)
            => ConstraintsData.RenameConstraintxNetClass(constraintxNetClassId, newName, currentName);

        /// <summary>
        /// This is a linear scan over all xNet classes, comparing names without regard to case.
        /// </summary>
        public bool ContainsxNetClassNamed(string name) =>
            ConstraintsData.ConstraintxNetClasses.Any(constraintxNetClass => constraintxNetClass.Name.EqualsIgnoreCase(name));

        public bool AddConstraintSetIfDoesNotExist(Guid objectId, string constraintSetName)
            => ConstraintsData.AddConstraintSetIfDoesNotExist(objectId, constraintSetName);

        public IConstraintSet AddConstraintSet(Guid objectId, string name, RT_SchConstraintsManager.TConstraintSetType constraintSetType,
            string originBoardId)
            => ConstraintsData.AddConstraintSet(objectId, name, constraintSetType, originBoardId);

        public bool RemoveConstraintSet(Guid objectId)
            => ConstraintsData.RemoveConstraintSet(objectId);

        public bool AddObjectConstraintSet(Guid objectId, Guid constraintSetId)
            => ConstraintsData.AddObjectConstraintSet(objectId, constraintSetId);

        public bool RemoveObjectConstraintSet(Guid objectId, Guid constraintSetId)
            => ConstraintsData.RemoveObjectConstraintSet(objectId, constraintSetId);

        public bool ClearConstraintSets(Guid objectId)
            => ConstraintsData.ClearConstraintSets(objectId);

        public bool AddConstraintClearancesMatrixSetIfDoesNotExist(Guid objectId, string constraintSetName)
            => ConstraintsData.AddConstraintClearancesMatrixSetIfDoesNotExist(objectId, constraintSetName);

        public IConstraintClearancesMatrixSet AddConstraintClearancesMatrixSet(Guid objectId, string name, string originBoardId)
            => ConstraintsData.AddConstraintClearancesMatrixSet(objectId, name, originBoardId);

        public bool SetConstraintClearancesMatrixConstraintSet(Guid fromScopeId, Guid toScopeId, Guid setId)
            => ConstraintsData.SetConstraintClearancesMatrixConstraintSet(fromScopeId, toScopeId, setId);

        public bool SetConstraintClassName(Guid objectId, string newName)
            => ConstraintsData.SetConstraintClassName(objectId, newName);

        public bool AddConstraintNetClassIfDoesNotExist(Guid objectId, string name, RT_SchConstraintsManager.TConstraintDomain domain,
            Func<IEnumerable<Guid>> netsIdsProvider)
            => ConstraintsData.AddConstraintNetClassIfDoesNotExist(objectId, name, domain, netsIdsProvider);

        public IConstraintNetClass AddConstraintNetClass(string name, RT_SchConstraintsManager.TConstraintDomain domain, bool isPredefined)
            => ConstraintsData.AddConstraintNetClass(name, domain, isPredefined);

        public bool RemoveConstraintNetClass(Guid objectId)
            => ConstraintsData.RemoveConstraintNetClass(objectId);

        public bool SetConstraintNetClassDomain(Guid objectId, RT_SchConstraintsManager.TConstraintDomain newDomain)
            => ConstraintsData.SetConstraintNetClassDomain(objectId, newDomain);

        /// <summary>
        /// This is a dictionary key lookup. Case sensitivity follows the comparer of
        /// NetClassName2ConstraintNetClassId.
        /// </summary>
        public bool ContainsNetClassNamed(string name)
            => ConstraintsData.NetClassName2ConstraintNetClassId.ContainsKey(name);

        public bool RenameConstraintNetClass(Guid constraintNetClassId, string newName, string currentName)
            => ConstraintsData.RenameConstraintNetClass(constraintNetClassId, newName, currentName);

        public IConstraintDifferentialPairClass AddConstraintDifferentialPairClass(string name, bool isPredefined)
            => ConstraintsData.AddConstraintDifferentialPairClass(name, isPredefined);

        public bool AddConstraintDifferentialPairClassIIfDoesNotExist(Guid objectId, string name, Func<IEnumerable<Guid>> differentialPairs)
            => ConstraintsData.AddConstraintDifferentialPairClassIIfDoesNotExist(objectId, name, differentialPairs);

        public bool RemoveConstraintDifferentialPairClass(Guid objectId)
            => ConstraintsData.RemoveConstraintDifferentialPairClass(objectId);

        public bool RenameConstraintDifferentialPairClass(Guid constraintDifferentialPairClassId, string newName, string currentName)
            => ConstraintsData.RenameConstraintDifferentialPairClass(constraintDifferentialPairClassId, newName, currentName);

        /// <summary>
        /// This is a linear scan over all differential pair classes, comparing names without regard
        /// to case.
        /// </summary>
        public bool ContainsDifferentialPairClassNamed(string name) =>
            ConstraintsData.ConstraintDifferentialPairClasses.Any(constraintDifferentialPairClass => constraintDifferentialPairClass.Name.EqualsIgnoreCase(name));

        public bool AddConstraintxSignalClassIfDoesNotExist(Guid objectId, string name, Func<IEnumerable<Guid>> pinPairsIdsProvider)
            => ConstraintsData.AddConstraintxSignalClassIfDoesNotExist(objectId, name, pinPairsIdsProvider);

        public IConstraintxSignalClass AddConstraintxSignalClass(string name)
            => ConstraintsData.AddConstraintxSignalClass(name);

        public bool RemoveConstraintxSignalClass(Guid objectId)
            => ConstraintsData.RemoveConstraintxSignalClass(objectId);

        /// <summary>
        /// Uses invariant culture, ignoring case, which differs from the ordinal comparison used
        /// for differential pairs.
        /// </summary>
        public bool ContainsxSignalClassNamed(string name)
            => ConstraintsData.ConstraintxSignalClasses.Any(item => string.Equals(item.Name, name, StringComparison.InvariantCultureIgnoreCase));

        public bool RenameConstraintxSignalClass(Guid constraintxSignalClassId, string newName, string currentName)
            => ConstraintsData.RenameConstraintxSignalClass(constraintxSignalClassId, newName, currentName);

        public IConstraintClearancesMatrixFromScope AddConstraintClearancesMatrixFromScope(Guid constraintObjectId, bool sameNet)
            => ConstraintsData.AddConstraintClearancesMatrixFromScope(constraintObjectId, sameNet);

        public bool RemoveConstraintClearancesMatrixFromScope(Guid fromScopeId, bool sameNet)
            => ConstraintsData.RemoveConstraintClearancesMatrixFromScope(fromScopeId, sameNet);

        public IConstraintClearancesMatrixToScope AddConstraintClearancesMatrixToScope(Guid fromScopeId, Guid constraintObjectId, bool sameNet)
            => ConstraintsData.AddConstraintClearancesMatrixToScope(fromScopeId, constraintObjectId, sameNet);

        public bool RemoveConstraintClearancesMatrixToScope(Guid fromScopeId, Guid toScopeId, bool sameNet)
            => ConstraintsData.RemoveConstraintClearancesMatrixToScope(fromScopeId, toScopeId, sameNet);

        public bool AddObservedDirectiveUniqueId(Guid constraintDirectiveObserverId, string observedDirectiveUniqueId)
            => ConstraintsData.AddObservedDirectiveUniqueId(constraintDirectiveObserverId, observedDirectiveUniqueId);

        public bool RemoveObservedDirectiveUniqueId(Guid constraintDirectiveObserverId, string observedDirectiveUniqueId)
            => ConstraintsData.RemoveObservedDirectiveUniqueId(constraintDirectiveObserverId, observedDirectiveUniqueId);

        public void SetUnitSystem(string unitSystem)
            => ConstraintsData.SetUnitSystem(unitSystem);

        public string GetUnitSystem()
            => ConstraintsData.GetUnitSystem();

        public IConstraint AddOrUpdateCreepageConstraint(Guid constraintId, int kind, string name, string description, string scope1,
            string scope2, IReadOnlyList<string> attributes)
            => ConstraintsData.AddOrUpdateCreepageConstraint(constraintId, kind, name, description, scope1, scope2, attributes);

        public bool RemoveCreepageConstraint(Guid constraintId)
            => ConstraintsData.RemoveCreepageConstraint(constraintId);

        public IConstraint AddOrUpdateZAxisClearanceConstraint(Guid constraintId, int kind, string name, string description, string scope1,
            string scope2, string comment, IReadOnlyList<string> attributes)
            => ConstraintsData.AddOrUpdateZAxisClearanceConstraint(constraintId, kind, name, description, scope1, scope2, comment, attributes);

        public bool RemoveZAxisClearanceConstraint(Guid constraintId)
            => ConstraintsData.RemoveZAxisClearanceConstraint(constraintId);

        public IConstraint AddOrUpdateOtherConstraint(Guid constraintId, int kind, string name, string description, string scope1,
            string scope2, string comment, IReadOnlyList<string> attributes)
            => ConstraintsData.AddOrUpdateOtherConstraint(constraintId, kind, name, description, scope1, scope2, comment, attributes);

        public bool RemoveOtherConstraint(Guid constraintId)
            => ConstraintsData.RemoveOtherConstraint(constraintId);

        public IConstraintNetGroupMember AddNetGroupMember(string groupName, string memberId)
            => ConstraintsData.AddNetGroupMember(groupName, memberId);

        public IConstraintNetGroup AddOrUpdateNetGroup(string name)
            => ConstraintsData.AddOrUpdateNetGroup(name);

        public bool RemoveNetGroup(string name)
            => ConstraintsData.RemoveNetGroup(name);

        public void PreserveClearanceRuleInGroup(string groupName, string fromScope, string toScope)
            => ConstraintsData.PreserveClearanceRuleInGroup(groupName, fromScope, toScope);

        public IConstraintNetGroupLayerRule AddNetGroupLayerRule(string groupName, uint layerType, uint layerId, string toScope, string attributeString)
            => ConstraintsData.AddNetGroupLayerRule(groupName, layerType, layerId, toScope, attributeString);

        public void SetCreepageRuleInGroup(string name, string toScope, string distance)
            => ConstraintsData.SetCreepageRuleInGroup(name, toScope, distance);

        public void SetZAxisClearanceRuleInGroup(string name, string toScope, string distance)
            => ConstraintsData.SetZAxisClearanceRuleInGroup(name, toScope, distance);

        public bool ClearGroup(string groupName)
            => ConstraintsData.ClearGroup(groupName);

        public IConstraintClearanceFilter AddOrUpdateClearanceFilter(string name, string expression)
            => ConstraintsData.AddOrUpdateClearanceFilter(name, expression);

        public bool RemoveClearanceFilter(string name)
            => ConstraintsData.RemoveClearanceFilter(name);

        public IConstraintxNetDiffPairData AddOrUpdatexNetDiffPairData(string packedScope, string positiveNetSuffix, string negativeNetSuffix,
            string diffPairPrefix, List<string> xNets)
            => ConstraintsData.AddOrUpdatexNetDiffPairData(packedScope, positiveNetSuffix, negativeNetSuffix, diffPairPrefix, xNets);

        public bool RemovexNetDiffPairData(string packedScope)
            => ConstraintsData.RemovexNetDiffPairData(packedScope);

        public bool AddOrUpdateImportedDirectiveUniqueId(string uniqueId)
            => ConstraintsData.AddOrUpdateImportedDirectiveUniqueId(uniqueId);

        /// <summary>
        /// Only announces WillBeSaved, and never opens the document itself. Before the first open,
        /// or with no client registered, nothing is broadcast.
        /// </summary>
        public void BeforeConstraintsDataSave()
        {
            if (constraintsDocument is null) { return; }

            IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>()?
                       .BroadcastNotification(new DocumentNotification(RT_ClientServerInterface.Consts.cDocumentBeforeSave, constraintsDocument,
                                                                        constraintsDocument.GetFileName()));
        }


        /// <summary>
        /// Saves constraints file.
        /// </summary>
        public void SaveConstraintsData()
        {
            // With no watcher the project path is unknown, so nothing is saved and no error
            // message is shown.
            if (ProjectWatcher is null) { return; }

            // The project is flagged as changed before the save is attempted. It stays flagged
            // even if the save fails.
            ProjectWatcher.ProjectDataChanged("ConstraintsDataChanged");
            // The constraints file name is always derived from the project file path, so there is
            // one constraints file per project.
            string constraintsXmlFilePath = ConstraintsStorageFactory.CreateConstraintFileName(ProjectWatcher.GetProjectData().ProjectFilePath);

            var client = IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>();

            // Opening before saving means the first save of a session also attaches the document
            // to the workspace, if the project has none yet.
            EnsureConstraintsXmlServerDocumentOpened(constraintsXmlFilePath, client);

            // Comparing with true turns a missing document into a failed save. With no client and
            // no earlier open, this reports the error below instead of throwing.
            bool isSaved = constraintsDocument?.DoFileSave("CONSTRAINTSXML") == true;

            // Saved is broadcast only after a successful save. It is the notification that
            // refreshes the document icon.
            if (isSaved)
            {
                // To refresh icon for opened document after save
                client?.BroadcastNotification(new DocumentNotification(RT_ClientServerInterface.Consts.cDocumentSaved, constraintsDocument, constraintsDocument?.GetFileName()));
            }
            else
            {
                // Failures are reported through the workspace messages manager. If there is no
                // workspace, the failure is not reported anywhere.
                GlobalVars.DXPWorkSpace?.DM_MessagesManager().AddMessage(
                    "[Error]", "Could not save Schematic Constraints file " +  constraintsXmlFilePath + ".", "Constraint Manager", "Constraints.xml",
                    null, null, RT_ClientServerInterface.Consts.cImageIndex_ErrorLevels[RT_ClientServerInterface.TErrorLevel.eError], false, null, null);
            }
        }

        /// <summary>
        /// This is where in-memory constraint edits are pushed into the server document. The editor
        /// methods above do not do this themselves.
        /// </summary>
        public void ConstraintsDataChanged()
        {
            // Like the save path, this does nothing until a project watcher has been set.
            if (ProjectWatcher is null) { return; }

            // The project path is read once. It is then used both for the constraints file name
            // and for the broadcast, so the two always refer to the same project.
            var projectFilePath = ProjectWatcher.GetProjectData().ProjectFilePath;

            ProjectWatcher.ProjectDataChanged("ConstraintsDataChanged");

            string constraintsXmlFilePath = ConstraintsStorageFactory.CreateConstraintFileName(projectFilePath);

            RT_ClientServerInterface.IClient client = IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>();

            EnsureConstraintsXmlServerDocumentOpened(constraintsXmlFilePath, client);

            // The full current ConstraintsData is exported into the server document. If the
            // document could not be opened, this step is skipped and the data stays only in
            // memory.
            constraintsDocument?.Update(ConstraintsData);

            // The change is broadcast even when no document is open. In that case the notification
            // carries a null document.
            client?.BroadcastNotification(new ConstraintsAdapterDataChanged(projectFilePath, constraintsDocument));
        }

        /// <summary>
        /// Reads the constraints file straight from disk through the schematic reader. It bypasses
        /// the server document and does not need a project watcher. Unlike the reload path, it
        /// sends no notification.
        /// </summary>
        public void ImportConstraintsDataFromXml(string projectFilePath)
        {
            // The path passed in is the project file. The constraints file name is derived from
            // it.
            string constraintsXmlFilePath = ConstraintsStorageFactory.CreateConstraintFileName(projectFilePath);
            var storageFactory = new ConstraintsStorageFactory();
            ConstraintsData constraintsData = storageFactory
                                              .CreateStorageInstance(ConstraintsStorageFactory.ReaderType.Xml, constraintsXmlFilePath)
                                              .ImportConstraintData();

            // The result is imported into the existing ConstraintsData instance. Anyone holding a
            // reference to ConstraintsData keeps seeing current data.
            ConstraintsData.Import(constraintsData);
        }

        /// <summary>
        /// The path argument is used only to reload the open server document. The fallback read
        /// uses the file name derived from the project path instead.
        /// </summary>
        public void ReloadConstraintDataFromXml(string constraintFilePath)
        {
            if (ProjectWatcher is null) { return; }

            var projectFilePath = ProjectWatcher.GetProjectData().ProjectFilePath;

            ConstraintsData constraintsData;

            // A reload is attempted only when a document is already open. If there is no document,
            // or Reload fails, the file is read from disk.
            if (constraintsDocument?.Reload(constraintFilePath) == true)
            {
                // After a successful reload, the document's own parsed data is the source. This
                // keeps the in-memory data and the document in step.
                constraintsData = constraintsDocument.ConstraintsData.Export();
            }
            else
            {
                string constraintsXmlFilePath = ConstraintsStorageFactory.CreateConstraintFileName(projectFilePath);
                var storageFactory = new ConstraintsStorageFactory();
                constraintsData = storageFactory
                    .CreateStorageInstance(ConstraintsStorageFactory.ReaderType.Xml, constraintsXmlFilePath)
                    .ImportConstraintData();
            }

            // Both branches end by importing into the same ConstraintsData instance. Callers never
            // need to swap references.
            ConstraintsData.Import(constraintsData);

            // Listeners are told about the reload even when the data came from disk and no
            // document is open.
            IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>()?
                .BroadcastNotification(new ConstraintsAdapterDataChanged(projectFilePath, constraintsDocument));
        }

        /// <summary>
        /// Attempts to open constraints document if it not has been previously opened.
        /// </summary>
        private void EnsureConstraintsXmlServerDocumentOpened(string filePath, RT_ClientServerInterface.IClient client)
        {
            // Without a registered client the document cannot be opened. The cached field keeps
            // whatever it held before, which may be null.
            if (client is null) { return; }

            // The ??= opens the document only once per container. If the client returns something
            // that is not an IConstraintsXmlServerDocument, the 'as' cast leaves the field null,
            // so the next call tries to open it again.
            constraintsDocument ??= client.OpenDocument("CONSTRAINTSXML", filePath) as IConstraintsXmlServerDocument;

            // This check runs on every call, not only when the document is first opened. The
            // document is added to the workspace only while the project has no server document of
            // kind "SchConstraintsData", so repeated calls do not add it twice. With no
            // OriginalProject set, the document is never added.
            bool needsAddingToWorkspace = OriginalProject is not null && !OriginalProject.GetServerDocumentsOfKind("SchConstraintsData").Any();

            if (needsAddingToWorkspace) { constraintsDocument?.AddToWorkspace(OriginalProject); }
        }

        /// <summary>
        /// Only the in-memory version is changed. It reaches the file after the next
        /// ConstraintsDataChanged and save.
        /// </summary>
        public void SetMinorVersion(int minorVersion)
        {
            ConstraintsData.FileVersion.MinorVersion = minorVersion;
        }

        /// <summary>
        /// Like the minor version, this changes only ConstraintsData. It is written out with the
        /// next export.
        /// </summary>
        public void SetFileVersionInfo(string versionInfo)
        {
            ConstraintsData.FileVersion.FileVersionInfo = versionInfo;
        }

        #region Dispose pattern

        private bool isDisposed;

        /// <summary>
        /// The finalizer runs only when Dispose was never called. It clears the project reference
        /// and leaves managed members alone.
        /// </summary>
        ~ProjectContainerBase()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose nothing is left for the finalizer, so finalization is
            // suppressed.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Overridable method that performs object disposlal operations.
        /// Inheritors should override this method if they need to implement any custom disposal actions.
        /// </summary>
        /// <param name="isDisposing">
        /// <c>True</c> - dispose has been called explicitly from code, release managed resources as well as unmanaged resources.
        /// <c>False</c> - destructor is calling by garbage collector, release unmanaged resources only.
        /// </param>
        protected virtual void Dispose(bool isDisposing)
        {
            // Makes Dispose safe to call more than once, and safe to call again from the finalizer
            // after an explicit Dispose.
            if (isDisposed)
            {
                return;
            }

            // The project reference is dropped on both paths. It is only a reference, and nothing
            // is released through it.
            OriginalProject = null;

            // The library cache and the watcher are managed objects. They are touched only on
            // explicit Dispose, because during finalization they may already have been finalized.
            if (isDisposing)
            {
                // Dispose is called before the reference is cleared, so a second Dispose finds
                // null and skips the cache.
                LibraryCache?.Dispose();
                LibraryCache = null;

                // The watcher is cleared here, so later constraint save, change or reload calls
                // return early instead of using a disposed watcher.
                ProjectWatcher?.Dispose();
                ProjectWatcher = null;
            }

            // The flag is set last, after all releases have been attempted. If a release throws,
            // the object is not marked as disposed.
            isDisposed = true;
        }

        #endregion Dispose pattern

        /// <summary>
        /// May be called again to replace the project. Later opens of the constraints document
        /// attach it to whichever project is set at that time.
        /// </summary>
        public void SetOriginalProject(RT_Workspace.IProject originalProject)
        {
            OriginalProject = originalProject;
        }

        public void SetIsImportUnderway(bool isImportUnderway)
        {
            IsImportUnderway = isImportUnderway;
        }

        /// <summary>
        /// This is virtual so derived projects can react when the watcher is supplied. Until it is
        /// called, every constraint persistence method does nothing.
        /// </summary>
        public virtual void SetProjectWatcher(ProjectChangesWatcher projectWatcher)
        {
            ProjectWatcher = projectWatcher;
        }
    }
}
