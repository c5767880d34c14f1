/*
 * Writes a layer stackup document into a PCB board. It validates the stackup, maps each stackup
 * layer to a board layer identifier, rebuilds the board's master stack and substacks, and then
 * moves primitives, drill pairs and impedance profiles onto the new layers. Export drives the
 * whole sequence. InitMapping builds the shared LsmToPcbStackupMapping and the primitive caches,
 * which most later steps read; Export sets the mapping back to null in its finally block, so
 * helpers that read it work only during an Export run or after a separate InitMapping call. All
 * board edits run between the board's BeginModify and EndModify, and the views are refreshed
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Melnotro.ExtensibleLibraries;
using Melnotro.ImpedanceCalculator;
using Melnotro.Infrastructure;
using Melnotro.Infrastructure.Composition.IoC;
using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Validation;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Module.Properties;
using Melnotro.LayerStackManager.Services;
using Melnotro.LayerStackManager.Module.Sdk;
using Melnotro.LayerStackManager.UI.Components.ImpedanceCalculatorExtension;
using Melnotro.MaterialLibrary.Abstractions;
using Melnotro.Tools.Infrastructure.Extensions;
using Melnotro.Tools.Infrastructure.Services.VisualServices;
using Basic;
using PCB;
using PCBInterfaces;
using RT_PCB;
using Melnotro.LayerStackManager.Module.DxpIntegration;

namespace Melnotro.LayerStackManager.Module.PcbIntegration
{
    internal partial class PcbStackupExporter
    {
        /// <summary>
        /// Only stores the collaborators. Nothing is read from the board or the document until
        /// InitMapping or Export runs, so building an exporter has no side effects.
        /// </summary>
        public PcbStackupExporter(IPCB_ServerInterface pcbServer, IPCB_Board4 pcbBoard, IStackupDocumentInternal document, IStackupDocumentDataSerializer documentSerializer)
        {
            PcbServer = pcbServer;
            PcbBoard = pcbBoard;
            Document = document;
            DocumentSerializer = documentSerializer;
        }

        private IPCB_ServerInterface PcbServer { get; }
        private IPCB_Board4 PcbBoard { get; }
        private IStackupDocumentInternal Document { get; }
        private IStackupDocumentDataSerializer DocumentSerializer { get; }
        /// <summary>
        /// Read through Document on every access, so each step sees the stackup the document holds
        /// at that moment.
        /// </summary>
        private IStackup Stackup => Document.Stackup;
        /// <summary>
        /// Set at the start of Export to the electric layers of the default stack, in stack order.
        /// ExportDrillSpans and CreateOrUpdateImpedanceProfiles read it, so it is null if those run
        /// before Export.
        /// </summary>
        private IList<ILayer> ElectricLayers { get; set; }

        /// <summary>
        /// Reset at the start of every mapping pass. It produces board layer ids for stackup layer
        /// types and the group codes used to compare board layers with stackup layers.
        /// </summary>
        private LayerMapperV7IdGenerator idGenerator = new LayerMapperV7IdGenerator();
        /// <summary>
        /// Object addresses of primitives that do not count toward a layer "having primitives".
        /// FillGroupPrimitivesByLayers consults this set, so it must be filled before grouping
        /// runs.
        /// </summary>
        private HashSet<IntPtr> ignoredPrimitives = new HashSet<IntPtr>();

        /// <summary>
        /// Board primitives grouped by layer id. The cache is built once in InitMapping, before the
        /// physical layers are cleared, so DeletePrimitivesFromPcbLayer can still find a layer's
        /// primitives while the stack is being rebuilt. A via or pad can appear under two ids.
        /// </summary>
        private Dictionary<uint, List<IPCB_Primitive>> primitivesByLayer = new Dictionary<uint, List<IPCB_Primitive>>();
        /// <summary>
        /// Layer ids holding at least one primitive that is not ignored. This is a snapshot taken
        /// by InitMapping, and later changes to the board do not update it.
        /// </summary>
        private HashSet<uint> layersWithPrimitives = new HashSet<uint>();

        /// <summary>
        /// Null outside the window between InitMapping and the end of Export. Every method that
        /// reads LayerMapping depends on that window.
        /// </summary>
        private LsmToPcbStackupMapping LsmToPcbStackupMapping { get; set; }

        /// <summary>
        /// Reports problems as annotations instead of throwing. A Core stackup needs at least one
        /// PE layer and a Multilayer stackup needs at least one electric layer, both judged on the
        /// default stack only. Other stackup types get an empty result. Each annotation targets the
        /// default stack with an empty property name and Error severity.
        /// </summary>
        public ValidationResult ValidateExportErrors()
        {
            var validationResult = new ValidationResult(Enumerable.Empty<ValidationAnnotation>());

            if (Document.Stackup.Type == StackupType.Core)
            {
                if (!Document.Stackup.DefaultStack.Layers.Any(layer => layer.IsPELayer()))
                {
                    validationResult.Annotations.Add(
                        new ValidationAnnotation(
                            Document.Stackup.DefaultStack,
                            string.Empty,
                            Resources.Validation_Stack_MustBeAtLeastOnePELayer,
                            ValidationSeverity.Error
                        )
                    );
                }
            }
            else if (Document.Stackup.Type == StackupType.Multilayer)
            {
                if (!Document.Stackup.DefaultStack.Layers.Any(layer => layer.IsElectric()))
                {
                    validationResult.Annotations.Add(
                        new ValidationAnnotation(
                            Document.Stackup.DefaultStack,
                            string.Empty,
                            Resources.Validation_Stack_MustBeAtLeastOneElectricLayer,
                            ValidationSeverity.Error
                        )
                    );
                }
            }

            // An empty annotation list means this check found nothing that blocks export.
            return validationResult;
        }

        /// <summary>
        /// The order matters. The mapping object must exist before FillLayerMapping writes into it.
        /// The ignored set is filled before grouping because grouping consults it. Grouping runs
        /// before FillLayerMapping because GetPcbMapInfo calls PcbLayerHasPrimitives, which reads
        /// layersWithPrimitives.
        /// </summary>
        public void InitMapping()
        {
            LsmToPcbStackupMapping = new LsmToPcbStackupMapping();
            FillIgnoredPrimitives();
            FillGroupPrimitivesByLayers();
            FillLayerMapping(Stackup.Type);
        }

        public void Export()
        {
            AnalyticsMonitor.TrackFeature("Actions.SaveStack");
            // ValidateStackup throws on the first layer type that exceeds its per-stack limit.
            // This happens before BeginModify, so a failing stackup leaves the board untouched.
            ValidateStackup(Stackup);

            // Captured before the mapping is built. The list keeps the default stack order, which
            // the symmetric back-drill export and the transmission line filter rely on.
            ElectricLayers = Stackup.DefaultStack.Layers.Where(l => l.IsElectric()).ToList();

            InitMapping();

            // The finally block pairs this call with EndModify even when a step throws, and it
            // clears the mapping so no stale layer ids survive into a later call.
            PcbBoard.BeginModify();

            try
            {
                // The container holds the serialized document. Substacks must exist before
                // ExportLayers enables layers on them, and layers must exist and be mapped before
                // spans and impedance profiles look up their new board ids.
                ExportAllToXmlContainer();
                ExportLayerStacks();
                ExportLayers();

                // For a library document the via spans, drill spans and impedance profiles are
                // skipped. Only the container, the substacks and the layers are written.
                if (!PcbBoard.GetState_IsLibrary())
                {
                    ExportViaSpans();
                    ExportDrillSpans();
                    ExportImpedanceProfiles();
                }
            }
            finally
            {
                PcbBoard.EndModify();
                LsmToPcbStackupMapping = null;
            }

            // The layer and view refresh runs after EndModify, so the views see the finished stack
            // and not an intermediate state.
            PcbBoard.UpdateDataAfterLayersChanged(true);
            PcbBoard.ViewManager_UpdateLayerTabs();
            PcbBoard.ViewManager_UpdateViews();
            PcbBoard.ViewManager_FullUpdate();

            // Runs after the mapping has been cleared; it reads only the board's master stack.
            CorrectPcbStateId();
        }

        /// <summary>
        /// Walks the physical layers of the master stack to find the first and the last, then calls
        /// MeasureLayerDistance between them. The returned distance is not used. If the master
        /// stack does not implement IPCB_MasterLayerStack2, nothing happens.
        /// </summary>
        private void CorrectPcbStateId()
        {
            if (PcbBoard.GetState_MasterStack() is IPCB_MasterLayerStack2 pcbMasterStack)
            {
                IPCB_LayerObjectIterator iterator = pcbMasterStack.Iterator(TLayerClassID.eLayerClass_Physical);
                iterator.SetBeforeFirst();
                IPCB_LayerObject topObject = null;
                IPCB_LayerObject bottomObject = null;

                // Each step overwrites bottomObject, while topObject is set only on the first
                // step. With a single physical layer both refer to the same object; with none the
                // measurement is skipped.
                while (iterator.Next())
                {
                    bottomObject = iterator.LayerObject();
                    if (topObject is null)
                    {
                        topObject = bottomObject;
                    }
                }

                if (topObject is not null && bottomObject is not null)
                {
                    pcbMasterStack.MeasureLayerDistance(topObject, bottomObject);
                }
            }
        }

        /// <summary>
        /// Builds one MapInfo per master-stack layer, for LayerMapper. A layer counts as coverlay
        /// when it is a solder mask with a positive expansion or with the coverlay dielectric type.
        /// new Guid throws FormatException when a layer id string is not a Guid.
        /// </summary>
        private IEnumerable<MapInfo> GetPcbMapInfo()
        {
            // ToArray fixes the objects in place. Without it, the deferred Select would build
            // fresh MapInfo objects on every enumeration, and the GroupId and name set in the loop
            // below would be lost when LayerMapper enumerates again.
            var mapInfo = PcbBoard.GetMasterStackLayers<IPCB_LayerObject2>()
                .Select(
                    layer => 
                        new MapInfo
                        {
                            V7Layer = new PCB.V7_Layer(layer.V7_LayerID()),
                            LayerId = new Guid(layer.Id()),
                            HasPrimitives = PcbLayerHasPrimitives(layer),
                            IsCoverlay = layer is IPCB_SolderMaskLayer soldermask &&
                                         (soldermask.GetState_GetExpansion() > 0 || soldermask.GetState_DielectricType() == TDielectricType.eCoverlay)
                        }
                )
                .ToArray();

            foreach (var mapInfoItem in mapInfo)
            {
                // The group code comes from idGenerator, which FillLayerMapping has reset just
                // before calling this method.
                mapInfoItem.GroupId = idGenerator.GetLayerGroupCode(mapInfoItem.V7Layer);
                mapInfoItem.LayerTypeName = GetV7_LayerName(mapInfoItem.V7Layer);
            }

            return mapInfo;
        }

        /// <summary>
        /// Describes each default-stack layer in stack order by id, type and side. Unlike the board
        /// side, it carries no board layer id, group or primitive information; LayerMapper receives
        /// both lists.
        /// </summary>
        private IEnumerable<MapInfo> GetLsmMapInfo()
        {
            return Stackup.DefaultStack.Layers
                .Select(
                    layer => new MapInfo
                    {
                        Side = GetDefaultStackLayerSide(layer),
                        LayerId = layer.Id,
                        LayerTypeId = layer.Type.Id,
                        LayerTypeName = layer.Type.TypeName
                    }
                )
                .ToArray();
        }

        /// <summary>
        /// Rebuilds the mapping from LayerMapper's result for the given stackup type. Each result
        /// names a stackup layer, the board id it will get and, when the mapper matched an existing
        /// board layer, the board id it had. GetByKey resolves the stackup layer from the default
        /// stack.
        /// </summary>
        private void FillLayerMapping(StackupType stackupType)
        {
            idGenerator.Reset();
            LsmToPcbStackupMapping.LayerMapping.Clear();

            var layerMapper = new LayerMapper();
            layerMapper.Map(GetPcbMapInfo(), GetLsmMapInfo(), stackupType);

            foreach (var layerMap in layerMapper.MapResult)
            {
                var dictionary = new LsmToPcbStackupMapping.LayerMap(Stackup.DefaultStack.Layers.GetByKey(layerMap.LsmId), layerMap.NewPcbLayerId.Data);
                // Without a matched board layer, OldPcbLayerId stays as the LayerMap constructor
                // sets it. MovePrimitivesToNewLayers and UpdateSystemLayerColors skip maps whose
                // old id is NoLayer or equal to the new id.
                if (layerMap.OldPcbLayerId != null)
                    dictionary.OldPcbLayerId = layerMap.OldPcbLayerId.Data;

                LsmToPcbStackupMapping.LayerMapping.Add(dictionary);
            }
        }

        /// <summary>
        /// Checks every unmanaged stack of the current Stackup property; managed stacks are never
        /// counted.
        /// </summary>
        private void ValidateStackup(IStackup stackup)
        {
            foreach (var stack in Stackup.Stacks.Where(x => !x.IsManaged))
            {
                ValidateStack(stack);
            }
        }

        /// <summary>
        /// Counts layers per mapping group and throws on the first group that goes over its
        /// MaxCount. Layers whose type has no group are not counted. Disabled layers count unless
        /// the group counts only enabled layers. For example, with MaxCount 2 the third layer of
        /// that group makes Count 3, which is greater than 2, and the exception names the type, the
        /// stack and the limit.
        /// </summary>
        private void ValidateStack(ILayerStack stack)
        {
            LayerGroupsCounter counter = new LayerGroupsCounter();
            foreach (ILayer layer in stack.Layers)
            {
                LayerMappingGroup group = counter.GetGroupByLayerType(layer.TypeId);

                if (group != null && (layer.IsEnabled || !group.CountOnlyEnabledLayersOnStack))
                {
                    // The count is taken before the comparison, so the exception fires on the
                    // layer that exceeds the limit, not on the one after it.
                    counter.CountLayer(layer.TypeId);

                    if (group.Count > group.MaxCount)
                    {
                        throw new Exception($"Maximum layers of type {layer.Type.ActualDisplayName} for stack {stack.Name} reached. {Environment.NewLine}You can export to PCB only {group.MaxCount} layers of this layer type per stack.");
                    }
                }
            }
        }

        /// <summary>
        /// After this method the set is empty, so every primitive counts toward its layer in
        /// FillGroupPrimitivesByLayers.
        /// </summary>
        private void FillIgnoredPrimitives()
        {
            ignoredPrimitives.Clear();
        }

        /// <summary>
        /// Adds the addresses of the board outline's pullback primitives on internal plane layers
        /// to ignoredPrimitives. Primitives added here make their layer look empty to
        /// PcbLayerHasPrimitives, as long as this runs before FillGroupPrimitivesByLayers.
        /// </summary>
        private void FillIgnorePlanePullbackPrimitives()
        {
            var boardOutline = PcbBoard.GetState_BoardOutline();

            // A board without an outline has no pullbacks, so nothing is added.
            if (boardOutline is null)
                return;

            var planesSet = GlobalVars.PCBServer.LayerSet().InternalPlaneLayers();

            var pullbackPrimitivesPointers = boardOutline.GetPullbackPrimitives(planesSet)
                .Select(p => p.I_ObjectAddress())
                .ToArray();

            // Entries are addresses, not primitive objects, because FillGroupPrimitivesByLayers
            // matches primitives by I_ObjectAddress.
            for (int i = 0; i < pullbackPrimitivesPointers.Length; i++)
            {
                var primitivePtr = pullbackPrimitivesPointers[i];

                ignoredPrimitives.Add(primitivePtr);
            }
        }

        /// <summary>
        /// Builds the mapping with one of two id strategies. Then, for every map whose stackup
        /// layer id equals an existing board layer id, it records that board layer's id as
        /// OldPcbLayerId. This step checks ids only, not groups.
        /// </summary>
        private void FillLayerMappingOld(bool arrangeLayerId)
        {
            idGenerator.Reset();
            if (arrangeLayerId)
            {
                FillLayerMappingWithArrangedLayerId();
            }
            else
            {
                FillLayerMappingWithArbitraryLayerId();
            }

            var pcbLayersDict = GetPcbLayersDictionary();
            foreach (var map in LsmToPcbStackupMapping.LayerMapping)
            {
                if (pcbLayersDict.TryGetValue(map.LsmLayer.Id.ToPCBString(), out var existsPcbLayer))
                {
                    map.OldPcbLayerId = existsPcbLayer.V7_LayerID();
                }
            }
        }

        /// <summary>
        /// Stiffener and adhesive layers get no side, and neither do layers that are not among the
        /// outer master layers. Bottom is checked first, so a layer listed on both sides reports
        /// Bottom. The side feeds id generation and group codes.
        /// </summary>
        private Side? GetDefaultStackLayerSide(ILayer layer)
        {
            var topBottomLayerInfo = Stackup.DefaultStack.LayerStackInfo;

            if (layer.IsStiffener() || layer.IsAdhesive())
                return null;

            if (topBottomLayerInfo.BotOuterMasterLayers.Contains(layer))
                return Side.Bottom;

            if (topBottomLayerInfo.TopOuterMasterLayers.Contains(layer))
                return Side.Top;

            return null;
        }

        /// <summary>
        /// Gives every default-stack layer a freshly generated board id by type and side, ignoring
        /// what the board already has. Layers for which the generator returns null are left out of
        /// the mapping, and V7MappedLayerFromLayer later reports them as unmapped.
        /// </summary>
        private void FillLayerMappingWithArrangedLayerId()
        {
            LsmToPcbStackupMapping.LayerMapping.Clear();

            foreach (var layer in Stackup.DefaultStack.Layers)
            {
                var v7_Layer = idGenerator.GenerateNewV7Id(layer.TypeId, GetDefaultStackLayerSide(layer));
                if (v7_Layer != null)
                {
                    LsmToPcbStackupMapping.LayerMapping.Add(new LsmToPcbStackupMapping.LayerMap(layer, v7_Layer.Data));
                }
            }
        }

        /// <summary>
        /// Runs two passes. The first keeps the existing board id of every stackup layer that
        /// already exists on the board in the same group. The second gives each remaining layer the
        /// first id not yet taken by the mapping. Reserving existing ids first stops a new layer
        /// from taking an id that an existing layer keeps. A NoLayer answer means no id was free,
        /// and that layer stays unmapped.
        /// </summary>
        private void FillLayerMappingWithArbitraryLayerId()
        {
            LsmToPcbStackupMapping.LayerMapping.Clear();

            var pcbLayersDict = GetPcbLayersDictionary();

            foreach (var layer in Stackup.DefaultStack.Layers)
            {
                if (GetMatchingPcbLayerFromDictionary(pcbLayersDict, layer, out var existsPcbLayer))
                {
                    var v7 = existsPcbLayer.V7_LayerID();
                    LsmToPcbStackupMapping.LayerMapping.Add(new LsmToPcbStackupMapping.LayerMap(layer, v7));
                }
            }

            foreach (var layer in Stackup.DefaultStack.Layers)
            {
                if (!GetMatchingPcbLayerFromDictionary(pcbLayersDict, layer, out var existingLayer))
                {
                    var v7_Layer_new = idGenerator.GetFirstAvailableLayerFromMapping(layer.TypeId, GetDefaultStackLayerSide(layer), LsmToPcbStackupMapping.LayerMapping.Select(c => c.NewPcbLayerId));
                    if (!v7_Layer_new.Equals(V7_Layer.NoLayer().Data))
                    {
                        LsmToPcbStackupMapping.LayerMapping.Add(new LsmToPcbStackupMapping.LayerMap(layer, v7_Layer_new));
                    }
                }
            }
        }

        /// <summary>
        /// Maps upper-cased board layer id strings to layer objects from the whole master stack.
        /// Iterator() has no class filter here, unlike the physical-only iterators elsewhere.
        /// Objects that do not implement IPCB_LayerObject2 are skipped.
        /// </summary>
        private Dictionary<string, IPCB_LayerObject2> GetPcbLayersDictionary()
        {
            var layerDictionary = new Dictionary<string, IPCB_LayerObject2>();

            var layerObjectIterator = PcbBoard.GetState_MasterStack().Iterator();
            layerObjectIterator.SetBeforeFirst();

            while (layerObjectIterator.Next())
            {
                var layerObject2 = layerObjectIterator.LayerObject() as IPCB_LayerObject2;
                if (layerObject2 is not null)
                {
                    if (!layerDictionary.ContainsKey(layerObject2.Id()))
                    {
                        layerDictionary.Add(layerObject2.Id()?.ToUpperInvariant(), layerObject2);
                    }
                }
            }

            return layerDictionary;
        }

        /// <summary>
        /// Returns true only when the board has a layer with the stackup layer's id and that board
        /// layer falls into the same group code that the generator gives the stackup layer's type
        /// and side. A layer that moved from the top outer layers to the bottom ones therefore
        /// counts as new. pcbLayer is also set when false is returned after a group mismatch.
        /// </summary>
        private bool GetMatchingPcbLayerFromDictionary(Dictionary<string, IPCB_LayerObject2> pcbLayersDict, ILayer layer, out IPCB_LayerObject2 pcbLayer)
        {
            if (pcbLayersDict.TryGetValue(layer.Id.ToPCBString(), out pcbLayer))
            {
                var v7_Layer = new PCB.V7_Layer(pcbLayer.V7_LayerID());
                return (idGenerator.GetLayerGroupCode(v7_Layer) == idGenerator.GetLayerGroupCode(layer.TypeId, GetDefaultStackLayerSide(layer)));
            }

            return false;
        }

        /// <summary>
        /// Serializes the whole document in the default XML format into memory, decodes the bytes
        /// as UTF-8 and stores the string as custom data on the master stack. It throws when the
        /// master stack lacks IPCB_MasterLayerStack2.
        /// </summary>
        private void ExportAllToXmlContainer()
        {
            if (PcbBoard.GetState_MasterStack() is not IPCB_MasterLayerStack2 pcbStack)
            {
                throw new Exception("IPCB_MasterLayerStack2 interface is not supported");
            }

            using (var stream = new MemoryStream())
            {
                DocumentSerializer.Serialize(stream, Document, StackupDocumentFormats.XmlDefault);
                pcbStack.SetState_CustomData(Encoding.UTF8.GetString(stream.ToArray()));
            }
        }

        /// <summary>
        /// Synchronizes board substacks with the unmanaged stacks in three passes: create the
        /// missing ones, remove board substacks that no longer match any unmanaged stack, then set
        /// the properties of each. After that it copies the stackup's roughness model and factors
        /// onto the master stack.
        /// </summary>
        private void ExportLayerStacks()
        {
            if (PcbBoard.GetState_MasterStack() is not IPCB_MasterLayerStack2 pcbStack)
            {
                throw new Exception("IPCB_MasterLayerStack2 interface is not supported");
            }

            foreach (var unmanagedStack in Stackup.Stacks.Where(x => !x.IsManaged))
            {
                var pcbSubStack = GetPCBSubstackById(unmanagedStack.Id.ToPCBString());

                if (pcbSubStack is null)
                {
                    pcbStack.CreateSubstackWithId(unmanagedStack.Id.ToPCBString());
                }
            }

            // Iterates from the last index down, so removing a substack does not shift the indices
            // still to be visited.
            for (int i = pcbStack.SubstackCount() - 1; i >= 0; i--)
            {
                var pcbSubStack = pcbStack.GetState_Substacks(i);

                // Matches the stack id in its PCB string form against the upper-cased board id. A
                // board substack whose Id() is null never matches and is removed.
                if (!Stackup.Stacks.Where(x => !x.IsManaged)
                    .Any(x => x.Id.ToPCBString().Equals(pcbSubStack.Id()?.ToUpperInvariant())))
                {
                    pcbStack.RemoveSubstack(pcbSubStack);
                }
            }

            foreach (var unmanagedStack in Stackup.Stacks.Where(x => !x.IsManaged))
            {
                var pcbSubStack = GetPCBSubstackById(unmanagedStack.Id.ToPCBString());

                // Each unmanaged stack should resolve after the first pass. If one does not, the
                // export stops here instead of writing layers into a substack that is missing.
                if (pcbSubStack is null)
                {
                    throw new Exception("Substack " + unmanagedStack.Name + " was not created in PCB for some reason");
                }

                pcbSubStack.SetState_Name(unmanagedStack.Name);
                pcbSubStack.SetState_IsFlex(unmanagedStack.IsFlex);
                // Only unmanaged stacks reach this point, so IsService is always set to false
                // here.
                pcbSubStack.SetState_IsService(unmanagedStack.IsManaged);
                pcbSubStack.SetState_LayerStackType(GetPCBSubstackType(pcbSubStack));
            }

            // The roughness enum is converted to the board's enum type via ConvertEnum with the
            // shown prefix. Surface roughness is passed in millimeters and the roughness factor in
            // percent.
            var roughnessModelType = Stackup.RoughnessModelType.ConvertEnum<RoughnessModelType, RT_PCB.TRoughnessModelType>(null, "RoughnessModel_");

            pcbStack.SetState_RoughnessModelType(roughnessModelType);
            pcbStack.SetState_SurfaceRoughness(Stackup.RoughnessFactorModelSR.ConvertTo(Melnotro.Data.Dimensional.LengthUnit.Millimeters).Value);
            pcbStack.SetState_RoughnessFactor(Stackup.RoughnessFactorModelRF.ConvertTo(Melnotro.Data.Dimensional.RelativeUnit.Percent).Value);
        }

        /// <summary>
        /// Looks the id up among the master stack's substacks first. If that fails and the board's
        /// main layer stack has the same id, returns the main layer stack. Returns null when
        /// neither matches. The fallback compares Id() as returned, without upper-casing.
        /// </summary>
        private IPCB_LayerStack GetPCBSubstackById(string id)
        {
            var pcbSubStack = (PcbBoard.GetState_MasterStack() as IPCB_MasterLayerStack2).GetSubstack(id);

            if (pcbSubStack is null && PcbBoard.GetState_LayerStack().Id().Equals(id))
            {
                pcbSubStack = PcbBoard.GetState_LayerStack();
            }

            return pcbSubStack;
        }

        /// <summary>
        /// Only the substack whose id equals the board's main layer stack id is typed as the board
        /// stack; every other substack becomes a region stack.
        /// </summary>
        private TLayerStackType GetPCBSubstackType(IPCB_LayerStack pcbSubstack)
        {
            if (PcbBoard.GetState_LayerStack().Id().Equals(pcbSubstack.Id()?.ToUpperInvariant()))
            {
                return TLayerStackType.eBoardLayerStack;
            }

            return TLayerStackType.eBoardRegionLayerStack;
        }
        /// <summary>
        /// The order matters. Primitives on layers that lose them are deleted while the old layers
        /// still exist, and the stack is then wiped and rewritten. Primitives move from old ids to
        /// new ones only after the new layers exist. Then pullbacks on signal layers are cleared,
        /// every substack is given an electrical layer, and paste layers are added.
        /// </summary>
        private void ExportLayers()
        {
            ClearAllLayers();
            WriteAllLayers();
            MovePrimitivesToNewLayers();
            ClearInvalidPrimitivesOnSignalLayers();
            FixSubstacksWithDisabledConductiveLayers();
            InsertPasteMaskLayersIfNeeded();
        }

        /// <summary>
        /// Deletes the primitives of layers that will not carry over before the layers are cleared.
        /// DeletePrimitivesFromPcbLayer works from the cache built by InitMapping, so it does not
        /// depend on the stack state.
        /// </summary>
        private void ClearAllLayers()
        {
            if (PcbBoard.GetState_MasterStack() is not IPCB_MasterLayerStack2 pcbStack)
            {
                throw new Exception("IPCB_MasterLayerStack2 interface is not supported");
            }

            foreach (var pcbLayer in GetPcbLayersWithPrimitivesNotMapped(Stackup.DefaultStack))
            {
                DeletePrimitivesFromPcbLayer(pcbLayer);
            }

            pcbStack.ClearAllPhysicalLayers();
        }

        /// <summary>
        /// Lazily yields physical board layers that hold primitives and whose primitives will not
        /// carry over. A layer is found in the mapping by id, then by board id. It is yielded when
        /// no map matches or the match is in another group, and no map moves primitives from this
        /// layer's id to a different id. Example: a layer on id A with a map A to B is not yielded,
        /// because MovePrimitivesToNewLayers later moves its primitives.
        /// </summary>
        public IEnumerable<IPCB_LayerObject2> GetPcbLayersWithPrimitivesNotMapped(ILayerStack layerStack)
        {
            if (PcbBoard.GetState_MasterStack() is not IPCB_MasterLayerStack2 pcbStack)
            {
                throw new Exception("IPCB_MasterLayerStack2 interface is not supported");
            }

            var pcbLayerIterator = pcbStack.Iterator(TLayerClassID.eLayerClass_Physical);
            pcbLayerIterator.SetBeforeFirst();

            while (pcbLayerIterator.Next())
            {
                var pcbLayer = pcbLayerIterator.LayerObject() as IPCB_LayerObject2;

                if (pcbLayer is not null)
                {
                    var oldLayerMap = LsmToPcbStackupMapping.LayerMapping.FirstOrDefault(map => map.LsmLayer.Id.ToPCBString() == pcbLayer.Id()?.ToUpperInvariant());
                    if (oldLayerMap is null)
                    {
                        oldLayerMap = LsmToPcbStackupMapping.LayerMapping.FirstOrDefault(map => map.NewPcbLayerId.Equals(pcbLayer.V7_LayerID()));
                    }

                    // True when there is no map, or when the map's stackup layer falls into a
                    // different group than this board layer, so the layer's primitives cannot stay
                    // where they are.
                    bool isNewPcbLayerAlreadyRemap = oldLayerMap is null ||
                        !(idGenerator.GetLayerGroupCode(oldLayerMap.LsmLayer.TypeId, GetDefaultStackLayerSide(oldLayerMap.LsmLayer)) ==
                            idGenerator.GetLayerGroupCode(new V7_Layer(pcbLayer.V7_LayerID())));
                    // True when some map moves primitives from this layer's board id to a
                    // different id.
                    bool isPcbOldLayerAlreadyMappedNewPcbLayer = LsmToPcbStackupMapping.LayerMapping.Any(map => map.OldPcbLayerId.Equals(pcbLayer.V7_LayerID()) && !map.OldPcbLayerId.Equals(map.NewPcbLayerId));

                    if ((oldLayerMap is null || isNewPcbLayerAlreadyRemap) && !isPcbOldLayerAlreadyMappedNewPcbLayer)
                    {
                        if (PcbLayerHasPrimitives(pcbLayer))
                        {
                            yield return pcbLayer;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Yields physical board layers that hold primitives and match some map, by id or by board
        /// id, without the group and move checks of the method above. It evaluates lazily and needs
        /// the mapping to be set.
        /// </summary>
        public IEnumerable<IPCB_LayerObject2> GetPcbLayersWithPrimitives(ILayerStack layerStack)
        {
            if (PcbBoard.GetState_MasterStack() is not IPCB_MasterLayerStack2 pcbStack)
            {
                throw new Exception("IPCB_MasterLayerStack2 interface is not supported");
            }

            var pcbLayerIterator = pcbStack.Iterator(TLayerClassID.eLayerClass_Physical);
            pcbLayerIterator.SetBeforeFirst();

            while (pcbLayerIterator.Next())
            {
                var pcbLayer = pcbLayerIterator.LayerObject() as IPCB_LayerObject2;
                if (pcbLayer is not null)
                {
                    var oldLayerMap = LsmToPcbStackupMapping.LayerMapping.FirstOrDefault(map => map.LsmLayer.Id.ToPCBString() == pcbLayer.Id()?.ToUpperInvariant());
                    if (oldLayerMap is null)
                    {
                        oldLayerMap = LsmToPcbStackupMapping.LayerMapping.FirstOrDefault(map => map.NewPcbLayerId.Equals(pcbLayer.V7_LayerID()));
                    }

                    if (oldLayerMap is not null)
                    {
                        if (PcbLayerHasPrimitives(pcbLayer))
                        {
                            yield return pcbLayer;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the list on the first primitive for a layer id and appends to it afterwards.
        /// </summary>
        private void AddPrimitiveToDict(IPCB_Primitive primitive, uint layerId)
        {
            if (!primitivesByLayer.ContainsKey(layerId))
            {
                primitivesByLayer[layerId] = new List<IPCB_Primitive>();
            }
            primitivesByLayer[layerId].Add(primitive);
        }

        /// <summary>
        /// Collects every board primitive plus each union manager item. Multi-layer vias are listed
        /// under their low and high layers, and multi-layer pads under the top and bottom layers.
        /// Other multi-layer primitives are not listed, and single-layer primitives are listed
        /// under their own layer.
        /// </summary>
        private void FillGroupPrimitivesByLayers()
        {
            primitivesByLayer.Clear();
            layersWithPrimitives.Clear();

            var primitives = PcbBoard.GetPrimitives().ToList();
            for (int i = 0; i < PcbBoard.UnionManager_ItemsCount(); i++)
            {
                primitives.Add(PcbBoard.UnionManager_GetItem(i));
            }

            foreach (var primitive in primitives)
            {
                var v7Layer = new PCB.V7_Layer(primitive.GetState_V7Layer());
                if (v7Layer.IsMultiLayer())
                {
                    if (primitive is IPCB_Via via)
                    {
                        AddPrimitiveToDict(via, via.GetState_LowLayer().ID);
                        AddPrimitiveToDict(via, via.GetState_HighLayer().ID);
                    }
                    else if (primitive is IPCB_Pad pad)
                    {
                        AddPrimitiveToDict(pad, V7_Layer.TopLayer().ID);
                        AddPrimitiveToDict(pad, V7_Layer.BottomLayer().ID);
                    }
                }
                else
                {
                    AddPrimitiveToDict(primitive, v7Layer.ID);
                }

                // The has-primitives flag uses the primitive's own layer id. For a multi-layer via
                // or pad that is the multi-layer id, not the low or high layer it was listed under
                // above.
                if (!ignoredPrimitives.Contains(primitive.I_ObjectAddress()))
                {
                    layersWithPrimitives.Add(v7Layer.ID);
                }
            }
        }

        /// <summary>
        /// Answers from the InitMapping snapshot, so primitives added or removed during the export
        /// are not seen.
        /// </summary>
        private bool PcbLayerHasPrimitives(IPCB_LayerObject pcbLayer)
        {
            return layersWithPrimitives.Contains(pcbLayer.V7_LayerID().ID);
        }

        /// <summary>
        /// Unregisters every cached primitive listed under this layer id. Because vias are listed
        /// under their low and high layers, a via whose end layer is dropped is unregistered too.
        /// An id with no cached list returns at once.
        /// </summary>
        private void DeletePrimitivesFromPcbLayer(IPCB_LayerObject pcbLayer)
        {
            var layerId = pcbLayer.V7_LayerID().ID;
            if (!primitivesByLayer.ContainsKey(layerId))
            {
                return;
            }

            foreach (var primitive in primitivesByLayer[layerId])
            {
                PcbBoard.CancelPrimaryWarehouseRegistration(primitive);
            }
        }

        /// <summary>
        /// Walks the default stack top to bottom and, for each mapped layer, creates the board
        /// layer with the stackup layer's Guid. Each new layer is appended at the bottom, so the
        /// board order follows the stackup order. Unmapped layers are skipped.
        /// topElectricLayerIndex is -1 when the stack has no electric layer.
        /// </summary>
        private void WriteAllLayers()
        {
            if (PcbBoard.GetState_MasterStack() is not IPCB_MasterLayerStack2 pcbStack)
            {
                throw new Exception("IPCB_MasterLayerStack2 interface is not supported");
            }

            var layer = Document.Stackup.DefaultStack.Layers.FirstOrDefault(x => x.IsElectric());
            int topElectricLayerIndex = layer is null ? -1 : Stackup.DefaultStack.Layers.IndexByKey(layer.Id);

            foreach (var layer1 in Stackup.DefaultStack.Layers)
            {
                if (V7MappedLayerFromLayer(layer1, out var pcbTV7_layer))
                {
                    // Solder mask and overlay ids are corrected against the first electric layer's
                    // position before the layer is created, since the id cannot be changed once
                    // CreateLayerWithId has used it.
                    pcbTV7_layer = CorrectV7LayerIfRequired(layer1, topElectricLayerIndex, pcbTV7_layer);

                    var pcbLayer = AddPcbLayerInMasterStack(pcbStack, layer1.Id, pcbTV7_layer);
                    ExportLayerProperties(pcbLayer, layer1);
                    EnableLayerOnSubstacks(pcbStack, layer1, pcbLayer);
                }
            }
        }

        /// <summary>
        /// Swaps a solder mask or overlay id between top and bottom when its position contradicts
        /// it. Example: the first electric layer is at index 2 and a mask mapped as TopSolder sits
        /// at index 7; since 2 &lt; 7 it becomes BottomSolder. With topLayerIndex -1, every top
        /// mask or overlay becomes bottom and no bottom one changes, because -1 &gt; index never
        /// holds.
        /// </summary>
        private TV7_Layer CorrectV7LayerIfRequired(ILayer currentLayer, int topLayerIndex, TV7_Layer tv7Layer)
        {
            if (currentLayer is null)
                return tv7Layer;

            var pcbLayer = new PCB.V7_Layer(tv7Layer);

            if (pcbLayer.IsSolderMaskLayer() || pcbLayer.IsOverlayLayer())
            {
                var currentLayerIndex = Stackup.DefaultStack.Layers.IndexByKey(currentLayer.Id);

                // A layer missing from the default stack keeps its id.
                if (currentLayerIndex == -1)
                    return tv7Layer;

                if (pcbLayer.IsTopSolder() && topLayerIndex < currentLayerIndex)
                {
                    return new PCB.V7_Layer(TLayerConstant.cBottomSolder).Data;
                }

                if (pcbLayer.IsTopOverlay() && topLayerIndex < currentLayerIndex)
                {
                    return new PCB.V7_Layer(TLayerConstant.cBottomOverlay).Data;
                }

                if (pcbLayer.IsBottomSolder() && topLayerIndex > currentLayerIndex)
                {
                    return new PCB.V7_Layer(TLayerConstant.cTopSolder).Data;
                }

                if (pcbLayer.IsBottomOverlay() && topLayerIndex > currentLayerIndex)
                {
                    return new PCB.V7_Layer(TLayerConstant.cTopOverlay).Data;
                }
            }

            return tv7Layer;
        }

        /// <summary>
        /// Enables or disables the new board layer on each unmanaged stack's substack, using the
        /// IsEnabled state of that stack's own copy of the layer. Stacks without a board substack
        /// are skipped.
        /// </summary>
        private void EnableLayerOnSubstacks(IPCB_MasterLayerStack2 pcbMasterStack, ILayer layer, IPCB_LayerObject pcbLayer)
        {
            foreach (var unmanagedStack in Stackup.Stacks.Where(x => !x.IsManaged))
            {
                var pcbSubStack = GetPCBSubstackById(unmanagedStack.Id.ToPCBString());

                if (pcbSubStack is not null)
                {
                    if (unmanagedStack.Layers.GetByKey(layer.Id).IsEnabled)
                    {
                        pcbMasterStack.EnableLayer(pcbSubStack, pcbLayer);
                    }
                    else
                    {
                        pcbMasterStack.DisableLayer(pcbSubStack, pcbLayer);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the layer with the given board id and the Guid's PCB string as its id. It must
        /// be a physical layer, otherwise the method throws. It is then appended at the bottom of
        /// the master stack. The as-cast returns null if the object lacks IPCB_LayerObject2.
        /// </summary>
        private IPCB_LayerObject2 AddPcbLayerInMasterStack(IPCB_MasterLayerStack2 pcbMasterStack, Guid guid, TV7_Layer v7_Layer)
        {
            IPCB_LayerObject pcbLayer = pcbMasterStack.CreateLayerWithId(v7_Layer, guid.ToPCBString());

            if (pcbLayer is not IPCB_PhysicalLayer2 pcbPhysicalLayer)
            {
                throw new Exception("IPCB_PhysicalLayer2 interface is not supported");
            }

            pcbMasterStack.InsertOnBottom(pcbLayer);

            return pcbLayer as IPCB_LayerObject2;
        }

        /// <summary>
        /// Reads the map for the stackup layer. A missing map, or a map whose new id is NoLayer,
        /// gives NoLayer and false, which callers treat as "skip this layer" or "reject this span".
        /// The mapping must not be null.
        /// </summary>
        private bool V7MappedLayerFromLayer(ILayer layer, out TV7_Layer v7_Layer)
        {
            v7_Layer = this.LsmToPcbStackupMapping.LayerMapping.Dictionary.GetOrDefault(layer.Id, null)?.NewPcbLayerId ?? PCB.V7_Layer.NoLayer().Data;
            return !v7_Layer.Equals(PCB.V7_Layer.NoLayer().Data);
        }

        /// <summary>
        /// Sets the name, then each property group whose board interface the layer object
        /// implements; one object may match several blocks. Properties missing from the stackup
        /// layer become 0 or null through the Get*LayerProp helpers, so a missing thickness writes
        /// a zero height instead of failing.
        /// </summary>
        private void ExportLayerProperties(IPCB_LayerObject pcbLayer, ILayer layer)
        {
            if (pcbLayer is not IPCB_PhysicalLayer2 pcbPhysicalLayer)
            {
                throw new Exception("IPCB_PhysicalLayer2 interface is not supported");
            }

            pcbPhysicalLayer.SetState_LayerName(layer.Name);

            var pcbDielectricLayer = pcbLayer as IPCB_DielectricLayer;
            if (pcbDielectricLayer is not null)
            {
                if (layer.IsIsolationCore())
                {
                    pcbDielectricLayer.SetState_DielectricType(TDielectricType.eCore);
                }
                else if (layer.IsIsolationPrepreg() || layer.IsAdhesive())
                {
                    pcbDielectricLayer.SetState_DielectricType(TDielectricType.ePrePreg);
                }
                // This check is separate from the if-else above, so a stiffener ends as core with
                // the stiffener flag, whatever type was set before.
                if (layer.IsStiffener())
                {
                    pcbDielectricLayer.SetState_DielectricType(TDielectricType.eCore);
                    pcbDielectricLayer.SetState_IsStiffener(true);
                }

                var pcbThickness = GetPCBCoordLayerProp(layer, "Thickness");
                var pcbDielectricMaterial = GetLayerMaterialProp(layer);
                var pcbDielectricConstant = GetDoubleLayerProp(layer, "DielectricConstant");
                var pcbDielectricLossTangent = GetDoubleLayerProp(layer, "LossTangent");
                pcbDielectricLayer.SetState_DielectricHeight(pcbThickness);
                pcbDielectricLayer.SetState_DielectricMaterial(pcbDielectricMaterial);
                pcbDielectricLayer.SetState_DielectricConstant(pcbDielectricConstant);
                pcbDielectricLayer.SetState_DielectricLossTangent(pcbDielectricLossTangent);
            }

            var pcbElectricalLayer = pcbLayer as IPCB_ElectricalLayer;
            if (pcbElectricalLayer is not null)
            {
                var pcbThickness = GetPCBCoordLayerProp(layer, "Thickness");
                pcbElectricalLayer.SetState_CopperThickness(pcbThickness);
            }

            var pcbElectricalLayer2 = pcbLayer as IPCB_ElectricalLayer2;
            if (pcbElectricalLayer2 is not null)
            {
                // In an unchecked context the int is truncated to a byte before the enum cast, so
                // 256 would become 0.
                byte pcbCopperOrientation = (byte)GetIntLayerProp(layer, "CopperOrientation");
                pcbElectricalLayer2.SetState_CopperOrientation((TCopperOrientation)(int)pcbCopperOrientation);
            }

            var pcbSignalLayer = pcbLayer as IPCB_SignalLayer;
            if (pcbSignalLayer is not null)
            {
                byte pcbComponentPlacement = (byte)GetIntLayerProp(layer, "ComponentPlacement");
                pcbSignalLayer.SetState_ComponentPlacement((TComponentPlacementType)(int)pcbComponentPlacement);
            }

            var pcbInternalPlane = pcbLayer as IPCB_InternalPlane;
            if (pcbInternalPlane is not null)
            {
                var pcbPullbackDistance = GetPCBCoordLayerProp(layer, "PullbackDistance");
                pcbInternalPlane.SetState_PullBackDistance(pcbPullbackDistance);
            }

            var pcbSolderMaskLayer = pcbLayer as IPCB_SolderMaskLayer;
            if (pcbSolderMaskLayer is not null)
            {
                // Bikini coverlay layers get the coverlay type and all others the solder mask
                // type. The expansion comes from CoverlayExpansion and is 0 when that property is
                // missing.
                pcbSolderMaskLayer.SetState_DielectricType(layer.IsBikiniCoverlay() ? TDielectricType.eCoverlay : TDielectricType.eSolderMask);
                var pcbExpansion = GetPCBCoordLayerProp(layer, "CoverlayExpansion");
                pcbSolderMaskLayer.SetState_SetExpansion(pcbExpansion);

            }

            // PE layers are marked additive. Non-conductive PE layers get int.MaxValue
            // (2147483647) as resistivity, and every other layer gets 0; both values are written
            // on every layer.
            bool pcbIsAdditional = false;
            double pcbAdditivePlatingResistivity = 0;
            if (layer.IsPELayer())
            {
                pcbIsAdditional = true;
                if (layer.IsPENonConductiveLayer())
                    pcbAdditivePlatingResistivity = int.MaxValue;
            }

            pcbPhysicalLayer.SetIsAdditiveLayer(pcbIsAdditional);
            pcbPhysicalLayer.SetElectricalResistivity(pcbAdditivePlatingResistivity);
        }

        /// <summary>
        /// Returns 0 when the property is missing. Otherwise Convert.ChangeType returns a stored
        /// LengthValue as is, or converts an IConvertible value, and throws InvalidCastException
        /// for anything else. Helper.ToPCBCoords then gives board coordinates.
        /// </summary>
        private int GetPCBCoordLayerProp(ILayer layer, string propName)
        {
            var layerPropertyObject = layer.Properties.GetOrDefault(propName);

            if (layerPropertyObject == null)
            {
                return 0;
            }

            return Helper.ToPCBCoords((Melnotro.Data.Dimensional.LengthValue)Convert.ChangeType(layerPropertyObject, typeof(Melnotro.Data.Dimensional.LengthValue)));
        }
        /// <summary>
        /// Returns 0 when the property is missing. Convert.ChangeType turns a boxed number or a
        /// numeric string into double, and throws on values it cannot convert.
        /// </summary>
        private double GetDoubleLayerProp(ILayer layer, string propName)
        {
            var layerPropertyObject = layer.Properties.GetOrDefault(propName);
            if (layerPropertyObject == null)
            {
                return 0;
            }

            return (double)Convert.ChangeType(layerPropertyObject, typeof(double));
        }

        /// <summary>
        /// Same conversion to Int32. A double value is rounded by Convert.ChangeType rather than
        /// truncated, and values out of range throw OverflowException.
        /// </summary>
        private Int32 GetIntLayerProp(ILayer layer, string propName)
        {
            var layerPropertyObject = layer.Properties.GetOrDefault(propName);
            if (layerPropertyObject == null)
            {
                return 0;
            }

            return (Int32)Convert.ChangeType(layerPropertyObject, typeof(Int32));
        }

        /// <summary>
        /// Returns the stored value's ToString(), or null when the layer has no Material property.
        /// </summary>
        private string GetLayerMaterialProp(ILayer layer)
        {
            var layerPropertyObject = layer.Properties.GetOrDefault("Material");

            return layerPropertyObject?.ToString();
        }

        /// <summary>
        /// Collects all moves first and applies them afterwards. With maps A to B and B to C,
        /// applying at once would let a primitive moved from A to B match B to C and end on C;
        /// collecting first keeps it on B. Maps without an old id, or with an unchanged id, are
        /// skipped. Only GetPrimitives is scanned, once per remapped layer.
        /// </summary>
        private void MovePrimitivesToNewLayers()
        {
            var moveActions = new List<Tuple<TV7_Layer, IPCB_Primitive, Action<IPCB_Primitive, TV7_Layer>>>();

            foreach (var map in LsmToPcbStackupMapping.LayerMapping)
            {
                if (!map.OldPcbLayerId.Equals(PCB.V7_Layer.NoLayer().Data) && !map.OldPcbLayerId.Equals(map.NewPcbLayerId))
                {
                    foreach (IPCB_Primitive pcbPrimitive in PcbBoard.GetPrimitives())
                    {
                        var moveAction = MoveToLayerAction(pcbPrimitive, map.OldPcbLayerId);
                        if (moveAction is not null)
                        {
                            moveActions.Add(new Tuple<TV7_Layer, IPCB_Primitive, Action<IPCB_Primitive, TV7_Layer>>(map.NewPcbLayerId, pcbPrimitive, moveAction));
                        }
                    }
                }
            }

            foreach (var item in moveActions)
            {
                var pcbPrimitive = item.Item2;
                var pcbMoveAction = item.Item3;
                pcbPrimitive.BeginModify();
                // Each move runs inside the primitive's BeginModify/EndModify.
                pcbMoveAction(pcbPrimitive, item.Item1);
                pcbPrimitive.EndModify();
            }
        }

        /// <summary>
        /// Returns a setter for whichever layer reference of the primitive equals the old id, or
        /// null when none does. For vias the low layer is checked before the high layer and only
        /// the first match is returned. Otherwise the primitive's own layer is compared.
        /// </summary>
        private System.Action<IPCB_Primitive, TV7_Layer> MoveToLayerAction(IPCB_Primitive pcbPrimitive, TV7_Layer oldLayerId)
        {
            if (pcbPrimitive.GetState_ObjectID() == TObjectId.eViaObject)
            {
                if (pcbPrimitive is IPCB_Via2 via2)
                {
                    if (via2.GetState_LowLayer().Equals(oldLayerId))
                    {
                        return (primitive, layer) => ((IPCB_Via2)primitive).SetState_LowLayer(layer);
                    }

                    if (via2.GetState_HighLayer().Equals(oldLayerId))
                    {
                        return (primitive, layer) => ((IPCB_Via2)primitive).SetState_HighLayer(layer);
                    }
                }
            }

            if (pcbPrimitive.GetState_V7Layer().Equals(oldLayerId))
            {
                return (primitive, layer) => primitive.SetState_V7Layer(layer);
            }

            return null;
        }

        /// <summary>
        /// Applies both cleanups to the set of all signal layers.
        /// </summary>
        private void ClearInvalidPrimitivesOnSignalLayers()
        {
            var layerSet = GlobalVars.PCBServer.LayerSet().SignalLayers();

            ClearSplitPlanesOnLayers(layerSet);
            ClearPullbacksOnLayers(layerSet);
        }

        /// <summary>
        /// The pullbacks are copied into an array before removal, so removing them does not disturb
        /// the enumeration. Each one is removed from the outline and from the board. A board
        /// without an outline is left as it is.
        /// </summary>
        private void ClearPullbacksOnLayers(IPCB_LayerSet layerSet)
        {
            var boardOutline = PcbBoard.GetState_BoardOutline();

            if (boardOutline is null)
                return;

            var pullbackPrimitives = boardOutline.GetPullbackPrimitives(layerSet).ToArray();

            foreach (var pullbackPrimitive in pullbackPrimitives)
            {
                boardOutline.RemovePCBObject(pullbackPrimitive);
                PcbBoard.RemovePCBObject(pullbackPrimitive);
            }
        }

        /// <summary>
        /// A substack in which no electrical layer is enabled gets the board's top layer enabled.
        /// The method throws if the master stack has no top layer.
        /// </summary>
        private void FixSubstacksWithDisabledConductiveLayers()
        {
            if (PcbBoard.GetState_MasterStack() is not IPCB_MasterLayerStack2 pcbStack)
            {
                throw new Exception("IPCB_MasterLayerStack2 interface is not supported");
            }

            var topPhysicalLayer = pcbStack.FindLayerInStackById(V7_Layer.TopLayer().ID);

            if (topPhysicalLayer is null)
            {
                throw new Exception("Board layer stack does not contain top layer");
            }

            for (int i = 0; i < pcbStack.SubstackCount(); i++)
            {
                var subStack = pcbStack.GetState_Substacks(i);

                var electricalLayersIterator = subStack.Iterator();
                electricalLayersIterator.AddFilter_ElectricalLayers();

                electricalLayersIterator.SetBeforeFirst();

                // A first Next() returning false means the filtered iterator found no electrical
                // layer at all.
                if (!electricalLayersIterator.Next())
                {
                    pcbStack.EnableLayer(subStack, topPhysicalLayer);
                }
            }
        }

        /// <summary>
        /// Adds a top paste layer at the top only when a top solder layer exists and no top paste
        /// layer does; the bottom side works the same way at the bottom. Each new paste layer is
        /// enabled on every substack.
        /// </summary>
        private void InsertPasteMaskLayersIfNeeded()
        {
            if (PcbBoard.GetState_MasterStack() is not IPCB_MasterLayerStack2 pcbStack)
            {
                throw new Exception("IPCB_MasterLayerStack2 interface is not supported");
            }

            var topPasteLayer = pcbStack.FindLayerInStackById(V7_Layer.TopPaste().ID);
            var topSolderLayer = pcbStack.FindLayerInStackById(V7_Layer.TopSolder().ID);

            if (topPasteLayer is null && topSolderLayer is not null)
            {
                topPasteLayer = pcbStack.CreateLayer(V7_Layer.TopPaste().Data);
                pcbStack.InsertOnTop(topPasteLayer);
                EnablePcbLayerOnAllSubstacks(topPasteLayer, true);
            }

            var bottomPasteLayer = pcbStack.FindLayerInStackById(V7_Layer.BottomPaste().ID);
            var bottomSolderLayer = pcbStack.FindLayerInStackById(V7_Layer.BottomSolder().ID);

            if (bottomPasteLayer is null && bottomSolderLayer is not null)
            {
                bottomPasteLayer = pcbStack.CreateLayer(V7_Layer.BottomPaste().Data);
                pcbStack.InsertOnBottom(bottomPasteLayer);
                EnablePcbLayerOnAllSubstacks(bottomPasteLayer, true);
            }
        }

        /// <summary>
        /// Applies the same enable state to the layer on every substack of the master stack, the
        /// board stack included.
        /// </summary>
        private void EnablePcbLayerOnAllSubstacks(IPCB_LayerObject pcbLayer, bool isEnabled)
        {
            if (PcbBoard.GetState_MasterStack() is not IPCB_MasterLayerStack2 pcbStack)
            {
                throw new Exception("IPCB_MasterLayerStack2 interface is not supported");
            }

            for (int i = 0; i < pcbStack.SubstackCount(); i++)
            {
                var subStack = pcbStack.GetState_Substacks(i);
                if (isEnabled)
                {
                    pcbStack.EnableLayer(subStack, pcbLayer);
                }
                else
                {
                    pcbStack.DisableLayer(subStack, pcbLayer);
                }
            }
        }

        /// <summary>
        /// Finds the board drill pair that matches the via's layers and pair type, then the changed
        /// via span whose source pair name equals it ignoring case. When both span layers are
        /// mapped, it updates the via's pair type and end layers, each only if it differs. A
        /// missing pair, span or mapping leaves the via unchanged.
        /// </summary>
        private void UpdatePcbViaDrillPair(IEnumerable<IViaSpan> changedViaSpans, IPCB_Via via)
        {
            var viaDrillPair = PcbBoard.GetState_LayerPairByPairEx(via.GetState_LowLayer(), via.GetState_HighLayer(), via.GetState_DrillLayerPairType());
            if (viaDrillPair is null)
            {
                return;
            }

            var drillPair = changedViaSpans.FirstOrDefault(x => x.SourceDrillPairName is not null && viaDrillPair.GetState_Name().ToUpper() == x.SourceDrillPairName.ToUpper());
            if (drillPair is null)
            {
                return;
            }

            var lowLayer = Stackup.DefaultStack.Layers.GetByKey(drillPair.StartLayerId.Value);
            var highLayer = Stackup.DefaultStack.Layers.GetByKey(drillPair.StopLayerId.Value);
            var spanType = drillPair.Type;

            if (!V7MappedLayerFromLayer(lowLayer, out var pcbLowLayer) ||
                !V7MappedLayerFromLayer(highLayer, out var pcbHighLayer))
            {
                return;
            }

            // The pair type comes from the span type, so a changed span type can turn a regular
            // via into a back-drill one or back.
            var drillLayerPairType = GetDrillLayerPairTypeForViaType(spanType);
            if (drillLayerPairType != via.GetState_DrillLayerPairType())
            {
                via.SetState_DrillLayerPairType(drillLayerPairType);
            }

            if (pcbLowLayer.ID != via.GetState_LowLayer().ID)
            {
                via.SetState_LowLayer(pcbLowLayer);
            }

            if (pcbHighLayer.ID != via.GetState_HighLayer().ID)
            {
                via.SetState_HighLayer(pcbHighLayer);
            }
        }

        /// <summary>
        /// Throws, naming both layers, unless both span ends are mapped. It then exports the span
        /// as a drill pair on the substack, with the pair type derived from the via type.
        /// </summary>
        private void ExportViaSpan(IPCB_LayerStack pcbSubStack, Guid startLayerId, Guid stopLayerId, ViaSpanType viaType, string viaSpanName)
        {
            var lowLayer = Stackup.DefaultStack.Layers.GetByKey(startLayerId);
            var highLayer = Stackup.DefaultStack.Layers.GetByKey(stopLayerId);

            if (!V7MappedLayerFromLayer(lowLayer, out var pcbLowLayer) ||
                !V7MappedLayerFromLayer(highLayer, out var pcbHighLayer))
            {
                throw new Exception("Wrong via span layers " + lowLayer.Name + "-" + highLayer.Name);
            }

            ExportDrillSpan(pcbSubStack, startLayerId, stopLayerId, GetDrillLayerPairTypeForViaType(viaType));
        }


        /// <summary>
        /// Builds a temporary span from the type and the two layer ids and asks the stackup info
        /// service for its PCB-style automatic name within the default stack.
        /// </summary>
        private string GenerateViaSpanName(ViaSpanType viaType, Guid firstLayerId, Guid lastLayerId)
        {
            var viaSpan = new ViaSpanData()
            {
                Type = viaType,
                StartLayerId = firstLayerId,
                StopLayerId = lastLayerId
            };

            return Document.StackupInfoService.GetViaSpanAutoName(Stackup.DefaultStack.Id, viaSpan, LayerSpanAutoNameType.PCB);
        }

        /// <summary>
        /// Only the five listed span types have a board via type; any other value throws.
        /// </summary>
        private TViaType GetPcbViaTypeForViaType(ViaSpanType viaType)
        {
            switch (viaType)
            {
                case ViaSpanType.ThruVia:
                    return TViaType.Thru;
                case ViaSpanType.BlindVia:
                    return TViaType.Blind;
                case ViaSpanType.BuriedVia:
                    return TViaType.Buried;
                case ViaSpanType.PhysicalBlindBuried:
                    return TViaType.eViaPhysicalBlind;
                case ViaSpanType.ViaInPad:
                    return TViaType.eViaInPad;
                default:
                    throw new Exception($"Unsupported via type {viaType}");
            }
        }

        /// <summary>
        /// Relies on the enum's numeric order: any value not greater than BuriedVia gives a regular
        /// pair, every later value a back-drill pair. Reordering ViaSpanType members changes the
        /// result.
        /// </summary>
        private TDrillLayerPairType GetDrillLayerPairTypeForViaType(ViaSpanType viaType)
        {
            if (viaType <= ViaSpanType.BuriedVia)
            {
                return TDrillLayerPairType.Regular;
            }
            else
            {
                return TDrillLayerPairType.Backdrill;
            }
        }

        /// <summary>
        /// Lists the regular types by name, independent of the enum's numeric order.
        /// </summary>
        private bool IsRegularViaType(ViaSpanType viaType)
        {
            switch (viaType)
            {
                case ViaSpanType.ThruVia:
                case ViaSpanType.BlindVia:
                case ViaSpanType.BuriedVia:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// For each unmanaged stack, exports back-drill spans that have both ends set and no
        /// validation errors as physical back-drill pairs. A symmetric span with more than three
        /// electric layers also exports the pair that Helper.MirrorLayers writes back through its
        /// ref arguments. The count covers the valid spans, without the mirrored pairs.
        /// </summary>
        private void ExportDrillSpans()
        {
            int backDrillsCount = 0;
            foreach (var stack in Stackup.Stacks.Where(x => !x.IsManaged))
            {
                var pcbSubStack = GetPCBSubstackById(stack.Id.ToPCBString());

                foreach (IDrillSpan drillSpan in stack.DrillSpans.Where(x => x.StartLayerId.HasValue && x.StopLayerId.HasValue && x.Type == DrillSpanType.BackDrill))
                {
                    if (IsObjectValid(drillSpan))
                    {
                        ExportDrillSpan(pcbSubStack, drillSpan.StartLayerId.Value, drillSpan.StopLayerId.Value, TDrillLayerPairType.ePhysicalBackdrillLayerPairType);
                        if (drillSpan.IsSymmetric && ElectricLayers.Count > 3)
                        {
                            var startSymmLayer = Stackup.DefaultStack.Layers.GetByKey(drillSpan.StartLayerId.Value);
                            var stopSymmLayer = Stackup.DefaultStack.Layers.GetByKey(drillSpan.StopLayerId.Value);
                            Helper.MirrorLayers(ElectricLayers, ref startSymmLayer, ref stopSymmLayer);
                            ExportDrillSpan(pcbSubStack, startSymmLayer.Id, stopSymmLayer.Id, TDrillLayerPairType.ePhysicalBackdrillLayerPairType);
                        }
                        backDrillsCount++;
                    }
                }
            }

            AnalyticsMonitor.TrackValueBoolean("BackDrill", backDrillsCount > 0);
        }

        /// <summary>
        /// True when the start layer comes before the stop layer in the default stack's order.
        /// </summary>
        private bool LayersInStackOrder(Guid startLayerId, Guid stopLayerId)
        {
            return Stackup.DefaultStack.Layers.IndexByKey(startLayerId) < Stackup.DefaultStack.Layers.IndexByKey(stopLayerId);
        }

        /// <summary>
        /// Throws, naming both layers, unless both ends are mapped. Otherwise it adds a board layer
        /// pair of the given type between the new board ids and attaches it to the substack by its
        /// upper-cased id.
        /// </summary>
        private void ExportDrillSpan(IPCB_LayerStack pcbSubStack, Guid startLayerId, Guid stopLayerId, TDrillLayerPairType drillPairType)
        {
            var lowLayer = Stackup.DefaultStack.Layers.GetByKey(startLayerId);
            var highLayer = Stackup.DefaultStack.Layers.GetByKey(stopLayerId);

            if (!V7MappedLayerFromLayer(lowLayer, out var pcbLowLayer) ||
                !V7MappedLayerFromLayer(highLayer, out var pcbHighLayer))
            {
                throw new Exception("Wrong drill pair layers " + lowLayer.Name + "-" + highLayer.Name);
            }

            var pcbLayerPair = PcbBoard.AddLayerPairEx(pcbLowLayer, pcbHighLayer, drillPairType);
            pcbLayerPair.AddToSubstack(pcbSubStack.Id()?.ToUpperInvariant());
        }

        /// <summary>
        /// Stale profiles are deleted first, then the rest are created or updated, and the rule
        /// steps run last so they see the final set of profiles.
        /// </summary>
        private void ExportImpedanceProfiles()
        {
            DeleteUnusedImpedanceProfiles();
            CreateOrUpdateImpedanceProfiles();
            UnlinkRemovedProfilesFromDRCRules();
            UpdateDRCRules();
        }

        /// <summary>
        /// Iterates from the last index down so that removals do not skip profiles. A profile whose
        /// id, converted to a Guid, is not in the stackup is removed.
        /// </summary>
        private void DeleteUnusedImpedanceProfiles()
        {
            if (PcbBoard.GetState_MasterStack() is not IPCB_MasterLayerStack2 pcbStack)
            {
                throw new Exception("IPCB_MasterLayerStack2 interface is not supported");
            }

            for (int i = pcbStack.GetImpedanceProfileCount() - 1; i >= 0; i--)
            {
                IPCB_ImpedanceProfile impedanceProfile = pcbStack.GetImpedanceProfileByIndex(i);

                var impedanceProfileId = impedanceProfile.GetState_ID().ToGuid();

                if (!Stackup.ImpedanceProfiles.ContainsKey(impedanceProfileId))
                {
                    pcbStack.RemoveImpedanceProfile(impedanceProfile);
                }
            }
        }

        /// <summary>
        /// Reuses the board profile with the same id or creates it, then copies name, display name,
        /// type flags, impedance in ohms and tolerance in percent. Differential types set the diff
        /// pair flag, and coplanar types set the coplanar flag. Each transmission line of the
        /// profile on an unmanaged stack and an electric layer becomes a trace impedance. Lines
        /// whose stack is not found are skipped.
        /// </summary>
        private void CreateOrUpdateImpedanceProfiles()
        {
            if (PcbBoard.GetState_MasterStack() is not IPCB_MasterLayerStack2 pcbStack)
            {
                throw new Exception("IPCB_MasterLayerStack2 interface is not supported");
            }

            var hasAdvancedImpedanceProfileConfig = false;
            foreach (var impedanceProfile in Stackup.ImpedanceProfiles)
            {
                var pcbImpedanceProfile = pcbStack.GetImpedanceProfileById(impedanceProfile.Id.ToPCBString()) ?? pcbStack.CreateImpedanceProfileWithId(impedanceProfile.Id.ToPCBString());
                pcbImpedanceProfile.SetState_Name(impedanceProfile.CustomName);
                pcbImpedanceProfile.SetState_DisplayName(Document.StackupInfoService.GetImpedanceProfileDisplayName(impedanceProfile.Id));
                pcbImpedanceProfile.SetState_IsDiffPair(impedanceProfile.Type == ImpedanceProfileType.Differential || impedanceProfile.Type == ImpedanceProfileType.DifferentialCoplanar);
                pcbImpedanceProfile.SetState_IsCoplanar(impedanceProfile.Type == ImpedanceProfileType.SingleCoplanar || impedanceProfile.Type == ImpedanceProfileType.DifferentialCoplanar);
                pcbImpedanceProfile.SetState_Impedance(impedanceProfile.Impedance.ConvertTo(Melnotro.Data.Dimensional.ElectricResistanceUnit.Ohms).Value);
                pcbImpedanceProfile.SetState_ImpedanceTolerance(impedanceProfile.Tolerance.ConvertTo(Melnotro.Data.Dimensional.RelativeUnit.Percent).Value);
                foreach (var transmissionLine in Stackup.TransmissionLines.Where(tl => tl.Id.ProfileId == impedanceProfile.Id))
                {
                    Stackup.Stacks.TryGetByKey(transmissionLine.Id.StackId, out var layerStackTransmissionLine);
                    if (layerStackTransmissionLine is not null)
                    {
                        if (layerStackTransmissionLine.IsManaged)
                        {
                            continue;
                        }
                        // Lines whose reference layer has no map are skipped, because the
                        // LayerMapping indexer below would otherwise be asked for a key it does
                        // not hold.
                        if (transmissionLine.TopRefLayerId.HasValue && !LsmToPcbStackupMapping.LayerMapping.ContainsKey(transmissionLine.TopRefLayerId.Value))
                        {
                            continue;
                        }
                        if (transmissionLine.BottomRefLayerId.HasValue && !LsmToPcbStackupMapping.LayerMapping.ContainsKey(transmissionLine.BottomRefLayerId.Value))
                        {
                            continue;
                        }
                        if (ElectricLayers.Any(x =>
                        {
                            Guid layerDefId = x.Id;
                            return layerDefId.Equals(transmissionLine.Id.LayerId);
                        }))
                        {
                            // The trace impedance is created on the new board id of the line's
                            // layer, in the substack of the line's stack.
                            var currentLayer = LsmToPcbStackupMapping.LayerMapping[transmissionLine.Id.LayerId].NewPcbLayerId;
                            var stack = GetPCBSubstackById(transmissionLine.Id.StackId.ToPCBString());
                            var pcbTransmissionLine = pcbImpedanceProfile.CreateTraceImpedance(stack, currentLayer);

                            if (transmissionLine.TopRefLayerId.HasValue)
                            {
                                TV7_Layer topTL = LsmToPcbStackupMapping.LayerMapping[transmissionLine.TopRefLayerId.Value].NewPcbLayerId;
                                pcbTransmissionLine.SetState_RefTopLayer(topTL);
                            }
                            else
                            {
                                pcbTransmissionLine.SetState_RefTopLayer(PCB.V7_Layer.NoLayer().Data);
                            }

                            if (transmissionLine.BottomRefLayerId.HasValue)
                            {
                                TV7_Layer bottomTL = LsmToPcbStackupMapping.LayerMapping[transmissionLine.BottomRefLayerId.Value].NewPcbLayerId;
                                pcbTransmissionLine.SetState_RefBottomLayer(bottomTL);
                            }
                            else
                            {
                                pcbTransmissionLine.SetState_RefBottomLayer(PCB.V7_Layer.NoLayer().Data);
                            }

                            pcbTransmissionLine.SetState_IsEnabled(transmissionLine.IsEnabled);
                            // Missing values become zero before unit conversion, so a line without
                            // calculated results writes zeros instead of failing.
                            pcbTransmissionLine.SetState_ImpedanceError((transmissionLine.ImpedanceError ?? Melnotro.Data.Dimensional.RelativePercentValue.Zero).ConvertTo(Melnotro.Data.Dimensional.RelativeUnit.Percent).Value);
                            pcbTransmissionLine.SetState_EtchFactor(transmissionLine.EtchFactor?.Value ?? 0d);
                            // Differential lines report the differential impedance Zdif, and all
                            // others the single-ended Z.
                            if (transmissionLine.IsDifferential)
                            {
                                pcbTransmissionLine.SetState_CalculatedImpedance((transmissionLine.ElectricParameters?.Zdif ?? Melnotro.Data.Dimensional.ElectricResistanceValue.Zero).ConvertTo(Melnotro.Data.Dimensional.ElectricResistanceUnit.Ohms).Value);
                            }
                            else
                            {
                                pcbTransmissionLine.SetState_CalculatedImpedance((transmissionLine.ElectricParameters?.Z ?? Melnotro.Data.Dimensional.ElectricResistanceValue.Zero).ConvertTo(Melnotro.Data.Dimensional.ElectricResistanceUnit.Ohms).Value);
                            }
                            pcbTransmissionLine.SetState_PropagationSpeed((transmissionLine.ElectricParameters?.TP ?? Melnotro.Data.Dimensional.PropagationDelayValue.Zero).ConvertTo(Melnotro.Data.Dimensional.PropagationDelayUnit.NanosecondsPerMeter).Value);

                            var pcbClearanceError = 0;
                            // Only coplanar lines get a clearance; all others end with 0 from the
                            // write below.
                            if (transmissionLine.IsCoplanar)
                            {
                                pcbClearanceError = (transmissionLine.ClearanceToPlane ?? Melnotro.Data.Dimensional.LengthValue.Zero).ToPCBCoords().RoundPCBCoords(10);
                                pcbTransmissionLine.SetState_ClearanceToPlane(pcbClearanceError);
                            }

                            pcbTransmissionLine.SetState_ClearanceToPlane(pcbClearanceError);
                            pcbTransmissionLine.SetState_UseSolderMask(transmissionLine.UseSolderMask);

                            var pcbSolderMaskThicknessBetweenTraces = (transmissionLine.CoatedHeight1 ?? Melnotro.Data.Dimensional.LengthValue.Zero).ToPCBCoords().RoundPCBCoords(10);
                            pcbTransmissionLine.SetState_SolderMaskThicknessBetweenTraces(pcbSolderMaskThicknessBetweenTraces);

                            var pcbSolderMaskThicknessOnTopOfTraces = (transmissionLine.CoatedHeight2 ?? Melnotro.Data.Dimensional.LengthValue.Zero).ToPCBCoords().RoundPCBCoords(10);
                            pcbTransmissionLine.SetState_SolderMaskThicknessOnTopOfTraces(pcbSolderMaskThicknessOnTopOfTraces);

                            // The board's current min and max widths are kept unless they are
                            // non-positive or no longer bracket the new width. Example: width 100,
                            // min 120 and max 0 give min 100, because 120 is greater than 100, and
                            // max 100, because 0 is not positive. Min 80 and max 150 are kept.
                            var pcbTraceWidth = (transmissionLine.TraceWidth ?? Melnotro.Data.Dimensional.LengthValue.Zero).ToPCBCoords().RoundPCBCoords(1);
                            var minTraceWidth = pcbTransmissionLine.GetState_TraceMinWidth().RoundPCBCoords(1);
                            var maxTraceWidth = pcbTransmissionLine.GetState_TraceMaxWidth().RoundPCBCoords(1);

                            if (minTraceWidth > pcbTraceWidth || minTraceWidth <= 0)
                            {
                                minTraceWidth = pcbTraceWidth;
                            }

                            if (maxTraceWidth < pcbTraceWidth || maxTraceWidth <= 0)
                            {
                                maxTraceWidth = pcbTraceWidth;
                            }

                            pcbTransmissionLine.SetState_TraceWidth(pcbTraceWidth);
                            pcbTransmissionLine.SetState_TraceMinWidth(minTraceWidth);
                            pcbTransmissionLine.SetState_TraceMaxWidth(maxTraceWidth);

                            // The gap limits follow the same rule as the widths. Example: gap 50
                            // with a stored min gap of 60 and max gap of 70 gives min 50 and max
                            // 70.
                            var pcbTraceGap = (transmissionLine.TraceGap ?? Melnotro.Data.Dimensional.LengthValue.Zero).ToPCBCoords().RoundPCBCoords(1);
                            var pcbMinGap = pcbTransmissionLine.GetState_DiffPairMinGap().RoundPCBCoords(1);
                            var pcbMaxGap = pcbTransmissionLine.GetState_DiffPairMaxGap().RoundPCBCoords(1);

                            if (pcbMinGap > pcbTraceGap || pcbMinGap <= 0)
                            {
                                pcbMinGap = pcbTraceGap;
                            }

                            if (pcbMaxGap < pcbTraceGap || pcbMaxGap <= 0)
                            {
                                pcbMaxGap = pcbTraceGap;
                            }

                            pcbTransmissionLine.SetState_DiffPairGap(pcbTraceGap);
                            pcbTransmissionLine.SetState_DiffPairMinGap(pcbMinGap);
                            pcbTransmissionLine.SetState_DiffPairMaxGap(pcbMaxGap);

                            // Once one line needs more than the simple calculator, the flag stays
                            // true for the rest of the run; it feeds only the analytics call
                            // below.
                            if (!hasAdvancedImpedanceProfileConfig)
                            {
                                hasAdvancedImpedanceProfileConfig = !IsSimpleCalculatorUsed(transmissionLine, impedanceProfile);
                            }
                        }
                    }
                }

                // Runs after every line of the profile has been written, so only trace impedances
                // without a matching line are removed.
                DeleteUnusedTraceImpedances(impedanceProfile);
            }

            // Reports whether any profile needed the advanced configuration, and how many profiles
            // of each type exist.
            var calculatorTypeParameterValue = hasAdvancedImpedanceProfileConfig ? "Yes" : "No";
            AnalyticsMonitor.TrackFeature("ImpedanceProfile.Advanced." + calculatorTypeParameterValue);
            AnalyticsMonitor.TrackValue("Count.ImpedanceProfile.Single", Stackup.ImpedanceProfiles.Count(i => i.Type == ImpedanceProfileType.Single));
            AnalyticsMonitor.TrackValue("Count.ImpedanceProfile.Diff", Stackup.ImpedanceProfiles.Count(i => i.Type == ImpedanceProfileType.Differential));
            AnalyticsMonitor.TrackValue("Count.ImpedanceProfile.SingleCoplanar", Stackup.ImpedanceProfiles.Count(i => i.Type == ImpedanceProfileType.SingleCoplanar));
            AnalyticsMonitor.TrackValue("Count.ImpedanceProfile.DiffCoplanar", Stackup.ImpedanceProfiles.Count(i => i.Type == ImpedanceProfileType.DifferentialCoplanar));
        }

        /// <summary>
        /// Only Single and Differential profiles are checked; every other type counts as simple. A
        /// missing configuration or a missing calculator also counts as simple. Otherwise the
        /// cloned configuration, passed through MirrorV when its traces are not oriented Above, is
        /// tested with IsConfigSupported.
        /// </summary>
        private bool IsSimpleCalculatorUsed(ITransmissionLine transmissionLine, IImpedanceProfile impedanceProfile)
        {
            if (impedanceProfile.Type == ImpedanceProfileType.Single || impedanceProfile.Type == ImpedanceProfileType.Differential)
            {
                if (transmissionLine.TLConfig is null)
                    return true;
                var config = transmissionLine.TLConfig.Clone();
                config = config.TraceOrientation == TLConductor.Orientation.Above ? config : config.MirrorV();
                var calc = Document.ImpedanceCalculatorComponent?.GetCalculator();
                if (calc is null)
                    return true;
                return calc.IsConfigSupported(config);
            }

            return true;
        }

        /// <summary>
        /// Reverse-calculates a gap limit. Differential lines target half the profile impedance and
        /// single lines the full value, moved down by the tolerance for the minimum gap and up for
        /// the maximum. Example: 100 Ω with 10% gives 50 ± 5, so 45 for min and 55 for max. Returns
        /// 0 when the line has no configuration.
        /// </summary>
        private int ComputeDiffPairGapLimit(IImpedanceCalculator impedanceCalculator, IImpedanceProfile impedanceProfile, ITransmissionLine transmissionLine, bool minGapValue)
        {
            var tLElectricParameters = transmissionLine.ElectricParameters?.Clone() ?? new TLElectricParameters();
            Melnotro.Data.Dimensional.ElectricResistanceValue deltaZDif;
            if (transmissionLine.IsDifferential)
            {
                var zo = impedanceProfile.Impedance * 0.5;
                deltaZDif = zo * (impedanceProfile.Tolerance.Value / 100d);
                tLElectricParameters.Zo = minGapValue ? zo - deltaZDif : zo + deltaZDif;
            }
            else
            {
                var z = impedanceProfile.Impedance;
                deltaZDif = z * (impedanceProfile.Tolerance.Value / 100d);
                tLElectricParameters.Z = minGapValue ? z - deltaZDif : z + deltaZDif;
            }

            if (transmissionLine.TLConfig is null)
                return 0;
            var tlConfig = transmissionLine.TLConfig.Clone();
            // The outer side clearances of the first and last trace are zeroed on the clone before
            // the reverse calculation, so only the trace-to-trace clearance is solved.
            tlConfig.SignalTraces.First().ClearanceRight = Melnotro.Data.Dimensional.LengthValue.Zero;
            tlConfig.SignalTraces.Last().ClearanceLeft = Melnotro.Data.Dimensional.LengthValue.Zero;

            impedanceCalculator.CalculateReverse(tlConfig, tLElectricParameters);
            return tlConfig.TraceToTraceClearance.ToPCBCoords();
        }

        /// <summary>
        /// Reverse-calculates a width limit, with the impedance shift in the opposite direction to
        /// the gap: the minimum width uses the upper impedance bound and the maximum width the
        /// lower. Example: a single 50 Ω line with 10% gives 55 for min and 45 for max. Returns 0
        /// without a configuration.
        /// </summary>
        private int ComputeTraceWidthLimit(IImpedanceCalculator impedanceCalculator, IImpedanceProfile impedanceProfile, ITransmissionLine transmissionLine, bool minTraceValue)
        {
            var tLElectricParameters = transmissionLine.ElectricParameters?.Clone() ?? new TLElectricParameters();
            Melnotro.Data.Dimensional.ElectricResistanceValue deltaZDif;
            if (transmissionLine.IsDifferential)
            {
                var zo = impedanceProfile.Impedance * 0.5;
                deltaZDif = zo * (impedanceProfile.Tolerance.Value / 100d);
                tLElectricParameters.Zo = minTraceValue ? zo + deltaZDif : zo - deltaZDif;
            }
            else
            {
                var z = impedanceProfile.Impedance;
                deltaZDif = z * (impedanceProfile.Tolerance.Value / 100d);
                tLElectricParameters.Z = minTraceValue ? z + deltaZDif : z - deltaZDif;
            }

            if (transmissionLine.TLConfig is null)
                return 0;
            var tlConfig = transmissionLine.TLConfig.Clone();
            // Base widths are zeroed on the clone so the reverse calculation solves for them; the
            // result is read from BaseTraceWidth.
            foreach (var trace in tlConfig.SignalTraces)
            {
                trace.BaseWidth = Melnotro.Data.Dimensional.LengthValue.Zero;
            }

            impedanceCalculator.CalculateReverse(tlConfig, tLElectricParameters);
            return tlConfig.BaseTraceWidth.ToPCBCoords();
        }

        /// <summary>
        /// Removes a trace impedance when its board layer is not the new id of any map, or when the
        /// stackup has no transmission line for this profile, that layer and the trace's substack,
        /// with the substack id converted to a Guid.
        /// </summary>
        private void DeleteUnusedTraceImpedances(IImpedanceProfile impedanceProfile)
        {
            var pcbImpedanceProfile = (PcbBoard.GetState_MasterStack() as IPCB_MasterLayerStack2)
                .GetImpedanceProfileById(impedanceProfile.Id.ToPCBString());

            // Iterates from the last index down so that removals do not skip entries.
            for (int j = pcbImpedanceProfile.GetTraceImpedanceCount() - 1; j >= 0; j--)
            {
                IPCB_TraceImpedance pcbTransmissionLine = pcbImpedanceProfile.GetTraceImpedanceByIndex(j);
                var pcbLayer = pcbTransmissionLine.GetState_Layer();

                var lsmLayer = LsmToPcbStackupMapping.LayerMapping.Where(x => x.NewPcbLayerId.ID == pcbLayer.ID)
                    .Select(x => x.LsmLayer).FirstOrDefault();

                if (lsmLayer is null)
                {
                    pcbImpedanceProfile.RemoveTraceImpedance(pcbTransmissionLine);
                    continue;
                }

                var unmanagedStackId = pcbTransmissionLine.GetState_SubStack().Id().ToGuid();
                var transmissionLine = Stackup.TransmissionLines.Dictionary.GetOrDefault(new TransmissionLineId(impedanceProfile.Id, lsmLayer.Id, unmanagedStackId));

                if (transmissionLine is null)
                {
                    pcbImpedanceProfile.RemoveTraceImpedance(pcbTransmissionLine);
                }
            }
        }

        /// <summary>
        /// Returns the profile id of an impedance-driven width rule, or else of an impedance-driven
        /// differential pair routing rule. Returns null for every other rule and for rules that are
        /// not impedance-driven.
        /// </summary>
        private string GetImpedanceProfileIdFromRule(IPCB_Primitive pcbRule)
        {
            IPCB_MaxMinWidthConstraint pcbWidthRule = pcbRule as IPCB_MaxMinWidthConstraint;

            if (pcbWidthRule is not null && pcbWidthRule.GetState_ImpedanceDriven())
            {
                return pcbWidthRule.GetState_ImpedanceProfileId();
            }

            IPCB_DifferentialPairsRoutingRule pcbDiffPairsRoutingRule = pcbRule as IPCB_DifferentialPairsRoutingRule;

            if (pcbDiffPairsRoutingRule is not null && pcbDiffPairsRoutingRule.GetState_ImpedanceDriven())
            {
                return pcbDiffPairsRoutingRule.GetState_ImpedanceProfileId();
            }

            return null;
        }

        /// <summary>
        /// Sets the profile id to null on either rule kind, whether or not the rule is
        /// impedance-driven.
        /// </summary>
        private void ResetImpedanceProfileIdInRule(IPCB_Primitive pcbRule)
        {
            IPCB_MaxMinWidthConstraint pcbWidthRule = pcbRule as IPCB_MaxMinWidthConstraint;

            if (pcbWidthRule is not null)
            {
                pcbWidthRule.SetState_ImpedanceProfileId(null);
            }

            IPCB_DifferentialPairsRoutingRule pcbDiffPairsRoutingRule = pcbRule as IPCB_DifferentialPairsRoutingRule;

            if (pcbDiffPairsRoutingRule is not null)
            {
                pcbDiffPairsRoutingRule.SetState_ImpedanceProfileId(null);
            }
        }

        /// <summary>
        /// True when the document's validation result gives no errors for this object.
        /// ExportDrillSpans uses it to skip invalid spans.
        /// </summary>
        private bool IsObjectValid(object obj)
        {
            return !Document.ValidationResult.GetErrorsForTarget(obj).Any();
        }
        /// <summary>
        /// Swaps the system layer colors of each remapped layer's old and new board ids, so a color
        /// follows its layer to the new id. The unordered id pair is recorded, so maps A to B and B
        /// to A swap once; a second swap would restore the original colors.
        /// </summary>
        private void UpdateSystemLayerColors()
        {
            var systemOptions = PcbServer.GetState_SystemOptions();

            var mapStackIds = new HashSet<Tuple<uint, uint>>();

            foreach (var map in LsmToPcbStackupMapping.LayerMapping)
            {
                var idKey = GetIdKey(map.OldPcbLayerId.ID, map.NewPcbLayerId.ID);

                if (!map.OldPcbLayerId.Equals(PCB.V7_Layer.NoLayer().Data) &&
                    !map.OldPcbLayerId.Equals(map.NewPcbLayerId) && !mapStackIds.Contains(idKey))
                {
                    var oldColor = systemOptions.GetState_LayerColors_V7(map.OldPcbLayerId);
                    var newColor = systemOptions.GetState_LayerColors_V7(map.NewPcbLayerId);

                    systemOptions.SetState_LayerColors_V7(map.OldPcbLayerId, newColor);
                    systemOptions.SetState_LayerColors_V7(map.NewPcbLayerId, oldColor);

                    mapStackIds.Add(idKey);
                }
            }
        }

        /// <summary>
        /// Orders the two ids so that (A, B) and (B, A) give the same key.
        /// </summary>
        private Tuple<uint, uint> GetIdKey(uint id1, uint id2)
        {
            return new Tuple<uint, uint>(Math.Min(id1, id2), Math.Max(id1, id2));
        }

        /// <summary>
        /// Overwrites the file with a UTF-8, tab-separated table: a header, a blank line, then one
        /// row per master-stack layer with its numeric board id, type name, layer name and the
        /// cached has-primitives flag.
        /// </summary>
        private void DebugReportLayers(string reportFile)
        {
            string delimiter = "\t";
            var pcbStack = PcbBoard.GetState_MasterStack() as IPCB_MasterLayerStack2;

            using (StreamWriter reportWriter = new StreamWriter(reportFile, false, Encoding.UTF8))
            {
                reportWriter.Write("LayerId"); reportWriter.Write(delimiter);
                reportWriter.Write("LayerId Name"); reportWriter.Write(delimiter);
                reportWriter.Write("Layer Name"); reportWriter.Write(delimiter);
                reportWriter.Write("Has primitives"); reportWriter.WriteLine();
                reportWriter.WriteLine();

                var layerObjectIterator = pcbStack.Iterator();
                layerObjectIterator.SetBeforeFirst();

                while (layerObjectIterator.Next())
                {
                    if (layerObjectIterator.LayerObject() is IPCB_LayerObject2 pcbLayer)
                    {
                        reportWriter.Write(pcbLayer.V7_LayerID().ID); reportWriter.Write(delimiter);

                        var v7Layer = new PCB.V7_Layer(pcbLayer.V7_LayerID());
                        reportWriter.Write(GetV7_LayerName(v7Layer)); reportWriter.Write(delimiter);

                        reportWriter.Write(pcbLayer.GetState_LayerName()); reportWriter.Write(delimiter);
                        reportWriter.Write(PcbLayerHasPrimitives(pcbLayer)); reportWriter.WriteLine();
                    }
                }
            }
        }

        /// <summary>
        /// All dielectric layers get the same name "Dielectric", so this name does not tell them
        /// apart; other layers use the V7_Layer ToString.
        /// </summary>
        private string GetV7_LayerName(PCB.V7_Layer v7_Layer)
        {
            if (v7_Layer.IsDielectricLayer())
                return "Dielectric";

            return v7_Layer.ToString();
        }
    }
}
