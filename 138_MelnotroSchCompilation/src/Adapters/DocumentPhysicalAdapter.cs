/*
 * Represents one physical instance of a schematic, identified by the schematic plus a
 * HierarchyPath, and pairs it with the DocumentLogicalAdapter it was instantiated from. The
 * Collect* overrides fetch nets, buses, net items, sheet symbols and other per-instance
 * collections from the project adapter, keyed by GetSchematicHId. Parameter collection also
 * rewrites the sheet number and sheet total. Navigation to parents and children moves the
 * hierarchy path up or down and asks the project for the adapter at the new path. Several derived
 * strings are computed on first use and cached in nullable fields, which the copy constructor
 * carries over.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Melnotro.Common.Common.Collections;
using Melnotro.Sch.Base.UDM.Adapters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Utils;
using Melnotro.Sch.UDM;
using NLog;
using RT_Interfaces;
using RT_UDMImplementation.Basic.Adapters;
using RT_Workspace;
using RT_Annotation;
using static Melnotro.Sch.Core.Model.MultipleNames;

namespace Melnotro.Sch.Compilation.Adapters
{
    public class DocumentPhysicalAdapter : DocumentAdapter
    {
        public HierarchyPath HierarchyPath { get; }
        public DocumentLogicalAdapter DocumentLogicalAdapter { get; }
        
        public DocumentPhysicalAdapter(Layer3Id id, IProjectAdapter project, SchematicData schematic, HierarchyPath hierarchyPath, DocumentLogicalAdapter documentLogicalAdapter)
            : base(id, project, schematic)
        {
            HierarchyPath = hierarchyPath;
            DocumentLogicalAdapter = documentLogicalAdapter;
        }

        /// <summary>
        /// Copies both references and every cached string, so the new adapter reuses the source's
        /// computed values instead of recomputing them; the annotation options object becomes
        /// shared between the two.
        /// </summary>
        protected DocumentPhysicalAdapter(Layer3Id id, DocumentPhysicalAdapter documentPhysical)
            : base(id, documentPhysical)
        {
            HierarchyPath = documentPhysical.HierarchyPath;
            DocumentLogicalAdapter = documentPhysical.DocumentLogicalAdapter;
            physicalInstancePath = documentPhysical.physicalInstancePath;
            physicalRoomName = documentPhysical.physicalRoomName;
            defaultPhysicalRoomName = documentPhysical.defaultPhysicalRoomName;
            physicalSheetsIndicesPath = documentPhysical.physicalSheetsIndicesPath;
            annotationOptions = documentPhysical.annotationOptions;
            physicalDocumentNumber = documentPhysical.physicalDocumentNumber;
        }

        #region Implementation of DocumentAdapter
        protected override IReadOnlyList<NetAdapter> CollectNetAdapters()
        {
            // The dictionary's values come in no defined order, so the list is sorted with
            // NetAdapterComparison to give callers a deterministic order.
            var nets = (from net in Project.GetNetsDictionary(GetSchematicHId()).Values select net).ToList();
            nets.Sort(Comparisons.NetAdapterComparison);
            return nets;
        }

        protected override IReadOnlyList<BusAdapter> CollectBusAdapters()
        {
            return Project.GetBusesList(GetSchematicHId());
        }

        protected override IReadOnlyList<HarnessNetAdapter> CollectHarnessNetAdapters()
        {
            return Project.GetHarnessNetsList(GetSchematicHId());
        }

        protected override IDMObjectsList CollectNetItemAdapters()
        {
            var result = new IDMObjectsList();
            HierarchyObjId schematicHId = GetSchematicHId();
            // Current and removed net items for this instance are merged into one fresh list; only
            // the cross-sheet and port entries are then re-sorted with the net item comparator.
            result.CopyFromAnotherList(Project.GetNetItemsList(schematicHId));
            result.CopyFromAnotherList(Project.GetRemovedNetItemsList(schematicHId));
            result.Sort(IDMObjectType.eCrossSheet, Comparators.NetItemAdaptersComparator.Instance);
            result.Sort(IDMObjectType.ePort, Comparators.NetItemAdaptersComparator.Instance);
            return result;
        }

        protected override IReadOnlyList<ParameterAdapter> CollectParameterAdapters()
        {
            var result = base.CollectParameterAdapters();
            // Mixed sheet's indices and counts.
            var parameterSheetNumber = result.FirstOrDefault(p => "SheetNumber".Equals(p.DM_Name(), StringComparison.OrdinalIgnoreCase));
            // An overridden sheet number is left alone; otherwise the instance's position in the
            // hierarchy is appended, e.g. value "3" with indices path "2" becomes "3.2". The path
            // is computed once and cached, and an empty path leaves the value unchanged.
            if (parameterSheetNumber != null && !parameterSheetNumber.Parameter.HasOverrideValue())
            {
                physicalSheetsIndicesPath ??= DocumentPropertiesUtils.CalculatePhysicalSheetsIndicesPath(Schematic, HierarchyPath, Project.ProjectStructure, Project.Schematics, Project.ProjectOptions);
                if (physicalSheetsIndicesPath.Length > 0)
                    parameterSheetNumber.Parameter.SetValue(parameterSheetNumber.DM_Value() + "." + physicalSheetsIndicesPath);
            }
            var parameterSheetCount = result.FirstOrDefault(p => "SheetTotal".Equals(p.DM_Name(), StringComparison.OrdinalIgnoreCase));
            // Without a SheetTotal parameter the list is returned as is; otherwise SheetTotal is
            // set to the count of physical documents in the whole project.
            if (parameterSheetCount == null)
                return result;
            parameterSheetCount.Parameter.SetValue(Project.GetPhysicalDocumentsCount().ToString());
            return result;
        }

        protected override IReadOnlyList<SheetSymbolAdapter> CollectSheetSymbolAdapters()
        {
            return Project.GetSheetSymbolsList(GetSchematicHId());
        }

        protected override IReadOnlyList<HarnessConnectorAdapter> CollectHarnessConnectorAdapters()
        {
            return Project.GetHarnessConnectorsList(GetSchematicHId());
        }

        protected override IReadOnlyList<BlanketAdapter> CollectBlanketAdapters()
        {
            return Project.GetBlanketsList(GetSchematicHId());
        }
        
        protected override IReadOnlyList<DifferentialPairAdapter> CollectDifferentialPairAdapters()
        {
            // Physical documents report no differential pairs.
            return Array.Empty<DifferentialPairAdapter>();
        }

        protected override IReadOnlyList<SchematicEntryInfo> ParentSchematicsFactory()
        {
            // A schematic may be placed by several sheet symbols and channels; only the parent
            // entry whose sheet symbol and channel value match the bottom of this instance's path
            // is kept, so each physical instance gets the parent that actually placed it.
            var parentSheetSymbolId = HierarchyPath.GetBottomId();
            var channelValue = HierarchyPath.GetBottomChannelValue();
            return Project.ProjectStructure.GetSchematicParentSchematicsInfos(Schematic.Id, false)
                .Where(schEntryInfo => schEntryInfo.ParentSheetSymbolId == parentSheetSymbolId && schEntryInfo.ChannelValue == channelValue)
                .ToList();
        }
        #endregion // Implementation of DocumentAdapter

        internal override IReadOnlyList<ComponentAdapter> CollectComponentAdapters()
        {
            // The collector receives the project's physical-adapter lookup as a delegate so it can
            // resolve other instances while walking the project's components for this schematic
            // and path.
            var collector = new Collectors.ComponentAdaptersCollector(Project, Project.CompiledData, this, Project.GetDocumentPhysicalAdapter);
            collector.CollectComponentAdapters(Project.GetComponentAdapters(), Schematic.Id, HierarchyPath);
            return collector.GetComponentAdapters();
        }

        internal override void SortPartAdapters()
        {
            SortPartAdapters(Comparisons.PartAdapterWithAlternatePartsInInvertedOrderComparison);
        }

        public HierarchyObjId GetSchematicHId()
        {
            // This pair of schematic id and path is the key every Collect* override uses to ask
            // the project for per-instance data.
            return new HierarchyObjId(Schematic.Id, HierarchyPath);
        }

        public IEnumerable<DocumentPhysicalAdapter> GetParentDocuments()
        {
            // Lazy sequence: each parent is resolved only when enumerated, and the project lookup
            // may yield null.
            foreach (var parentSchematicEntryInfo in ParentSchematics.Value)
            {
                yield return GetParentDocument(parentSchematicEntryInfo);
            }
        }

        public string GetDefaultPhysicalRoomName()
        {
            // Computed once from the hierarchy's room details; an empty room name falls back to
            // the physical instance name, and the result is cached for later calls and copies.
            if (defaultPhysicalRoomName == null)
            {
                defaultPhysicalRoomName = Project.CompiledData.Hierarchies.GetRoomDetails(Schematic.Id, HierarchyPath).RoomName;
                if (defaultPhysicalRoomName.Length == 0)
                    defaultPhysicalRoomName = DM_PhysicalInstanceName();
            }
            return defaultPhysicalRoomName;
        }

        public void SetPhysicalRoomName(string value)
        {
            // A non-null value here is returned by DM_PhysicalRoomName as is, bypassing
            // DefinePhysicalRoomName; passing null makes the next call recompute it.
            physicalRoomName = value;
        }

        public static int Compare(DocumentPhysicalAdapter? docPhysical1, DocumentPhysicalAdapter? docPhysical2)
        {
            #region Assert
            // These asserts run only in debug builds.
            global::System.Diagnostics.Debug.Assert(docPhysical1 != null);
            global::System.Diagnostics.Debug.Assert(docPhysical2 != null);
            #endregion // Assert
            // Ties in the base document comparison are broken by the default room names, compared
            // alphanumerically.
            var result = Compare(docPhysical1, docPhysical2 as DocumentAdapter);
            if (result != 0)
                return result;
            return AlphaNumericComparatorFast.CompareStr(docPhysical1.GetDefaultPhysicalRoomName(), docPhysical2.GetDefaultPhysicalRoomName());
        }

        #region Privates

        private string DefinePhysicalRoomName()
        {
            var projectOptions = Project.ProjectOptions;
            var noChannelIndex = projectOptions.GetNoChannelIndex();
            // A non-channel instance keeps its plain instance name when its logical document has
            // at most one physical instance or no sibling instance shares its name.
            if (DM_ChannelIndex() == noChannelIndex && (DocumentLogicalAdapter.DM_PhysicalDocumentCount() <= 1 || IsUniqueInstance()))
                return DM_PhysicalInstanceName();
            // In ProjectChannelSheet style the name is built bottom-up: each level prepends its
            // name and index, joined by ChannelRoomLevelSeparator, while walking to parents as
            // long as that level's logical document has more than one physical instance. With two
            // levels the result is parentName+parentIndex, separator, name+index. It is empty when
            // the first level has a single instance, which DM_PhysicalRoomName then replaces with
            // the instance name.
            if (projectOptions.ChannelRoomNamingStyle == TChannelRoomNamingStyle.ProjectChannelSheet)
            {
                var result = string.Empty;
                var indentLevel = DM_IndentLevel();
                // Index forms alternate per level: an odd indent level starts with a decimal
                // number at the bottom, an even one with the alphanumeric form, and the form flips
                // at each step up.
                var isOdd = indentLevel % 2 != 0;
                var docPhysical = this;
                while (docPhysical != null && docPhysical.DocumentLogicalAdapter.DM_PhysicalDocumentCount() > 1)
                {
                    string name;
                    var value = docPhysical.DM_ChannelIndex();
                    string index;
                    if (value > noChannelIndex)
                    {
                        name = docPhysical.DM_ChannelPrefix();
                        // NewIndexingOfSheetSymbols shifts only the alphanumeric form by one; the
                        // decimal form uses the channel index unchanged.
                        index = isOdd ? value.ToString() : SchematicUtils.GetIndexInAlphanumericForm(projectOptions.NewIndexingOfSheetSymbols ? value + 1 : value);
                    }
                    else
                    {
                        name = docPhysical.DM_PhysicalInstanceName(); // sheet name without channel index
                        // Levels without a channel use the instance name and its one-based
                        // physical document index instead.
                        index = isOdd ? docPhysical.PhysicalDocumentIndex().ToString() : SchematicUtils.GetIndexInAlphanumericForm(docPhysical.PhysicalDocumentIndex());
                    }
                    if (result.Length > 0)
                        result = projectOptions.ChannelRoomLevelSeparator + result;
                    result = name + index + result;
                    // The parent is the instance of the first parent schematic; the loop ends when
                    // there is none or it is not a physical adapter.
                    docPhysical = docPhysical.DM_PhysicalDocumentParent() as DocumentPhysicalAdapter;
                    isOdd = !isOdd;
                }
                return result;
            }
            // Any other naming style uses the default room name.
            return GetDefaultPhysicalRoomName();
        }

        private bool IsUniqueInstance()
        {
            var instanceName = DM_PhysicalInstanceName();
            // Walks the logical document's physical instances through its count and indexed
            // accessor, skipping this one by Id; any other instance with the same name, ignoring
            // case, makes this one not unique.
            foreach (var docPhsycial in this.DocumentLogicalAdapter.DM_PhysicalDocumentCount().GetObjectAdapters<DocumentPhysicalAdapter>(this.DocumentLogicalAdapter.DM_PhysicalDocument))
            {
                if (!docPhsycial.Id.Equals(Id) && String.Equals(docPhsycial.DM_PhysicalInstanceName(), instanceName, StringComparison.OrdinalIgnoreCase))
                    return false;
            }

            return true;
        }

        [DebuggerStepThrough]
        private DocumentPhysicalAdapter? GetChildDocument(SchematicEntryInfo childSchematicEntryInfo)
        {
            // The child's path is built from the sheet symbol in this schematic: its designator
            // and the child schematic entry give the channel names, the entry's channel index
            // selects one, and the path moves down through that symbol. If the symbol is not
            // found, an error is logged and null returned.
            var sheetSymbol = Schematic.GetObject<SheetSymbol>(childSchematicEntryInfo.ParentSheetSymbolId);
            if (sheetSymbol != null)
            {
                var channelsNames = ChannelsNames.Create(sheetSymbol.GetDesignator(), sheetSymbol.Id, Project.ProjectStructure.GetSchematicEntry(childSchematicEntryInfo.ChildSchematicId));
                var channelName = channelsNames.GetName(childSchematicEntryInfo.ChannelIndex);
                var childHierarchyPath = HierarchyPath.MoveDown(sheetSymbol.Id, sheetSymbol.GetSchematicId(), channelName);
                return Project.GetDocumentPhysicalAdapter(childSchematicEntryInfo.ChildSchematicId, childHierarchyPath);
            }
            Logger.Error("SheetSymbol with ID = {0} doesn't exist in DocumentPhysicalAdapter's SchematicData.", childSchematicEntryInfo.ParentSheetSymbolId);
            return null;
        }

        [DebuggerStepThrough]
        private DocumentPhysicalAdapter? GetParentDocument(SchematicEntryInfo parentSchematicEntryInfo)
        {
            // Every parent of this instance sits one level up the same path, whichever parent
            // entry is given.
            return Project.GetDocumentPhysicalAdapter(parentSchematicEntryInfo.ParentSchematicId, HierarchyPath.MoveUp());
        }

        #endregion // #region Privates

        /// <summary>
        /// Lazily filled caches; null means not yet computed.
        /// </summary>
        private string? physicalInstancePath;
        private string? defaultPhysicalRoomName;
        private string? physicalSheetsIndicesPath;

        #region Implementation of IDocument
        public override IDocument DM_LogicalDocument()
        {
            return DocumentLogicalAdapter;
        }

        public override bool DM_IsPhysicalDocument()
        {
            return true;
        }

        public override string DM_PhysicalInstancePath()
        {
            // Built once with backslash separators and cached.
            return physicalInstancePath ??= this.PhysicalInstancePath("\\");
        }

        public override string DM_PhysicalInstanceName()
        {
            var result = string.Empty;
            // In hierarchical scopes the first parent sheet symbol's logical designator names the
            // instance; outside them, or when that is null or empty, the schematic name is used.
            if (Project.IsOneOfHierarchicalScopes())
                result = this.ParentSheetSymbols.FirstOrDefault()?.DM_LogicalDesignator();
            return !string.IsNullOrEmpty(result) ? result : this.Schematic.GetName();
        }

        private string? physicalRoomName;
        public override string DM_PhysicalRoomName()
        {
            // Computed on first call unless SetPhysicalRoomName already supplied a value; an empty
            // result falls back to the instance name.
            if (physicalRoomName == null)
            {
                physicalRoomName = DefinePhysicalRoomName();
                if (physicalRoomName.Length == 0)
                    physicalRoomName = DM_PhysicalInstanceName();
            }
            return physicalRoomName;
        }

        public override IDocument? DM_PhysicalDocumentParent()
        {
            // Only the first parent entry is used; an instance without parents returns null.
            return ParentSchematics.Value.Count > 0 ? Project.GetDocumentPhysicalAdapter(ParentSchematics.Value[0].ParentSchematicId, HierarchyPath.MoveUp()) : null;
        }

        public override int DM_ChannelIndex()
        {
            // Not cached: recomputed from the project structure on each call, including at every
            // level of DefinePhysicalRoomName's walk.
            return DocumentPropertiesUtils.GetChannelIndex(Schematic, HierarchyPath, Project.ProjectStructure, Project.Schematics, Project.ProjectOptions);
        }

        public override string? DM_ChannelPrefix()
        {
            var channelValue = HierarchyPath.GetBottomChannelValue();
            // The prefix is the bottom designator up to the last case-insensitive occurrence of
            // the channel value's text, e.g. designator "CH3" with channel value 3 gives "CH".
            // Without a channel, or if the value does not appear, the result is null.
            if (channelValue != NoChannel)
            {
                var designator = HierarchyPath.GetBottomDesignator();
                var lastChannelValueInDesignator = designator.LastIndexOf(channelValue.ToString(), StringComparison.OrdinalIgnoreCase);
                if (lastChannelValueInDesignator != -1)
                    return designator.Substring(0, lastChannelValueInDesignator);
            }
            return null;
        }

        public override IDocument? DM_ChildDocuments(int argIndex)
        {
            return GetChildDocument(ChildSchematics.Value[argIndex]);
        }

        public override IDocument? DM_ChildDocumentsIgnoreScope(int argIndex)
        {
            // Outside hierarchical scopes the child is looked up as a top-level instance with an
            // empty path instead of moving down through a sheet symbol.
            return Project.IsOneOfHierarchicalScopes()
                ? GetChildDocument(ChildSchematicsIgnoreScope.Value[argIndex])
                : Project.GetDocumentPhysicalAdapter(ChildSchematicsIgnoreScope.Value[argIndex].ChildSchematicId, HierarchyPath.Empty);
        }

        public override IDocument? DM_ParentDocuments(int argIndex)
        {
            return GetParentDocument(ParentSchematics.Value[argIndex]);
        }



        public override int DM_IndentLevel()
        {
            // One-based: a path of length 2 gives level 3.
            return this.HierarchyPath.Length + 1;
        }

        public override bool DM_Compile()
        {
            return true;
        }

        public override int DM_SheetSizeX()
        {
            return DocumentLogicalAdapter.DM_SheetSizeX();
        }

        public override int DM_SheetSizey()
        {
            return DocumentLogicalAdapter.DM_SheetSizey();
        }

        private DocumentAnnotationOptionsAdapter? annotationOptions;
        public override IDocumentAnnotationOptions DM_AnnotationOptions()
        {
            // Created on first request and then reused, including by copies.
            return annotationOptions ??= new DocumentAnnotationOptionsAdapter();
        }

        public override int PhysicalDocumentIndex()
        {
            // Converts the bottom global index to one-based, so index 0 gives 1.
            return HierarchyPath.GetBottomGlobalIndex() + 1;
        }

        private string? physicalDocumentNumber;
        public override string PhysicalDocumentNumber()
        {
            // Computed once and cached.
            return physicalDocumentNumber ??= DocumentPropertiesUtils.GetPhysicalDocumentNumber(Schematic, HierarchyPath, Project.ProjectStructure, Project.Schematics, Project.ProjectOptions);
        }

        public override string PhysicalInstanceUniqueIdPath()
        {
            return HierarchyPath.GetUniqueIdsPathString(null);
        }

        #endregion

        /// <summary>
        /// Used by GetChildDocument to report a missing sheet symbol.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    }
}
