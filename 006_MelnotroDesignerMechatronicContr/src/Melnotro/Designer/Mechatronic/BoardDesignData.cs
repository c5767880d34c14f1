using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Properties;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using Melnotro.Designer.Mechatronic.Contracts.Issues;

namespace Melnotro.Designer.Mechatronic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Numerics;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Stores all information about the NLB design
    /// </summary>
    public class BoardDesignData : IDesignData
    {
        /// <summary>
        /// Holds the case sensitive falg 
        /// </summary>
        private readonly bool caseSensitive;

        /// <summary>
        /// Maps components ids to BoardComponent instances.
        /// </summary>
        private readonly Dictionary<string, BoardComponent> componentsByIdIndex;

        /// <summary>
        /// Maps uniqueIds and designators to BoardObject instances
        /// </summary>
        private readonly Dictionary<string, BoardObject> boardObjectsByDesignatorIndex;

        /// <summary>
        /// Maps componentTypess ids to BoardComponentTypes instances.
        /// </summary>
        private readonly Dictionary<string, BoardComponentType> componentTypesIndex;

        /// <summary>
        /// A collection of all copper layers.
        /// </summary>
        private List<BoardLayer> boardLayers = null;

        /// <summary>
        /// A collection of all component types.
        /// </summary>
        private IEnumerable<BoardComponentType> componentTypes = null;

        /// <summary>
        /// Synchronize Component position based on layer elevation
        /// </summary>
        private bool updateEmbedded = false;

        /// <summary>
        /// Handing errors
        /// </summary>
        private IErrorHandlingService errorHandlingService;

        /// <summary>
        /// A collection of non-fatal importer issues related to the design.
        /// </summary>
        private List<IssueDescriptor> issues;

        /// <summary>
        /// Constructs a BoardDesignData instance.
        /// </summary>
        /// <param name="componentTypes">List of componentTypes</param>
        /// <param name="holes">List of holes</param>
        /// <param name="cutouts">A collection of cutouts.</param>
        /// <param name="caseSensitiveArg">The case sensitive flag</param>
        /// <param name="errorHandlingService">Handing errors</param>
        /// <param name="updateEmbedded">The update embedded components flag</param>
        public BoardDesignData(IEnumerable<BoardComponentType> componentTypes, IEnumerable<BoardHole> holes, IEnumerable<BoardCutout> cutouts, IEnumerable<BoardArea> boardareas, bool caseSensitiveArg, IErrorHandlingService errorHandlingService, bool updateEmbedded = false, List<IssueDescriptor> issues = null)
        {
            this.caseSensitive = caseSensitiveArg;
            // All three indexes share one key comparison chosen by caseSensitive. When it is
            // false, "R1" and "r1" are the same key, so the second is handled as a duplicate.
            this.componentsByIdIndex = this.caseSensitive ? new Dictionary<string, BoardComponent>() : new Dictionary<string, BoardComponent>(StringComparer.OrdinalIgnoreCase);
            this.boardObjectsByDesignatorIndex = this.caseSensitive ? new Dictionary<string, BoardObject>() : new Dictionary<string, BoardObject>(StringComparer.OrdinalIgnoreCase);
            this.componentTypesIndex = this.caseSensitive ? new Dictionary<string, BoardComponentType>() : new Dictionary<string, BoardComponentType>(StringComparer.OrdinalIgnoreCase);
            // The updateEmbedded argument sets the field. Clone does not pass it, so in a clone
            // UpdateEmbeddedComponents returns at once whenever BoardLayers is assigned.
            this.updateEmbedded = updateEmbedded;

            this.BoardNets = new Dictionary<string, BoardNet>();
            this.BoardAreas = boardareas.ToList();

            this.errorHandlingService = errorHandlingService;
            this.componentTypes = componentTypes;
            this.issues = issues;


            // Components are indexed before holes, cutouts and areas. A hole, cutout or area whose
            // key matches a component designator is then skipped silently, because the component
            // already owns the key.
            this.UpdateComponentTypes();

            this.Holes = holes;
            foreach (var hole in holes)
            {
                // A hole with a UniqueID is keyed by OriginalDesignator rather than Designator.
                // This lets several holes share one original designator; only the first one added
                // is reachable through that key.
                var key = string.IsNullOrEmpty(hole.UniqueID) ? hole.Designator : hole.OriginalDesignator;
                if (!this.boardObjectsByDesignatorIndex.ContainsKey(key))
                {
                    this.boardObjectsByDesignatorIndex.Add(key, hole);
                }

                // The UniqueID is added as a second key to the same hole, so lookups by either key
                // find it. If a UniqueID collides with an existing key, the earlier object keeps
                // it.
                if (!string.IsNullOrEmpty(hole.UniqueID) && !this.boardObjectsByDesignatorIndex.ContainsKey(hole.UniqueID))
                {
                    this.boardObjectsByDesignatorIndex.Add(hole.UniqueID, hole);
                }
            }

            this.Cutouts = cutouts;
            // Only cutouts log a duplicate designator. Duplicate hole and area keys are dropped
            // without a message.
            foreach (var cutout in cutouts)
            {
                if (!this.boardObjectsByDesignatorIndex.ContainsKey(cutout.Designator))
                {
                    this.boardObjectsByDesignatorIndex.Add(cutout.Designator, cutout);
                }
                else
                {
                    errorHandlingService.Logger.Error("Cutout designator " + cutout.Designator + " was already added.");
                }
            }

            foreach (var boardarea in boardareas)
            {
                // An area with neither a UniqueID nor a Designator is not indexed at all. It can
                // still be reached through BoardAreas, since every area was copied there before
                // this loop.
                if (!string.IsNullOrEmpty(boardarea.UniqueID) || !string.IsNullOrEmpty(boardarea.Designator))
                {
                    if (!string.IsNullOrEmpty(boardarea.Designator) && !this.boardObjectsByDesignatorIndex.ContainsKey(boardarea.Designator))
                    {
                        this.boardObjectsByDesignatorIndex.Add(boardarea.Designator, boardarea);
                    }

                    if (!string.IsNullOrEmpty(boardarea.UniqueID) && !this.boardObjectsByDesignatorIndex.ContainsKey(boardarea.UniqueID))
                    {
                        this.boardObjectsByDesignatorIndex.Add(boardarea.UniqueID, boardarea);
                    }
                }
            }

            this.WorkflowState = WorkflowState.None;
            // These four defaults are only starting values. Callers assign the real settings
            // through the properties after construction.
            this.LayersExportMode = LayersExportMode.NoLayers; // expected to override from exporter
            this.CopperExportFeatures = BoardCopperExportFeatures.NoCopper;
            this.CollaborationFlags = BoardCollaborationFlags.None;

            Messages = new List<string>();

            // NoPoint marks that no MCAD/ECAD origin offset is known yet.
            BoardOffsetMcadToEcadOrigin = BoardPoint.NoPoint;
        }

        /// <summary>
        /// All holes in the design
        /// </summary>
        public IEnumerable<BoardHole> Holes { get; private set; }

        /// <summary>
        /// The design cutouts.
        /// </summary>
        public IEnumerable<BoardCutout> Cutouts { get; private set; }

        /// <summary>
        /// Gets all available 3D body models.
        /// </summary>
        public IEnumerable<Board3dBodyModelData> GetAll3dBodyModels(bool include3dbodies = true)
        {
            // double.MinValue lets every component type with a non-null BodyShape.Height pass the
            // height filter. A type whose BodyShape or Height is null compares as false and is
            // always excluded.
            return this.GetAll3dBodyModels(double.MinValue, include3dbodies);
        }

        /// <summary>
        /// Gets all available 3D body models.
        /// </summary>
        public IEnumerable<Board3dBodyModelData> GetAll3dBodyModels(double minimalHeight, bool include3dbodies = true)
        {
            foreach (var componentType in this.ComponentTypes.Where(ct => ct.BodyShape?.Height >= minimalHeight))
            {
                // When include3dbodies is false, a type is skipped if any of its components is not
                // a free 3D body. A single ordinary component therefore hides the whole type's
                // model.
                if (!include3dbodies && componentType.Components.Any(c => !c.IsFree3DBody))
                {
                    continue;
                }

                yield return componentType.BodyShape.ModelData;
            }

            // Copper layer models are never height-filtered and are returned whatever
            // include3dbodies is set to.
            if (this.CopperLayers != null)
            {
                foreach (BoardCopperLayer copperLayer in this.CopperLayers.Where(x => x.Models != null))
                {
                    foreach (var model in copperLayer.Models)
                    {
                        yield return model;
                    }
                }
            }
        }
        /// <summary>
        /// Gets the component type for the given id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public BoardComponentType GetComponentTypeById(string id)
        {
            // The index lookup honours the case-sensitivity setting. The fallback to the variant
            // library always ignores case and uses the current culture, and it throws if Variants
            // is null.
            if (!this.componentTypesIndex.TryGetValue(id, out var componentType))
            {
                componentType = this.Variants.ComponentTypeVariantLibrary.FirstOrDefault(x => x.Id.Equals(id, StringComparison.CurrentCultureIgnoreCase));
            }

            return componentType;
        }

        /// <summary>
        /// Gets list of component types with variations applied for corresponding board variant.
        /// </summary>
        /// <param name="variantId">Unique board variant identifier. If <c>null</c> then original component types will be returned.</param>
        /// <param name="failedDesignators">List of designators for which specified board variant can not be applied. Actual when alternate component designator cannot be found. Component type will be skipped.</param>
        public IEnumerable<BoardComponentType> GetComponentTypesForBoardVariant(string variantId, out List<string> failedDesignators)
        {
            failedDesignators = new List<string>();
            // Work is done on synced copies so that removing or moving components for a variant
            // never changes this design's own component types.
            var resultComponentTypes = this.ComponentTypes.Select(type => BoardComponentTypeUtils.CreateSyncedCopy(type)).ToList();

            // An empty id, an unknown variant, or a variant with no Alternate or NotFitted
            // variation all return the unchanged copies with no failures.
            if (string.IsNullOrEmpty(variantId))
            {
                return resultComponentTypes;
            }

            BoardVariant variant = this.Variants.Variants.FirstOrDefault(boardVariant => boardVariant.UniqueId == variantId);

            if (variant == null)
            {
                return resultComponentTypes;
            }

            if (!variant.Variations.Any(v => (v.VariantKind == ComponentVariation.Kind.Alternate || v.VariantKind == ComponentVariation.Kind.NotFitted)))
            {
                return resultComponentTypes;
            }

            // Legacy collections only check that an alternate component exists for each Alternate
            // variation. For example, the alternate for designator R1 is looked up under
            // CreateComponentReference("R1", description). No types are changed; missing
            // alternates are only reported.
            if (this.Variants.IsLegacyVariantsCollection)
            {
                foreach (var variation in variant.Variations.Where(variation => variation.VariantKind == ComponentVariation.Kind.Alternate))
                {
                    var alternateComponentDesignator = BoardVariants.CreateComponentReference(variation.Designator, variant.Description);

                    var alternateComponent = resultComponentTypes.SelectMany(type => type.Components)
                        .FirstOrDefault(c => c.Designator == alternateComponentDesignator);

                    if (alternateComponent == null && !failedDesignators.Contains(variation.Designator))
                    {
                        failedDesignators.Add(variation.Designator);
                    }
                }

                return resultComponentTypes;
            }

            // These variation types are copied as well, so attaching their components below cannot
            // change the Variants data.
            var variationComponentTypes = this.Variants.ConvertToBoardComponents(variantId).Select(type => BoardComponentTypeUtils.CreateSyncedCopy(type)).ToList();

            var addedVariantTypes = new List<BoardComponentType>();
            foreach (var variation in variant.Variations)
            {
                var component = resultComponentTypes.SelectMany(type => type.Components)
                    .FirstOrDefault(c => c.Designator == variation.Designator);

                // A variation whose designator is not in the design is reported as failed. Each
                // designator is listed at most once.
                if (component == null)
                {
                    if (!failedDesignators.Contains(variation.Designator))
                    {
                        failedDesignators.Add(variation.Designator);
                    }

                    continue;
                }

                var currentComponentType = component.ComponentType;
                if (variation.VariantKind == ComponentVariation.Kind.NotFitted)
                {
                    currentComponentType.Components.Remove(component);
                    continue;
                }

                // Non-Alternate kinds, and alternates that keep the same type id, leave the
                // component where it is.
                if (variation.VariantKind != ComponentVariation.Kind.Alternate || currentComponentType.Id == variation.ComponentTypeId)
                {
                    continue;
                }

                // The component is removed before the replacement type is looked up. If no
                // replacement type is found, it stays removed and its designator is reported as
                // failed.
                currentComponentType.Components.Remove(component);
                var variantComponentType = variationComponentTypes.FirstOrDefault(type => type.Id == variation.ComponentTypeId);

                if (variantComponentType != null)
                {
                    if (!addedVariantTypes.Contains(variantComponentType))
                    {
                        addedVariantTypes.Add(variantComponentType);
                    }

                    continue;
                }

                if (!failedDesignators.Contains(variation.Designator))
                {
                    failedDesignators.Add(variation.Designator);
                }
            }

            foreach (var addedVariantType in addedVariantTypes)
            {
                // If the design already has a type with the same id, the variant's components are
                // moved into it so that the id appears only once in the result. Otherwise the
                // variant type is added whole.
                var existingCompatibleVariantType = resultComponentTypes.FirstOrDefault(componentType => componentType.Id == addedVariantType.Id);
                if (existingCompatibleVariantType != null)
                {
                    foreach (var component in addedVariantType.Components)
                    {
                        component.ComponentType = existingCompatibleVariantType;
                        existingCompatibleVariantType.Components.Add(component);
                    }

                    continue;
                }

                resultComponentTypes.Add(addedVariantType);
            }

            // Types left with no components, because every component was not-fitted or replaced,
            // are dropped from the result.
            return resultComponentTypes.Where(type => type.Components.Any());
        }

        /// <summary>
        /// Returns the component with the given id.
        /// </summary>
        public BoardComponent GetComponentById(string id)
        {
            if (!this.componentsByIdIndex.TryGetValue(id, out var component))
            {
                return null;
            }

            return component;
        }

        /// <summary>
        /// Returns the board object with the given designator.
        /// </summary>
        public BoardObject GetBoardObjectByDesignator(string nonUniqueDesignator, string uniqueID = null)
        {
            // The lookup order is uniqueID first, then the designator, then components in the
            // variant library.
            if (string.IsNullOrEmpty(nonUniqueDesignator) && string.IsNullOrEmpty(uniqueID))
            {
                return null;
            }

            if (string.IsNullOrEmpty(uniqueID) || !this.boardObjectsByDesignatorIndex.TryGetValue(uniqueID, out var boardObject))
            {
                // When only a uniqueID is given and it is not in the index, nothing is found.
                if (string.IsNullOrEmpty(nonUniqueDesignator))
                {
                    return null;
                }

                if (!this.boardObjectsByDesignatorIndex.TryGetValue(nonUniqueDesignator, out boardObject))
                {
                    // The library fallback compares designators by exact case, whatever
                    // caseSensitive is set to.
                    return this.Variants?.ComponentTypeVariantLibrary
                        .FirstOrDefault(ct => ct.Components.Any(c => c.Designator == nonUniqueDesignator))
                        ?.Components.FirstOrDefault(c => c.Designator == nonUniqueDesignator);
                }
            }

            return boardObject;
        }

        /// <summary>
        /// Gets or Sets the design unit type.
        /// </summary>
        public BoardUnitType Unit { get; set; }

        /// <summary>
        /// Gets or Sets the board thickness.
        /// </summary>
        public int BoardThickness { get; set; }

        /// <summary>
        /// Gets or Sets the board color.
        /// </summary>
        public uint BoardColor { get; set; }

        /// <summary>
        /// Gets or sets the board faces color.
        /// </summary>
        public uint? BoardCoreColor { get; set; }

        /// <summary>
        /// Gets or sets the board faces opacity.
        /// </summary>
        public float? BoardCoreOpacity { get; set; }

        /// <summary>
        /// Gets or sets a collection of outline lines.
        /// </summary>
        public ComplexShape BoardOutline { get; set; }

        /// <summary>
        /// A collection of split lines.
        /// </summary>
        public List<SplitLine> BoardSplitLines { get; set; }

        /// <summary>
        /// A collection of all regions.
        /// 
        /// MCAD implementation note: implemented only as interface for integration with Melnotro Designer.
        /// DO NOT USE IN MCAD.
        /// </summary>
        public Dictionary<string, BoardRegion> BoardRegions { get; set; }

        /// <summary>
        /// A collection of areas of bending.
        /// 
        /// MCAD implementation note: implemented only as interface for integration with Melnotro Designer.
        /// DO NOT USE IN MCAD.
        /// </summary>
        public List<BendingLine> BoardBendingLines { get; set; }

        /// <summary>
        /// Gets workflow state.
        /// </summary>
        public WorkflowState WorkflowState { get; set; }

        /// <summary>
        /// Gets layers export settings.
        /// </summary>
        public LayersExportMode LayersExportMode { get; set; }

        /// <summary>
        /// Gets copper export settings.
        /// </summary>
        public BoardCopperExportFeatures CopperExportFeatures { get; set; }

        /// <summary>
        /// Gets collaboration flags.
        /// </summary>
        public BoardCollaborationFlags CollaborationFlags { get; set; }

        /// <summary>
        /// Gets history records.
        /// </summary>
        public HistoryRecord[] HistoryRecords { get; set; }

        /// <summary>
        /// Gets Board Areas.
        /// </summary>
        public List<BoardArea> BoardAreas { get; set; }

        /// <summary>
        /// An extra translation that needs to be applied to all positions inside the design
        /// to align the coordinate system with EDA.
        /// </summary>
        public BoardPoint CoordinateSystemTranslation { get; set; }


        #region Clone

        private List<T> CloneList<T>(IEnumerable<T> source) where T : ICloneable
        {
            var thelist = new List<T>();

            if (source != null)
            {
                // Each element is cast back to T after Clone. A Clone that returns another type
                // throws InvalidCastException. A null source gives an empty list, not null.
                thelist.AddRange(source.Select(x => (T)x.Clone()));
            }

            return thelist;
        }

        private List<T> CloneBoardList<T>(IEnumerable<T> source) where T : BoardObject
        {
            var thelist = new List<T>();

            if (source != null)
            {
                thelist.AddRange(source.Select(x => (T)x.Clone()));
            }

            return thelist;
        }

        /// <summary>
        /// Keys are shared and only the values are cloned. The copy uses the default comparer,
        /// whatever comparer the source dictionary had.
        /// </summary>
        private Dictionary<TKey, TValue> CloneDictionary<TKey, TValue>(IDictionary<TKey, TValue> source) where TValue : ICloneable
        {
            var thelist = new Dictionary<TKey, TValue>();

            if (source != null)
            {
                foreach (var pair in source)
                {
                    thelist.Add(pair.Key, (TValue)pair.Value.Clone());
                }
            }

            return thelist;
        }

        public IDesignData Clone()
        {
            // The clone is built by the constructor, so its indexes and duplicate checks are
            // rebuilt from the cloned objects. The issues list is not passed on, so duplicates are
            // only logged. Null Holes or Cutouts become empty lists here.
            var clonedAreas = this.CloneList(this.BoardAreas);
            var clone = new BoardDesignData(CloneList(this.ComponentTypes), CloneBoardList(this.Holes), CloneBoardList(this.Cutouts), clonedAreas, this.caseSensitive, this.errorHandlingService)
            {
                DesignFileName = this.DesignFileName,
                DesignVariantId = this.DesignVariantId,
                DesignVariantName = this.DesignVariantName,
                BoardThickness = this.BoardThickness,
                BoardColor = this.BoardColor,
                CoordinateSystemTranslation = this.CoordinateSystemTranslation,
                Unit = this.Unit,
                WorkflowState = this.WorkflowState,
                LayersExportMode = this.LayersExportMode,
                CopperExportFeatures = this.CopperExportFeatures,
                CollaborationFlags = this.CollaborationFlags,
                BoardLayers = this.CloneList(this.BoardLayers),
                CopperLayers = this.CloneList(this.CopperLayers),
                CopperRegions = this.CloneList(this.CopperRegions),
                Tracks = this.CloneList(this.Tracks).ToArray(),
                Vias = this.CloneList(this.Vias).ToArray(),
                PushComment = this.PushComment,
                BoardSplitLines = this.CloneList(this.BoardSplitLines),
                BoardRegions = this.CloneDictionary(this.BoardRegions),
                BoardBendingLines = this.CloneList(this.BoardBendingLines)
            };

            // BoardNets is filled after construction because the constructor always creates a
            // fresh, empty dictionary.
            foreach (var tuple in this.BoardNets)
            {
                clone.BoardNets.Add(tuple.Key, (BoardNet)tuple.Value.Clone());
            }

            if (this.HistoryRecords != null)
            {
                clone.HistoryRecords = this.CloneList(this.HistoryRecords).ToArray();
            }

            // This assigns the same cloned areas the constructor indexed, so objects indexed by
            // designator are the same instances as those in clone.BoardAreas.
            if (BoardAreas != null)
            {
                clone.BoardAreas = clonedAreas;
            }

            if (BoardOutline != null)
            {
                clone.BoardOutline = (ComplexShape)BoardOutline.Clone();
            }

            return clone;
        }
        #endregion Clone

        /// <summary>
        /// Name of the design file being exported
        /// </summary>
        public string DesignFileName { get; set; }

        /// <summary>
        /// The current design's variant unique id.
        /// </summary>
        public string DesignVariantId { get; set; }

        /// <summary>
        /// The current design's variant name.
        /// </summary>
        public string DesignVariantName { get; set; }

        /// <summary>
        /// Board nets
        /// </summary>
        public Dictionary<string, BoardNet> BoardNets { get; set; }

        /// <summary>
        /// Copper layers
        /// </summary>
        public List<BoardCopperLayer> CopperLayers { get; set; }

        /// <summary>
        /// Recalculate component positions
        /// </summary>
        private void UpdateEmbeddedComponents()
        {
            // Nothing below runs unless the design was constructed with updateEmbedded set to
            // true.
            if (!this.updateEmbedded)
            {
                return;
            }

            foreach (var componentType in this.ComponentTypes)
            {
                // Elevation is reset once per type, not per component, so a component whose layer
                // is never matched starts from the previous component's total.
                int elevation = 0;
                foreach (var component in componentType.Components)
                {
                    bool found = false;
                    int layerId = component.LayerID;
                    // Layers are walked in list order and thicknesses are summed until the
                    // component's layer is found. For example, with thicknesses 10 and 20 and the
                    // component on the second, internal layer placed below, the walk adds 10 and
                    // then sets -20. The stored Z is 20.
                    foreach (var layer in this.BoardLayers)
                    {
                        if (layerId == layer.PlatformLayerID)
                        {
                            switch (layer.LayerPosition)
                            {
                                case BoardLayerPosition.Top:
                                    elevation = 0;
                                    found = true;
                                    break;
                                case BoardLayerPosition.Bottom:
                                    elevation = 0;
                                    found = true;
                                    break;
                                case BoardLayerPosition.Internal:
                                    // An Internal component placed Above stops at the summed
                                    // thickness of the layers before it. A component placed any
                                    // other way overwrites elevation and keeps walking, because
                                    // found stays false.
                                    if (component.Placement == BoardComponentPlacement.Above)
                                    {
                                        found = true;
                                    }
                                    else
                                    {
                                        elevation = -layer.Thickness;
                                    }

                                    break;
                            }
                        }

                        if (found)
                        {
                            break;
                        }

                        elevation += layer.Thickness;
                    }

                    // The sign is flipped so that depth into the stack becomes a negative Z value.
                    component.Location = new BoardPoint(component.Location.X, component.Location.Y, -elevation);
                }
            }
        }

        /// <summary>
        /// Gets updates the component type index.
        /// </summary>
        private void UpdateComponentTypes()
        {
            // Clear indices 
            this.componentsByIdIndex.Clear();
            // Clearing and stripping component entries before reindexing keeps holes, cutouts and
            // areas in the designator index, so a reassigned ComponentTypes never leaves stale
            // components behind.
            this.componentTypesIndex.Clear();

            // remove board components
            foreach (var boardObject in this.boardObjectsByDesignatorIndex.Where(boardObject => boardObject.Value is BoardComponent).ToList())
            {
                this.boardObjectsByDesignatorIndex.Remove(boardObject.Key);
            }

            foreach (var type in this.componentTypes)
            {
                foreach (var component in type.Components)
                {
                    // Duplicate ids are checked first. The later component is then left out of
                    // both indexes, even when its designator is unique.
                    if (this.componentsByIdIndex.ContainsKey(component.Id))
                    {
                        string nestedMessage = string.Format(LocalizedStrings.MessagesDuplicateIds, component.Id);
                        this.errorHandlingService.LogError(nestedMessage + Environment.NewLine, null, LogEntry.LogType.None, LogEntry.Status.Error, null);
                        this.issues?.Add(new IssueDescriptor
                        {
                            Level = LogEntry.Status.Error,
                            LogType = LogEntry.LogType.None,
                            Message = nestedMessage,
                            ObjectId = component.Designator,
                            ObjectType = BoardObjectType.Component
                        });
                        continue;
                    }

                    // A component with no designator is not indexed by id either, so
                    // GetComponentById returns null for it.
                    if (string.IsNullOrEmpty(component.Designator))
                    {
                        this.errorHandlingService.Logger.Error("Component with id " + component.Id + " has no designator");
                        continue;
                    }

                    // This also catches a clash with a hole, cutout or area key, but only when
                    // ComponentTypes is reassigned later. During construction the index holds no
                    // such keys yet.
                    if (this.boardObjectsByDesignatorIndex.ContainsKey(component.Designator))
                    {
                        string nestedMessage = string.Format(LocalizedStrings.MessageDuplicatedDesignators, component.Designator);
                        this.errorHandlingService.LogError(nestedMessage + Environment.NewLine, null, LogEntry.LogType.None, LogEntry.Status.Error, null);
                        this.issues?.Add(new IssueDescriptor
                        {
                            Level = LogEntry.Status.Error,
                            LogType = LogEntry.LogType.None,
                            Message = nestedMessage,
                            ObjectId = component.Designator,
                            ObjectType = BoardObjectType.Component
                        });
                        continue;
                    }

                    this.componentsByIdIndex.Add(component.Id, component);
                    this.boardObjectsByDesignatorIndex.Add(component.Designator, component);
                }

                // A type is indexed only after its components are processed. A duplicate type id
                // skips the type index, but its components are already indexed.
                if (this.componentTypesIndex.ContainsKey(type.Id))
                {
                    // The duplicate type id is reported with the duplicated-designators message
                    // text.
                    string nestedMessage = string.Format(LocalizedStrings.MessageDuplicatedDesignators, type.Id);
                    this.errorHandlingService.LogError(nestedMessage + Environment.NewLine, null, LogEntry.LogType.None, LogEntry.Status.Error, null);
                    this.issues?.Add(new IssueDescriptor
                    {
                        Level = LogEntry.Status.Error,
                        LogType = LogEntry.LogType.None,
                        Message = nestedMessage,
                        ObjectId = type.Id,
                        ObjectType = BoardObjectType.ComponentType
                    });
                    continue;
                }

                this.componentTypesIndex.Add(type.Id, type);
            }
        }

        /// <summary>
        /// Gets or sets a collection of all board layers.
        /// </summary>
        public List<BoardLayer> BoardLayers
        {
            get { return this.boardLayers; }
            set
            {
                this.boardLayers = value;
                // Every assignment recomputes component Z positions from the new layer stack, so
                // setting the layers before the component types would position nothing.
                this.UpdateEmbeddedComponents();
            }
        }

        /// <summary>
        /// Gets or sets a collection of all component types.
        /// </summary>
        public IEnumerable<BoardComponentType> ComponentTypes
        {
            get { return this.componentTypes; }
            set
            {
                this.componentTypes = value;
                // Every assignment rebuilds the id, type and component-designator indexes.
                // Changing the components of the enumerable without reassigning it leaves the
                // indexes stale.
                this.UpdateComponentTypes();
            }
        }

        /// <summary>
        /// The board's copper regions.
        /// RF2.0 Field.
        /// </summary>
        public List<BoardCopperRegion> CopperRegions { get; set; }

        /// <summary>
        /// A collection of all tracks.
        /// </summary>
        public BoardTrack[] Tracks { get; set; }

        /// <summary>
        /// The vias in the design.
        /// </summary>
        public BoardVia[] Vias { get; set; }

        /// <summary>
        /// Indicates whether the design contains hatched copper polygons.
        /// </summary>
        public bool HasHatchedCopperPolygons { get; set; }

        /// <summary>
        /// The current push action's comment related to undo-redo
        /// </summary>
        public string PushComment { get; set; }

        /// <summary>
        /// Gets or sets information about the current configuration of board.
        /// </summary>
        public BoardVariants Variants { get; set; }

        /// <summary>
        /// This information will only be filled if the checkbox "Exchange board origin" is enabled in the settings.
        /// </summary>
        public BoardPoint BoardOrigin { get; set; }

        /// <summary>
        /// This information stores an offset of MCAD origin from the ECAD one. Expected to be filled if mirroring is applied.
        /// </summary>
        public BoardPoint BoardOffsetMcadToEcadOrigin { get; set; }

        public int MinimalHeightComponentsShown { get; set; }

        /// <summary>
        /// Gets or sets messages received from export.
        /// </summary>
        public List<string> Messages { get; set; }

        /// <summary>
        /// Gets the global offset values for each copper layer.
        /// </summary>
        public Dictionary<string, int> CopperLayersOffsets { get; set; }

        /// <summary>
        /// Indicates whether the design contains RigidFlex items 
        /// </summary>
        public bool IsRF20Design { get; set; }
    }
}
