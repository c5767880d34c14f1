/*
 * Stands in for a project when a single free document is compiled, so adapter code written against
 * IProjectAdapter can run unchanged. Structure, options and annotations come from the CompiledData
 * given to the constructor. Document lookups answer only for the context document set through
 * SetContext and return null for anything else, while every physical-document lookup returns null.
 * All other queries return null, false, zero or a shared static empty collection, so callers see a
 * project with no nets, parts, buses or other objects. SetContext must run before any document
 * lookup, since those dereference the context with the null-forgiving operator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.Adapters.ElectronicsSystemDesign;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Interfaces.Validation;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Rt_UnifiedDataModel;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters
{
    public class FreeProjectAdapter : IProjectAdapter
    {
        public CompiledData CompiledData { get; }

        public ProjectData ProjectData { get; }

        /// <summary>
        /// Structure, hierarchies, options, annotations and the original project provider are read
        /// through CompiledData on each access; Schematics comes from ProjectData.
        /// </summary>
        public ProjectStructure ProjectStructure => CompiledData.ProjectStructure;

        public ProjectHierarchies ProjectHierarchies => CompiledData.Hierarchies;

        public Data.Project.Project.ProjectOptions ProjectOptions => CompiledData.ProjectOptions;

        public Annotations Annotations => CompiledData.Annotations;

        public ISchematicsCollection Schematics => ProjectData.Schematics;

        public IViolationsManager ViolationsManager => this.violationsManager;

        public IOriginalProjectProvider OrigProjectProvider => CompiledData.OrigProjectProvider;

        #region Constructors
        /// <summary>
        /// An adapter to reuse the existing code for adapters for a free document (not belonging to a project)
        /// </summary>
        public FreeProjectAdapter(CompiledData compiledData)
        {
            // A null CompiledData throws ArgumentNullException; ProjectData is then taken from it
            // once.
            CompiledData = compiledData ?? throw new ArgumentNullException(nameof(compiledData));
            ProjectData = CompiledData.Project;
        }
        #endregion // Constructors

        /// <summary>
        /// One instance per adapter, exposed through ViolationsManager.
        /// </summary>
        private readonly EmptyViolationsManager violationsManager = new();


        /// <summary>
        /// The only document this adapter can return; null until SetContext is called, and replaced
        /// by each later call.
        /// </summary>
        private DocumentLogicalAdapter? contextDocument;
        public void SetContext(DocumentLogicalAdapter document) { contextDocument = document; }
        #region Implementation of IProjectAdapter

        public IUnifiedDataModel? GetDataModel()
        {
            // Null when no original project is available.
            return OrigProjectProvider.OriginalProject?.DM_DataModel();
        }

        public IDocument? GetDocumentByPath(string documentPath)
        {
            // Matches the context document's full path ignoring case; any other path yields null.
            if (!string.Equals(contextDocument!.DM_FullPath(), documentPath, StringComparison.OrdinalIgnoreCase))
                return null;
            return contextDocument;
        }

        public IDocument? GetDocumentByDocumentId(string documentUniqueId)
        {
            // Same rule as the path lookup, applied to the document id.
            if (!string.Equals(contextDocument!.DM_DocumentID(), documentUniqueId, StringComparison.OrdinalIgnoreCase))
                return null;
            return contextDocument;
        }

        public IReadOnlyList<DocumentLogicalAdapter> GetDocumentLogicalAdapters()
        {
            // A new one-element list on each call.
            return new List<DocumentLogicalAdapter> {contextDocument!};
        }

        public IReadOnlyList<DocumentPhysicalAdapter> GetDocumentPhysicalAdapters()
        {
            return EmptyPhysicalDocumentsList;
        }

        public DocumentLogicalAdapter? GetDocumentLogicalAdapter(Layer2Id docLogicalAdapterId)
        {
            // Matches by the context document's schematic id.
            if (contextDocument!.Schematic.Id != docLogicalAdapterId)
                return null;
            return contextDocument;
        }

        public DocumentPhysicalAdapter? GetDocumentPhysicalAdapter(HierarchyObjId docPhysicalAdapterHId)
        {
            // A free document has no physical instances, so every physical lookup returns null and
            // GetPhysicalDocumentsCount returns 0.
            return null;
        }

        public DocumentPhysicalAdapter? GetDocumentPhysicalAdapter(Layer2Id docPhysicalAdapterId, HierarchyPath docPhysicalAdapterHierarchyPath)
        {
            return null;
        }

        public DocumentPhysicalAdapter? GetDocumentPhysicalAdapter(string docPhysicalAdapterPath, string docPhysicalAdapterPhysicalRoomName)
        {
            return null;
        }

        public int GetPhysicalDocumentsCount()
        {
            return 0;
        }

        public IReadOnlyList<PartAdapter> GetPartAdapters()
        {
            return EmptyPartsList;
        }

        public NetAdapter? GetNetAdapter(Layer3Id netAdapterId)
        {
            return null;
        }

        public IEnumerable<NetAdapter> GetNetAdapters()
        {
            return EmptyNetsList;
        }

        public IReadOnlyList<BusAdapter> GetBusAdapters()
        {
            return EmptyBusesList;
        }

        public IReadOnlyList<HarnessNetAdapter> GetHarnessNetAdapters()
        {
            return EmptyHarnessesList;
        }

        public IReadOnlyDictionary<Layer3Id, NetAdapter> GetNetsDictionary()
        {
            return EmptyNetsDictionary;
        }

        public IReadOnlyDictionary<Layer3Id, NetAdapter> GetNetsDictionary(HierarchyObjId schematicHId)
        {
            // The hierarchy id is ignored; every schematic sees the same empty dictionary.
            return EmptyNetsDictionary;
        }

        public IDMObjectsList GetNetItemsList(HierarchyObjId schematicHId)
        {
            return EmptyObjectsList;
        }

        public IEnumerable<NetItemAdapter> GetNetItemAdapters()
        {
            return Array.Empty<NetItemAdapter>();
        }

        public IDMObjectsList GetRemovedNetItemsList(HierarchyObjId schematicHId)
        {
            return EmptyObjectsList;
        }

        public IReadOnlyList<BusAdapter> GetBusesList(HierarchyObjId schematicHId)
        {
            return EmptyBusesList;
        }

        public IReadOnlyList<HarnessNetAdapter> GetHarnessNetsList(HierarchyObjId schematicHId)
        {
            return EmptyHarnessesList;
        }

        public IReadOnlyList<SheetSymbolAdapter> GetSheetSymbolsList(HierarchyObjId schematicHId)
        {
            return EmptySheetSymbolsList;
        }

        public IEnumerable<SheetSymbolAdapter> GetSheetSymbolAdapters()
        {
            return Array.Empty<SheetSymbolAdapter>();
        }

        public IReadOnlyList<HarnessConnectorAdapter> GetHarnessConnectorsList(HierarchyObjId schematicHId)
        {
            return EmptyHarnessConnectorsList;
        }

        public IEnumerable<HarnessConnectorAdapter> GetHarnessConnectorAdapters()
        {
            return Array.Empty<HarnessConnectorAdapter>();
        }

        public IReadOnlyList<BlanketAdapter> GetBlanketsList(HierarchyObjId schematicHId)
        {
            return EmptyBlanketsList;
        }

        public IReadOnlyList<BlanketAdapter> GetBlanketAdapters()
        {
            return EmptyBlanketsList;
        }

        public IReadOnlyList<ComponentAdapter> GetComponentAdapters()
        {
            return EmptyComponentsList;
        }

        public bool TryGetOrCreateXNetDefinitionAdapterByNetAdapterId(Layer3Id netAdapterId, DocumentFlattenedAdapter docFlattenedAdapter, out XNetDefinitionAdapter? xNetDefinitionAdapter)
        {
            // No XNet definitions: the out value is null and the result false.
            xNetDefinitionAdapter = default;
            return false;
        }

        public IEnumerable<ElectronicsSystemDesignInterfaceAdapter> GetInterfaceAdapters()
        {
            return Enumerable.Empty<ElectronicsSystemDesignInterfaceAdapter>();
        }

        public bool IsOneOfHierarchicalScopes()
        {
            // No hierarchical scope is reported, so callers such as DocumentPhysicalAdapter take
            // their non-hierarchical branches.
            return false;
        }

        public bool TryGetGlobalNet(Layer3Id localNetAdapterId, out NetAdapter? globalNetAdapter)
        {
            globalNetAdapter = null;
            // No local net maps to a global net: the out value is null and the result false.
            return false;
        }

        public Func<string, uint> GetNetColorsProvider()
        {
            // Every net name gets the same fixed color value.
            return s => 536870912u;
        }

        public IEnumerable<ObjectInfo> GetConnectionLinkOccurrences(Layer2Id connectionLinkId)
        {
            return Array.Empty<ObjectInfo>();
        }

        public bool IsNewConstraintsManagerModeEnabled()
        {
            return false;
        }

        #endregion Implementation of IProjectAdapter

        #region Privates
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Shared empty results reused across all instances and calls, so these queries allocate
        /// nothing.
        /// </summary>
        private static readonly IReadOnlyList<DocumentPhysicalAdapter> EmptyPhysicalDocumentsList = Array.Empty<DocumentPhysicalAdapter>();
        private static readonly IReadOnlyList<PartAdapter> EmptyPartsList = Array.Empty<PartAdapter>();
        private static readonly IReadOnlyList<NetAdapter> EmptyNetsList = Array.Empty<NetAdapter>();
        private static readonly IReadOnlyList<BusAdapter> EmptyBusesList = Array.Empty<BusAdapter>();
        private static readonly IReadOnlyList<HarnessNetAdapter> EmptyHarnessesList = Array.Empty<HarnessNetAdapter>();
        private static readonly IReadOnlyDictionary<Layer3Id, NetAdapter> EmptyNetsDictionary = new Dictionary<Layer3Id, NetAdapter>();
        private static readonly IReadOnlyList<SheetSymbolAdapter> EmptySheetSymbolsList = Array.Empty<SheetSymbolAdapter>();
        private static readonly IReadOnlyList<HarnessConnectorAdapter> EmptyHarnessConnectorsList = Array.Empty<HarnessConnectorAdapter>();
        private static readonly IReadOnlyList<BlanketAdapter> EmptyBlanketsList = Array.Empty<BlanketAdapter>();
        private static readonly IReadOnlyList<ComponentAdapter> EmptyComponentsList = Array.Empty<ComponentAdapter>();
        private static readonly IDMObjectsList EmptyObjectsList = new IDMObjectsList();
        #endregion // Privates
    }
}
