/*
 * Reads the PCB board open in the host editor and turns its layers, layer stacks, impedance
 * profiles and via templates into the rule-data objects used when configuring constraint rules.
 * The board is fetched through the data provider each time it is needed, and the public getters
 * convert board objects into LayerData, LayerStackData, ImpedanceProfileData and
 * PadViaTemplateData. Several getters keep their result in a private list that is built on first
 * call and then reused until InvalidateAfterBoardChange clears it. Layer stacks and impedance
 * trace data both look up signal layers by ID, so the signal-layer conversion is shared between
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.Edp.Classes;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.Repositories.Parts;
using ConstraintsManager.Module.DataModels.Rules.Primitives;
using ConstraintsManager.Module.ImplementationContracts;
using ConstraintsManager.Module.PcbIntegrations;
using ConstraintsManager.UI.Properties;
using DXP;
using PCB;
using PCBInterfaces;
using RT_PCB;
using Other = RT_PCB.TObjectId;
using V6 = RT_NET.V6;

namespace ConstraintsManager.Module.Repositories.Parts
{
    /// <summary>
    /// Provides related to source board context properties that are available for user selection during configuring rules data.
    /// </summary>
    public class BoardInformationRepository
        : IBoardInformationRepository,
        IActualSourceDataProvider
    {
        /// <summary>
        /// Source of the board provider; the Board property resolves through it on every access.
        /// </summary>
        private readonly IDataProviderRepository dataProvider;

        /// <summary>
        /// Cached on the first GetDefaultLayerSubScope call; InvalidateAfterBoardChange does not
        /// reset it.
        /// </summary>
        private ILayerData                                      defaultLayerSubScope;
        /// <summary>
        /// Lazily built caches: null means not loaded yet. When no board is open they are filled
        /// with empty lists, and those stay until InvalidateAfterBoardChange sets them back to
        /// null.
        /// </summary>
        private List<IPadViaTemplateData>                       availableTemplateData;
        private List<IImpedanceProfileData>                     availableImpedanceProfiles;
        private List<ILayerStackData>                           availableLayerStacksData;
        private List<ILayerData>                                availableSignalLayers;
        private List<ILayerData>                                availablePredefinedLayers;

        /// <summary>
        /// Returns the signal layers of the master stack in stack order. Each signal layer is keyed
        /// by the number of layers before the first layer with the same ID, which is its position
        /// in the full stack. For a stack of Top (signal), dielectric, Mid1 (signal), dielectric,
        /// Bottom (signal), the keys are 0, 2 and 4, so the result is Top, Mid1, Bottom.
        /// </summary>
        internal static IEnumerable<IPCB_LayerObject> GetSignalLayersImpl(IPCB_Board sourceBoard)
        {
            // Materialised so the position count can scan the whole stack once per signal layer.
            var layerArray = GetStackAllLayers(sourceBoard).ToArray();
            var layersOrder = new List<Tuple<int, IPCB_LayerObject>>();
            foreach (var layer in layerArray)
            {
                var v7_layer = new V7_Layer(layer.V7_LayerID());
                if (v7_layer.IsSignalLayer())
                {
                    var signalLayerNumber = layerArray.TakeWhile(layerObj => layerObj.V7_LayerID().ID != v7_layer.ID).Count();
                    layersOrder.Add(new Tuple<int, IPCB_LayerObject>(signalLayerNumber, layer));
                }
            }

            // OrderBy is stable, so layers that get equal keys keep their stack order.
            return layersOrder.OrderBy(x => x.Item1).Select(x => x.Item2);
        }

        /// <summary>
        /// Lazy iterator: the board is only queried when the sequence is enumerated. It yields
        /// nothing when the board has no master stack.
        /// </summary>
        internal static IEnumerable<IPCB_LayerObject> GetStackAllLayers(IPCB_Board sourceBoard)
        {
            var masterLayerStack = sourceBoard.GetState_MasterStack();
            if (masterLayerStack == null)
                yield break;
            var layerIterator = masterLayerStack.Iterator();
            // The iterator must be reset before the first Next call so that enumeration starts at
            // the first layer.
            layerIterator.SetBeforeFirst();
            while (layerIterator.Next())
            {
                yield return layerIterator.LayerObject();
            }
        }

        /// <summary>
        /// Pseudo-layers offered as rule scopes in place of real layers. They use fixed IDs
        /// counting down by one from the top of the 32-bit range and have no colour. The same
        /// instances are returned on every lookup.
        /// </summary>
        private Dictionary<LayerType, LayerData> predefinedLayerData = new Dictionary<LayerType, LayerData>
        {
            {
                LayerType.AllLayers,
                new LayerData(2147483647u, Resources.ViewModel_Rule_AllLayers, 0)
                {
                    LayerType = LayerType.AllLayers
                }
            },
            {
                LayerType.InnerLayers,
                new LayerData(2147483646u, Resources.ViewModel_Rule_InnerLayers, 0)
                {
                    LayerType = LayerType.InnerLayers
                }
            },
            {
                LayerType.OuterLayers,
                new LayerData(2147483645u, Resources.ViewModel_Rule_OuterLayers, 0)
                {
                    LayerType = LayerType.OuterLayers
                }
            }
        };

        /// <summary>
        /// Only stores the provider; nothing reads the board until a getter is called.
        /// </summary>
        public BoardInformationRepository(IDataProviderRepository dataProviderRepository)
        {
            dataProvider = dataProviderRepository;
        }

        #region Wrappers
        /// <summary>
        /// Queried again on every access, so each Board check in a method goes back to the
        /// provider.
        /// </summary>
        private IPCB_Board Board => BoardProvider.GetBoard(false);
        private IPcbBoardProvider BoardProvider => dataProvider.GetBoardProvider() as IPcbBoardProvider;
        #endregion

        /// <inheritdoc />
        public string GetBoardId()
        {
            // An ID is returned only when a board is open and has a file name; otherwise the
            // result is an empty string.
            if (Board != null && Board.GetState_FileName() != null)
                return Board.GetState_UniqueId();

            return string.Empty;
        }


        /// <inheritdoc />
        public IReadOnlyList<ILayerData> GetSignalLayers()
        {
            // The first call fixes the list until invalidation. Later calls return the same
            // instance, even if the board changed in between.
            if (availableSignalLayers == null)
            {
                availableSignalLayers = new List<ILayerData>();
                availableSignalLayers.AddRange(GetAvailableSignalLayers());
            }
            return availableSignalLayers;
        }

        /// <inheritdoc />
        public ILayerData GetDefaultLayerSubScope()
        {
            if (defaultLayerSubScope == null)
            {
                var predefinedLayers = GetPredefinedLayers();
                // First requires the predefined list to contain AllLayers. With no board open that
                // list is empty, so this throws.
                defaultLayerSubScope = predefinedLayers.First(x => x.LayerType == LayerType.AllLayers);
            }

            return defaultLayerSubScope;
        }

        /// <inheritdoc />
        public IReadOnlyList<ILayerData> GetPredefinedLayers()
        {
            if (availablePredefinedLayers == null)
            {
                availablePredefinedLayers = new List<ILayerData>();
                availablePredefinedLayers.AddRange(GetAvailablePredefinedLayers());
            }
            return availablePredefinedLayers;
        }

        /// <inheritdoc />
        public ILayerData GetPredefinedLayer(LayerType layerType)
        {
            // Returns null for any LayerType other than the three predefined ones.
            return predefinedLayerData.TryGetValue(layerType, out var layerData) ? layerData : null;
        }

        /// <summary>
        /// Returns the collection of layer visibility mode IDs that are supported by PCB system.
        /// </summary>
        /// <returns>The collection of supported layer visibility mode IDs.</returns>
        private IReadOnlyList<ILayerData> GetAvailablePredefinedLayers()
        {
            var layerData = new List<ILayerData>();

            // With no board, an empty list is returned, and GetPredefinedLayers caches it.
            if (Board == null)
                return layerData;

            layerData.Add(GetPredefinedLayer(LayerType.AllLayers));
            layerData.Add(GetPredefinedLayer(LayerType.InnerLayers));
            layerData.Add(GetPredefinedLayer(LayerType.OuterLayers));

            return layerData;
        }

        /// <inheritdoc />
        public IReadOnlyList<ILayerData> GetAvailableSignalLayers()
        {
            // Builds a fresh list on every call; GetSignalLayers is the cached variant.
            var layers = new List<LayerData>();
            if (Board == null)
                return layers;

            using (var layerEnumerator = GetSignalLayersImpl(Board).GetEnumerator())
            {
                // Numbering starts at 1 and counts signal layers only. Top, Mid1 and Bottom become
                // [1] Top, [2] Mid1 and [3] Bottom.
                var layerOrder = 1;
                while (layerEnumerator.MoveNext())
                {
                    var v7_layer = new V7_Layer(layerEnumerator.Current.V7_LayerID());
                    var layerName = layerEnumerator.Current.GetState_LayerName();
                    // A layer without a name gets an empty title but is still listed.
                    var title = layerName == null ? string.Empty : $"[{layerOrder}] {layerName}";
                    var signalLayer = new LayerData(layerEnumerator.Current.V7_LayerID().ID, title, layerEnumerator.Current.V7_LayerID().LayerColor(), layerName)
                    {
                        Data = layerEnumerator.Current.V7_LayerID(),
                        Order = layerOrder,
                        LayerType = LayerType.Layer
                    };

                    // At most one of IsTop, IsMid and IsBottom is set, checked in that order.
                    if (v7_layer.IsTopLayer())
                    {
                        signalLayer.IsTop = true;
                    }
                    else if (v7_layer.IsMidLayer())
                    {
                        signalLayer.IsMid = true;
                    }
                    else if (v7_layer.IsBottomLayer())
                    {
                        signalLayer.IsBottom = true;
                    }
                    layerOrder++;
                    layers.Add(signalLayer);
                }
            }

            return layers;
        }

        /// <inheritdoc />
        public IReadOnlyList<ILayerStackData> GetLayerStakups()
        {
            // Caches the board layer stacks on first call. GetActualLayerStakups bypasses this
            // cache.
            if (availableLayerStacksData == null)
            {
                availableLayerStacksData = availableLayerStacksData ?? new List<ILayerStackData>();
                availableLayerStacksData.AddRange(GetAvailableLayerStacks());
            }
            return availableLayerStacksData;
        }

        /// <inheritdoc />
        public IReadOnlyList<ILayerStackData> GetAvailableLayerStacks()
        {
            // Fresh on every call. With no board it returns an empty list.
            var result = new List<LayerStackData>();
            if (Board == null)
                return result;

            var masterLayerStack = Board.GetState_MasterStack();
            var substackCounter = masterLayerStack.SubstackCount();

            // A board without substacks is treated as one stack, read through GetState_LayerStack.
            if (substackCounter == 0)
            {
                ImportLayerStack(Board.GetState_LayerStack(), result);
            }
            else
            {
                
                for (int i = 0; i < substackCounter; i++)
                {
                    var subStack = masterLayerStack.GetState_Substacks(i);
                    var boardEx = Board as IPCB_BoardEx;
                    // single layer mode - scope is top and bottom layer and both same - shared one layer stack only!
                    // in any other cases of single layer mode scope top & bottom layers are different.
                    if (boardEx == null || !boardEx.GetState_SingleLayerMode() || subStack.GetState_TopSignalLayer().ID == subStack.GetState_BottomSignalLayer().ID)
                    {
                        var substack = masterLayerStack.GetState_Substacks(i);
                        ImportLayerStack(substack, result);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Converts PCB object layer stack data to output data structure and add it to a result collection.
        /// </summary>
        private void ImportLayerStack(IPCB_LayerStack pcbLayerStack, List<LayerStackData> stackData)
        {
            // The stack object's ID is converted to a Guid. Impedance data uses the same
            // conversion for substack IDs, so the two can be matched.
            var layerStackId = pcbLayerStack.Id().ToGuid();
            var layerStackName = pcbLayerStack.GetState_Name();

            var newLayerStack = new LayerStackData(layerStackId, layerStackName);
            // Added to the result before its layers are filled, so the caller's list already holds
            // this instance.
            stackData.Add(newLayerStack);

            // Orders this stack's signal layers by their position within the stack, the same way
            // GetSignalLayersImpl does for the master stack.
            var dsnlayerOrder = new List<Tuple<int, IPCB_LayerObject>>();
            var signalLayerObjects = GetStackLayers(pcbLayerStack).ToArray();
            foreach (var layerObj in signalLayerObjects)
            {
                var v7_layerObj = new V7_Layer(layerObj.V7_LayerID());
                if (v7_layerObj.IsSignalLayer())
                {
                    var signalLayerNumber =
                        signalLayerObjects.TakeWhile(obj => obj.V7_LayerID().ID != v7_layerObj.ID)
                            .Count();
                    dsnlayerOrder.Add(new Tuple<int, IPCB_LayerObject>(signalLayerNumber, layerObj));
                }
            }
            
            // Gives a freshly built board-wide list, so layers in the stack share the numbered
            // titles and flags of GetAvailableSignalLayers.
            var availableSignalLayers = GetAvailableSignalLayers();

            foreach (var layerObj in dsnlayerOrder.OrderBy(x => x.Item1).Select(x => x.Item2))
            {
                // A layer that does not appear in the board-wide signal list is left out of the
                // stack.
                var layer = availableSignalLayers.FirstOrDefault(x => x.LayerId == layerObj.V7_LayerID().ID);
                if (layer != null)
                {
                    newLayerStack.AvailableLayers.Add(layer.LayerId, layer);
                }
            }
        }

        /// <summary>
        /// Lazy iterator over every layer of the given stack, signal or not.
        /// </summary>
        private IEnumerable<IPCB_LayerObject> GetStackLayers(IPCB_LayerStack stack)
        {
            var pcbSublayerIterator = stack.Iterator();
            pcbSublayerIterator.SetBeforeFirst();
            while (pcbSublayerIterator.Next())
            {
                yield return pcbSublayerIterator.LayerObject();
            }
        }

        /// <inheritdoc />
        public IReadOnlyList<IImpedanceProfileData> GetImpedances(ImpedanceProfileType? type)
        {
            // Loads profiles on first use, so GetImpedances and GetImpedanceCount share one cache.
            ImportImpedanceProfilesIfRequired();
            if (!type.HasValue)
                return availableImpedanceProfiles;

            return availableImpedanceProfiles.Where(x => x.Type == type.GetValueOrDefault()).ToList();
        }

        /// <inheritdoc />
        public int GetImpedanceCount()
        {
            ImportImpedanceProfilesIfRequired();
            return availableImpedanceProfiles.Count;
        }

        private void ImportImpedanceProfilesIfRequired()
        {
            if (availableImpedanceProfiles != null)
                return;

            availableImpedanceProfiles = new List<IImpedanceProfileData>();
            availableImpedanceProfiles.AddRange(GetAvailableImpedanceProfile());
        }

        /// <inheritdoc />
        public IReadOnlyList<IImpedanceProfileData> GetAvailableImpedanceProfile()
        {
            var result = new List<IImpedanceProfileData>();
            if (Board == null)
                return result;

            // A null master stack also fails this pattern and throws, as does a stack that lacks
            // the second interface.
            if (!(Board.GetState_MasterStack() is IPCB_MasterLayerStack2 stack))
            {
                throw new Exception(string.Format(Resources.System_Exception_NotSupportedInterface, nameof(IPCB_MasterLayerStack2)));
            }

            // Profiles are imported in index order, one ImpedanceProfileData per profile.
            var count = stack.GetImpedanceProfileCount();
            for (var i = 0; i < count; i++)
            {
                ImportImpedanceProfile(stack.GetImpedanceProfileByIndex(i), result);
            }

            return result;
        }

        /// <summary>
        /// Converts PCB object impedance data to output data structure and add it to a result collection.
        /// </summary>
        private void ImportImpedanceProfile(IPCB_ImpedanceProfile pcbImpedanceProfile, List<IImpedanceProfileData> result)
        {
            var impedanceProfileId = pcbImpedanceProfile.GetState_ID();
            // Raw board values are taken as ohms and percent and wrapped in dimensional
            // quantities.
            var impedanceValue = pcbImpedanceProfile.GetState_Impedance() * ElectricResistance.Ohm;
            var impedanceTolerance = pcbImpedanceProfile.GetState_ImpedanceTolerance() * Relative.Percent;
            // The diff-pair flag selects the type, which later decides whether gap values are read
            // for each trace.
            var impedanceProfileType = pcbImpedanceProfile.GetState_IsDiffPair() ? ImpedanceProfileType.Differential : ImpedanceProfileType.SingleEnded;
            var impedanceProfileName = pcbImpedanceProfile.GetState_DisplayName();

            var profileData = new ImpedanceProfileData(
                impedanceProfileId.ToGuid(),
                impedanceProfileName,
                impedanceProfileType,
                impedanceValue,
                impedanceTolerance
                );

            var traceImpedanceCount = pcbImpedanceProfile.GetTraceImpedanceCount();
            for (var i = 0; i < traceImpedanceCount; i++)
            {
                var pcbTraceImpedance = pcbImpedanceProfile.GetTraceImpedanceByIndex(i);
                // Overwritten on each pass, so after the loop the profile holds the substack of
                // its last trace impedance. A trace without a substack sets Guid.Empty. With no
                // trace impedances, the value stays as the constructor set it.
                profileData.LayerStackId = pcbTraceImpedance.GetState_SubStack()
                    ?.Id()
                    ?.ToGuid() ?? Guid.Empty;
                ImportTransmissionLine(pcbTraceImpedance, profileData);
            }

            // The profile is added only after all its transmission lines are attached.
            result.Add(profileData);
        }

        /// <summary>
        /// Converts PCB object trace (transmission line) impedance data to output data structure and add it to the parent <paramref name="impedanceProfile"/> instance.
        /// </summary>
        private void ImportTransmissionLine(IPCB_TraceImpedance pcbTraceImpedance, ImpedanceProfileData impedanceProfile)
        {
            // May be null when the trace impedance has no substack; that is stored as Guid.Empty
            // below.
            var subStackId = pcbTraceImpedance.GetState_SubStack()
                ?.Id();
            var layer = new V7_Layer(pcbTraceImpedance.GetState_Layer());
            var refTopLayer = new V7_Layer(pcbTraceImpedance.GetState_RefTopLayer());
            var refBottomLayer = new V7_Layer(pcbTraceImpedance.GetState_RefBottomLayer());
            var isEnabled = pcbTraceImpedance.GetState_IsEnabled();

            // Same lazy fill as GetSignalLayers, so layer names come from the shared cache.
            if (availableSignalLayers == null)
            {
                availableSignalLayers = new List<ILayerData>();
                availableSignalLayers.AddRange(GetAvailableSignalLayers());
            }

            // Each layer name comes from the signal-layer list by ID. An ID with no match, such as
            // an unused reference layer, gets the no-layer resource text.
            var transmissionLine = new TraceImpedanceData
            {
                LayerId = layer.ID,
                LayerName = availableSignalLayers.FirstOrDefault(x => x.LayerId == layer.ID)
                    ?.LayerName ?? Resources.Data_Impedance_NoLayer,
                SubStackId = subStackId?.ToGuid() ?? Guid.Empty,
                RefTopLayerId = refTopLayer.ID,
                RefTopLayerName = availableSignalLayers.FirstOrDefault(x => x.LayerId == refTopLayer.ID)
                    ?.LayerName ?? Resources.Data_Impedance_NoLayer,
                RefBottomLayerId = refBottomLayer.ID,
                RefBottomLayerName = availableSignalLayers.FirstOrDefault(x => x.LayerId == refBottomLayer.ID)
                    ?.LayerName ?? Resources.Data_Impedance_NoLayer,
                IsEnabled = isEnabled,
                TraceWidth = pcbTraceImpedance.GetState_TraceWidth().CoordToMils() * Length.Mil
            };

            // A raw value of 0 or int.MaxValue leaves the minimum width unset. Any other value is
            // converted like TraceWidth.
            switch (pcbTraceImpedance.GetState_TraceMinWidth())
            {
                case 0:
                case int.MaxValue:
                    break;
                default:
                    transmissionLine.TraceMinWidth = pcbTraceImpedance.GetState_TraceMinWidth().CoordToMils() * Length.Mil;
                    break;
            }
            // Same rule for the maximum width: 0 and int.MaxValue mean no value.
            switch (pcbTraceImpedance.GetState_TraceMaxWidth())
            {
                case 0:
                case int.MaxValue:
                    break;
                default:
                    transmissionLine.TraceMaxWidth = pcbTraceImpedance.GetState_TraceMaxWidth().CoordToMils() * Length.Mil;
                    break;
            }

            // Gaps are read only for differential profiles; single-ended lines keep their gap
            // fields unset.
            if (impedanceProfile.Type == ImpedanceProfileType.Differential)
            {
                transmissionLine.TraceGap = pcbTraceImpedance.GetState_DiffPairGap().CoordToMils() * Length.Mil;
                // Minimum and maximum gaps follow the same 0 / int.MaxValue rule as the widths.
                switch (pcbTraceImpedance.GetState_DiffPairMinGap())
                {
                    case 0:
                    case int.MaxValue:
                        break;
                    default:
                        transmissionLine.TraceMinGap = pcbTraceImpedance.GetState_DiffPairMinGap().CoordToMils() * Length.Mil;
                        break;
                }
                switch (pcbTraceImpedance.GetState_DiffPairMaxGap())
                {
                    case 0:
                    case int.MaxValue:
                        break;
                    default:
                        transmissionLine.TraceMaxGap = pcbTraceImpedance.GetState_DiffPairMaxGap().CoordToMils() * Length.Mil;
                        break;
                }
            }

            // A line counts as valid only when its width is positive; a zero width marks it
            // invalid.
            transmissionLine.IsValid = transmissionLine.TraceWidth.Value > 0;

            // Each line is stored twice: in the flat list and in the per-substack group below.
            impedanceProfile.TransmissionLines.Add(transmissionLine);

            // Groups are keyed by substack Guid, so all lines without a substack share the
            // Guid.Empty group.
            if (!impedanceProfile.TransmissionLinesForStack.ContainsKey(transmissionLine.SubStackId))
            {
                impedanceProfile.TransmissionLinesForStack.Add(transmissionLine.SubStackId, new List<ITraceImpedanceData>());
            }
            ((List<ITraceImpedanceData>)impedanceProfile.TransmissionLinesForStack[transmissionLine.SubStackId]).Add(transmissionLine);
        }

        /// <inheritdoc />
        public IReadOnlyList<IPadViaTemplateData> GetPadViaTemplates()
        {
            // The first call fills the cache and returns a second, separately built list. Later
            // calls return the cached list.
            if (availableTemplateData == null)
            {
                availableTemplateData = new List<IPadViaTemplateData>();
                availableTemplateData.AddRange(GetAvailableTemplates());
                return GetAvailableTemplates();
            }

            return availableTemplateData;
        }

        /// <summary>
        /// Invalidate data after board change.
        /// </summary>
        public void InvalidateAfterBoardChange()
        {
            // Sets each list cache to null so the next getter rebuilds it from the current board.
            availableImpedanceProfiles = null;
            availableLayerStacksData = null;
            availableSignalLayers = null;
            availablePredefinedLayers = null;
            availableTemplateData = null;
        }

        /// <inheritdoc />
        public IReadOnlyList<ILayerStackData> GetActualLayerStakups()
        {
            // Always rebuilds from the board and never touches the stack cache.
            var result = new List<ILayerStackData>();
            result.AddRange(GetAvailableLayerStacks());
            return result;
        }

        /// <inheritdoc />
        public IReadOnlyList<IPadViaTemplateData> GetAvailableTemplates()
        {
            var templatesData = new List<IPadViaTemplateData>();
            // The library manager is looked up from the host's PCB server module and is only used
            // to name each template's source.
            var serverModule = DXP.GlobalVars.Client.GetServerModuleByName("PCB") as IPCBServerModule;
            var libraryManager = serverModule?.GetPadViaLibraryManager();
            // Reads the board's pad/via cache first and then its pad/via library.
            foreach (var padViaLibrary in GetLibraries())
            {
                var templateCount = padViaLibrary.GetState_Count();
                for (var i = 0; i < templateCount; i++)
                {
                    var padViaTemplate = padViaLibrary.GetState_Template(i);
                    // Backdrill templates are skipped.
                    if (padViaTemplate.GetState_IsBackdrill())
                    {
                        continue;
                    }
                    AddLibraryTemplate(padViaTemplate, libraryManager, templatesData);
                }
            }

            return templatesData;
        }

        /// <summary>
        /// Converts PCB object pad or via template data to output data structure and add it to a result collection.
        /// </summary>
        private void AddLibraryTemplate(IPCB_PadViaTemplate template, IPCB_PadViaLibraryManager libraryManager, List<IPadViaTemplateData> templatesData)
        {
            // Only via templates are kept. Pads, null templates and local templates that are no
            // longer linked are dropped, and nothing is added when no board is open.
            if (Board == null || IsFreedLocalTemplate(template) || template?.GetState_ObjectID() != Other.eViaObject)
                return;

            // The template's object kind is stored as a byte in Type, so Type here is always the
            // via kind.
            var result = new PadViaTemplateData
            {
                Description = template.GetState_TemplateDescription(),
                Source = libraryManager.GetLibraryName((IPCB_Primitive) Board, template),
                Name = template.GetState_TemplateName(),
                Type = (byte) template.GetState_ObjectID(),
                Id = template.GetState_TemplateID()
            };

            templatesData.Add(result);

            // Hole size and diameter range are read from a via primitive created from the
            // template, which the board then measures.
            if (template.GetState_ObjectID() == Other.eViaObject)
            {
                var via = (IPCB_Via) template.CreatePrimitive();
                result.HoleSize = via.GetViaTemplateHoleSize();
                (result.MinDiameter, result.MaxDiameter) = Board.GetViaTemplateDiameterRange(via);
            }
        }

        /// <summary>
        /// True for a null template, or for one with no primitive links that belongs to the board's
        /// own pad/via cache; library IDs are compared case-insensitively.
        /// </summary>
        private bool IsFreedLocalTemplate(IPCB_PadViaTemplate template) =>
            template == null || 
            (template.GetState_PrimLinkCount() == 0 && 
             string.Equals(Board.GetState_PadViaCache().GetState_LibraryID(), template.GetState_LibraryID(), StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// Returns the board's cache and library in that order, or an empty list with no board.
        /// </summary>
        private List<IPCB_PadViaLibrary> GetLibraries()
        {
            var result = new List<IPCB_PadViaLibrary>();
            if (Board == null)
                return result;

            result.Add(Board.GetState_PadViaCache());
            result.Add(Board.GetState_PadViaLibrary());

            return result;
        }
    }
}
