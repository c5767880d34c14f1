/*
 * Exposes a project to the compiler: its compiled data, project data, structure, hierarchies,
 * options, annotations, schematics and violations. It also offers lookups of document, part, net,
 * bus, harness, sheet symbol, blanket and component adapters. Many lookups come in pairs, one over
 * the whole project and one scoped to a single schematic by HierarchyObjId. Physical documents can
 * be looked up three ways: by hierarchy id, by Layer2Id plus hierarchy path, or by path plus
 * physical room name.
 */
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Compilation.Adapters.ElectronicsSystemDesign;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Data.Project.Project;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Interfaces.Validation;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Rt_UnifiedDataModel;
using RT_Workspace;
using System;
using System.Collections.Generic;

namespace Melnotro.Sch.Compilation.Interfaces
{
    public interface IProjectAdapter
    {
        CompiledData CompiledData { get; }
        ProjectData ProjectData { get; }
        ProjectStructure ProjectStructure { get; }
        ProjectHierarchies ProjectHierarchies { get; }
        ProjectOptions ProjectOptions { get; }
        Annotations Annotations { get; }
        ISchematicsCollection Schematics { get; }
        IViolationsManager ViolationsManager { get; }
        IOriginalProjectProvider OrigProjectProvider { get; }
        
        IUnifiedDataModel GetDataModel();
        /// <summary>
        /// Documents can be found either by their path or by their unique document id.
        /// </summary>
        IDocument GetDocumentByPath(string documentPath);
        IDocument GetDocumentByDocumentId(string documentUniqueId);

        IReadOnlyList<DocumentLogicalAdapter> GetDocumentLogicalAdapters();
        IReadOnlyList<DocumentPhysicalAdapter> GetDocumentPhysicalAdapters();
        DocumentLogicalAdapter GetDocumentLogicalAdapter(Layer2Id docLogicalAdapterId);
        DocumentPhysicalAdapter GetDocumentPhysicalAdapter(HierarchyObjId docPhysicalAdapterHId);
        DocumentPhysicalAdapter GetDocumentPhysicalAdapter(Layer2Id docPhysicalAdapterId, HierarchyPath docPhysicalAdapterHierarchyPath);
        DocumentPhysicalAdapter GetDocumentPhysicalAdapter(string docPhysicalAdapterPath, string docPhysicalAdapterPhysicalRoomName);
        int GetPhysicalDocumentsCount();
        IReadOnlyList<PartAdapter> GetPartAdapters();
        NetAdapter GetNetAdapter(Layer3Id netAdapterId);
        IEnumerable<NetAdapter> GetNetAdapters();
        IReadOnlyList<BusAdapter> GetBusAdapters();
        IReadOnlyList<HarnessNetAdapter> GetHarnessNetAdapters();
        IReadOnlyDictionary<Layer3Id, NetAdapter> GetNetsDictionary();
        IReadOnlyDictionary<Layer3Id, NetAdapter> GetNetsDictionary(HierarchyObjId schematicHId);
        /// <summary>
        /// Gives a schematic's net items as an IDMObjectsList; GetRemovedNetItemsList returns that
        /// schematic's removed net items in the same form.
        /// </summary>
        IDMObjectsList GetNetItemsList(HierarchyObjId schematicHId);
        IEnumerable<NetItemAdapter> GetNetItemAdapters();
        IDMObjectsList GetRemovedNetItemsList(HierarchyObjId schematicHId);
        IReadOnlyList<BusAdapter> GetBusesList(HierarchyObjId schematicHId);
        IReadOnlyList<HarnessNetAdapter> GetHarnessNetsList(HierarchyObjId schematicHId);
        IReadOnlyList<SheetSymbolAdapter> GetSheetSymbolsList(HierarchyObjId schematicHId);
        IEnumerable<SheetSymbolAdapter> GetSheetSymbolAdapters();
        IReadOnlyList<HarnessConnectorAdapter> GetHarnessConnectorsList(HierarchyObjId schematicHId);
        IEnumerable<HarnessConnectorAdapter> GetHarnessConnectorAdapters();
        IReadOnlyList<BlanketAdapter> GetBlanketsList(HierarchyObjId schematicHId);
        IReadOnlyList<BlanketAdapter> GetBlanketAdapters();
        IReadOnlyList<ComponentAdapter> GetComponentAdapters();
        /// <summary>
        /// Try pattern: the bool result tells whether xNetDefinitionAdapter was obtained for the
        /// given net within the given flattened document.
        /// </summary>
        bool TryGetOrCreateXNetDefinitionAdapterByNetAdapterId(Layer3Id netAdapterId, DocumentFlattenedAdapter docFlattenedAdapter, out XNetDefinitionAdapter xNetDefinitionAdapter);
        IEnumerable<ElectronicsSystemDesignInterfaceAdapter> GetInterfaceAdapters();
        bool IsOneOfHierarchicalScopes();
        /// <summary>
        /// Try pattern: maps a local net's Layer3Id to a global NetAdapter, returning false when no
        /// global net is found.
        /// </summary>
        bool TryGetGlobalNet(Layer3Id localNetAdapterId, out NetAdapter globalNetAdapter);
        /// <summary>
        /// Returns a function from string to uint rather than a table, so callers look up colours
        /// one key at a time.
        /// </summary>
        Func<string, uint> GetNetColorsProvider();
        /// <summary>
        /// Returns the ObjectInfo occurrences of one connection link, identified by its Layer2Id.
        /// </summary>
        IEnumerable<ObjectInfo> GetConnectionLinkOccurrences(Layer2Id connectionLinkId);
        bool IsNewConstraintsManagerModeEnabled();
    }
}
