/*
 * Rebuilds a board design, or a multi-board assembly, from a loaded exchange data set. It looks
 * objects up by id, name and type, and turns their user properties and geometry into design
 * objects. ImportDesign loads the data set and the unit first. It then walks the items into
 * component types, holes and cutouts, and collects vias, keep-outs, the summary, the outline,
 * tracks, copper regions, variants and messages, applying the context's transform last. Both entry
 * points store the data set and unit in fields that every reader below uses, so a read is only
 * valid after its import call has set them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;
using Melnotro.Designer.Mechatronic.Core.Utils;

namespace Melnotro.Designer.Mechatronic
{
    /// <summary>
    /// Reads a design back from the exchange file (IDX 2.0) that <see cref="DesignExportService"/> writes:
    /// the design summary, the layer stack and board outline, component types and their components,
    /// holes, cutouts, keep-outs, vias, tracks, copper regions and variants; and a multi-board assembly.
    /// Written from its callers (the user actions) as the reverse of the writer.
    /// </summary>
    [Export(typeof(IDesignImportService))]
    class DesignImportService : IDesignImportService
    {
        /// <summary>
        /// Supplied by composition through the Import attributes; none is null-checked before use.
        /// </summary>
        [Import] private IErrorHandlingService errorHandlingService;
        [Import] private IMeasurementUnitsService measurementUnitsService;
        [Import] private IDataSerializationService dataSerializationService;
        [Import] private IMbaObjectsFactory mbaObjectsFactory;

        /// <summary>
        /// Suffix that ties a shape element's id to the name of the object it shapes; ReadBoard
        /// strips it to find a track's polyline.
        /// </summary>
        private const string ShapeElementSuffix = "_SHAPE_ELEMENT";
        /// <summary>
        /// Marks a copper shape as a hole in the region read just before it on the same layer.
        /// </summary>
        private const string CutoutSuffix = "__CUTOUT";

        /// <summary>
        /// Set by each import call and read by every lookup below; a second import replaces it.
        /// </summary>
        private EDMDDataSetIndexed dataSet;
        /// <summary>
        /// Every length read is converted from this unit to coordinates, so it must be set before
        /// any geometry or placement is read.
        /// </summary>
        private BoardUnitType unit;

        /// <summary>
        /// Reads the design in a fixed order because the later readers depend on the unit and on
        /// the lists built earlier. It returns the design, or the context's transform of it.
        /// </summary>
        public IDesignData ImportDesign(Stream stream, DataImportContext importContext, ServerSettingsLazyCache serverSettingsCache)
        {
            dataSet = new EDMDDataSetIndexed((IdxSchema2.EDMDDataSet)dataSerializationService.LoadData(stream));
            // A missing summary object gives an empty dictionary, and ReadUnit then throws, so a
            // file without units fails before any item is read.
            var summary = Properties(dataSet.FindObjectByName(IdxUtils.DesignSummaryExternalSourceName));
            unit = ReadUnit(summary);

            // A null result from the lookup becomes an empty array so the queries below never see
            // null.
            var items = dataSet.FindObjectsOfType<IdxSchema2.EDMDItem>() ?? new IdxSchema2.EDMDItem[0];
            // Indexes the instances of assembly items by the id of the item they place, so each
            // single item finds its placements without a rescan. Instances with no Item are
            // dropped.
            var instancesByItem = items.Where(i => i.ItemType == IdxSchema2.EDMDItemType.assembly && i.ItemInstance != null)
                .SelectMany(i => i.ItemInstance).Where(i => i.Item != null)
                .GroupBy(i => i.Item).ToDictionary(g => g.Key, g => g.ToList());
            // An item that is never placed gets an empty list, so a component type can have no
            // components and a hole feature can yield nothing.
            List<IdxSchema2.EDMDItemInstance> InstancesOf(IdxSchema2.EDMDItem item) =>
                instancesByItem.TryGetValue(item.id, out var list) ? list : new List<IdxSchema2.EDMDItemInstance>();

            var componentTypes = new List<BoardComponentType>();
            var variantLibrary = new List<BoardComponentType>();
            var holes = new List<BoardHole>();
            var cutouts = new List<BoardCutout>();
            var vias = new List<BoardVia>();
            // Each single item is either a package (a component type) or a shape that is an
            // inter-stratum feature (a hole or a cutout); any other single item is skipped here.
            foreach (var item in items.Where(i => i.ItemType == IdxSchema2.EDMDItemType.single))
            {
                try
                {
                    if (item.PackageName != null)
                    {
                        var properties = Properties(item);
                        var componentType = ReadComponentType(item, properties);
                        // Only the design's own types carry IsFromLocalPcbLibrary; the variants' library types do not.
                        if (properties.ContainsKey(IdxUtils.ComponentPropertyNameIsFromLocalPcbLibrary))
                        {
                            // Components come only from this item's placements, and each component
                            // links back to the type it was read for.
                            foreach (var instance in InstancesOf(item))
                                componentType.Components.Add(ReadComponent(instance, componentType));
                            componentTypes.Add(componentType);
                        }
                        else
                        {
                            // A type without the flag is kept only for the variants; it gets no
                            // components and does not join the design's own types.
                            variantLibrary.Add(componentType);
                        }
                    }
                    else if (item.Shape != null && dataSet.FindObjectById(item.Shape) is IdxSchema2.EDMDInterStratumFeature feature)
                    {
                        // Properties are read once per feature and shared by all its instances;
                        // only designator, placement and associated part differ per instance.
                        var properties = Properties(feature);
                        foreach (var instance in InstancesOf(item))
                        {
                            // The cutout flag only needs to be present; its value is not read.
                            if (properties.ContainsKey(IdxUtils.HolePropertyNameIsCutout))
                                cutouts.Add(ReadCutout(feature, instance));
                            else
                                holes.Add(ReadHole(feature, properties, instance));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The catch covers only this item. A bad item, such as an instance id shorter
                    // than its suffix in ReadComponent, is logged, and the import goes on without
                    // it.
                    errorHandlingService.LogError("Unable to import item " + item.id + ": " + ex.Message, ex);
                }
            }

            // Vias are features with no shape element, told apart by a via location property. A
            // via's fields are read from properties, not from geometry, and a missing value reads
            // as 0 or null.
            foreach (var feature in dataSet.FindObjectsOfType<IdxSchema2.EDMDInterStratumFeature>(f => f.ShapeElement == null) ?? new IdxSchema2.EDMDInterStratumFeature[0])
            {
                var properties = Properties(feature);
                if (properties.ContainsKey(IdxUtils.ViaPropertyNameLocationX))
                {
                    vias.Add(new BoardVia
                    {
                        Location = new BoardPoint(Int(properties, IdxUtils.ViaPropertyNameLocationX), Int(properties, IdxUtils.ViaPropertyNameLocationY)),
                        CopperDiameter = Int(properties, IdxUtils.ViaPropertyNameCopperDiameter),
                        HoleDiameter = Int(properties, IdxUtils.HolePropertyNameHoleDiameter),
                        StartLayerName = Text(properties, IdxUtils.ViaPropertyNameStartLayerName),
                        EndLayerName = Text(properties, IdxUtils.ViaPropertyNameEndLayerName)
                    });
                }
            }

            // Every keep-out becomes a board area, whichever side it is on.
            var boardAreas = (dataSet.FindObjectsOfType<IdxSchema2.EDMDKeepOut>() ?? new IdxSchema2.EDMDKeepOut[0]).Select(ReadKeepout).ToList();

            // Case sensitivity defaults to false when the context or its configuration is null.
            var design = new BoardDesignData(componentTypes, holes, cutouts, boardAreas, importContext?.Configuration?.BoardDataCaseSensitive ?? false, errorHandlingService);
            design.Unit = unit;
            // Runs after the unit is stored, so the summary's values sit beside a unit that
            // matches them.
            ReadSummary(design, summary);
            // Needs the unit field, which was set from the summary at the start of the call.
            ReadBoard(design);
            if (vias.Count > 0)
                design.Vias = vias.ToArray();

            // A variant is a single item whose id and name both carry the prefix; both are checked
            // because ReadVariant strips the prefix from each.
            var variants = items.Where(i => i.ItemType == IdxSchema2.EDMDItemType.single && i.id != null && i.id.StartsWith("_PROJECT_VARIANT_") && i.Name != null && i.Name.StartsWith("_PROJECT_VARIANT_"))
                .Select(ReadVariant).ToList();
            // Variants are set when either list has entries, so a library with no variants still
            // yields a Variants object.
            if (variants.Count > 0 || variantLibrary.Count > 0)
                design.Variants = new BoardVariants { ComponentTypeVariantLibrary = variantLibrary, Variants = variants };

            // Uses the all-properties form because the messages repeat one key; a dictionary would
            // keep only the last message. A missing messages object gives an empty list.
            design.Messages = Properties(dataSet.FindObjectById(IdxUtils.MessagesSourceName) as IdxSchema2.EDMDExtensibleObject, all: true)
                .Select(p => p.Value).ToList();

            // The transform receives the fully read design and its result is returned in its
            // place.
            return importContext?.Transform != null ? importContext.Transform(design) : design;
        }

        /// <summary>
        /// Reads only the assembly items whose Description names a known kind, and builds a body
        /// part or a PCB part for each. The unit field is set here too, because the placement
        /// conversion relies on it.
        /// </summary>
        public IMbaDesignData ImportMBADesign(Stream targetStream, DataImportContext importContext)
        {
            dataSet = new EDMDDataSetIndexed((IdxSchema2.EDMDDataSet)dataSerializationService.LoadData(targetStream));
            var design = mbaObjectsFactory.CreateEmptyDesign();
            design.Unit = unit = ReadUnit(Properties(dataSet.FindObjectByName(IdxUtils.DesignSummaryExternalSourceName)));
            design.Children = new List<IMbaObject>();
            // A null lookup result becomes an empty array, so a file without assemblies gives an
            // empty Children list.
            foreach (var item in dataSet.FindObjectsOfType<IdxSchema2.EDMDItem>(i => i.ItemType == IdxSchema2.EDMDItemType.assembly) ?? new IdxSchema2.EDMDItem[0])
            {
                // Enum.TryParse is case-sensitive here and also accepts numeric text; an item
                // whose Description is not a kind is skipped.
                if (!Enum.TryParse<MbaObjectKind>(item.Description, out var kind))
                    continue;
                var properties = Properties(item);
                IMbaObject mbaObject;
                switch (kind)
                {
                    case MbaObjectKind.BodyPart:
                        var body = mbaObjectsFactory.CreateBodyPart();
                        body.Title = Text(properties, "Title");
                        body.ModelData = new Board3dBodyModelData
                        {
                            ModelFileHash = Text(properties, "ModelFileHash"),
                            ModelDisplayName = Text(properties, "ModelDisplayName"),
                            ModelFileExtension = Text(properties, "ModelFileExtension"),
                            ModelIdOnServer = Text(properties, "ModelIdOnServer"),
                            IsEcadProvidesRaw3dModel = Bool(properties, "IsEcadProvidesRaw3dModel")
                        };
                        mbaObject = body;
                        break;
                    case MbaObjectKind.PcbPart:
                        var pcb = mbaObjectsFactory.CreatePcbPart();
                        pcb.Title = Text(properties, "Title");
                        pcb.ManagedProjectGuid = Text(properties, "ManagedProjectGuid");
                        pcb.ProjectRevisionGuid = Text(properties, "ProjectRevisionGuid");
                        mbaObject = pcb;
                        break;
                    default:
                        continue;
                }
                // Name comes from the item itself; the other ids come from its properties and are
                // null when absent.
                mbaObject.Name = item.Name;
                mbaObject.UID = Text(properties, "UID");
                mbaObject.PlatformID = Text(properties, "PlatformID");
                mbaObject.Designator = Text(properties, "Designator");
                // Only the first instance's transformation is used; an item without instances
                // keeps the factory's default transform.
                var transformation = item.ItemInstance?.FirstOrDefault()?.Transformation;
                if (transformation != null)
                    mbaObject.Transform = MatrixUtils.ConvertToTransformationMatrix(transformation);
                design.Children.Add(mbaObject);
            }
            return design;
        }

        #region Summary and board

        /// <summary>
        /// Maps the summary's unit text to a unit type by exact match. Missing or unknown text
        /// throws, and in ImportDesign that throw is not caught.
        /// </summary>
        private BoardUnitType ReadUnit(Dictionary<string, string> summary)
        {
            switch (Text(summary, IdxUtils.DesignSummaryUnitsPropertyName))
            {
                case IdxUtils.DesignSummaryUnitsMil:
                    return BoardUnitType.Imperial;
                case IdxUtils.DesignSummaryUnitsMm:
                    return BoardUnitType.Metric;
                case IdxUtils.DesignSummaryUnitsCoord:
                    return BoardUnitType.Coord;
                default:
                    throw new Exception("Unknown design units in design file.");
            }
        }

        private void ReadSummary(BoardDesignData design, Dictionary<string, string> summary)
        {
            design.DesignFileName = Text(summary, IdxUtils.DesignSummaryDesignFileName);
            design.DesignVariantId = Text(summary, IdxUtils.DesignSummaryVariantId);
            design.DesignVariantName = Text(summary, IdxUtils.DesignSummaryVariantName);
            // Only an exact match with IdxUtils.True sets the flag; any other text, or none, gives
            // false.
            design.IsRF20Design = Text(summary, IdxUtils.DesignSummaryIsRF20) == IdxUtils.True;
            // Colors and opacity are parsed with the invariant culture; text that is missing or
            // unparsable leaves the design's current value.
            if (uint.TryParse(Text(summary, IdxUtils.DesignSummaryBoardColor), NumberStyles.Integer, CultureInfo.InvariantCulture, out var color))
                design.BoardColor = color;
            if (uint.TryParse(Text(summary, IdxUtils.DesignSummaryBoardCoreColor), NumberStyles.Integer, CultureInfo.InvariantCulture, out var coreColor))
                design.BoardCoreColor = coreColor;
            if (float.TryParse(Text(summary, IdxUtils.DesignSummaryBoardCoreOpacity), NumberStyles.Float, CultureInfo.InvariantCulture, out var opacity))
                design.BoardCoreOpacity = opacity;
            // The points are parsed only when their key is present, so an absent key leaves the
            // design's own value.
            if (summary.ContainsKey(IdxUtils.DesignSummaryCoordinateSystemTranslation))
                design.CoordinateSystemTranslation = BoardPoint.Parse(summary[IdxUtils.DesignSummaryCoordinateSystemTranslation]);
            if (summary.ContainsKey(IdxUtils.DesignSummaryBoardOrigin))
                design.BoardOrigin = BoardPoint.Parse(summary[IdxUtils.DesignSummaryBoardOrigin]);
            if (summary.ContainsKey(IdxUtils.DesignSummaryOffsetMcadToEcadBoardOrigin))
                design.BoardOffsetMcadToEcadOrigin = BoardPoint.Parse(summary[IdxUtils.DesignSummaryOffsetMcadToEcadBoardOrigin]);

            // Json returns null for missing text, and malformed JSON throws out of this call.
            var layers = Json<BoardLayerDataContract[]>(Text(summary, IdxUtils.DesignSummaryLayers));
            // Board layers are never null; an absent list gives an empty one. The copper layers,
            // split lines, regions and bending lines below stay null when absent.
            design.BoardLayers = layers?.Select(l => l.ToBoardLayer()).ToList() ?? new List<BoardLayer>();
            design.CopperLayers = Json<BoardCopperLayerDataContract[]>(Text(summary, IdxUtils.DesignSummaryCopperLayers))?.Select(l => l.ToBoardCopperLayer()).ToList();
            design.BoardSplitLines = Json<List<SplitLine>>(Text(summary, IdxUtils.DesignSummarySplitLines));
            design.BoardRegions = Json<Dictionary<string, BoardRegion>>(Text(summary, IdxUtils.DesignSummaryRegions));
            design.BoardBendingLines = Json<List<BendingLine>>(Text(summary, IdxUtils.DesignSummaryBendingLines));
        }

        /// <summary>
        /// The board outline is the stratum that the "BoardOutline" instance's item shapes (the first
        /// dielectric layer); each signal layer's shapes are its tracks and copper regions.
        /// </summary>
        private void ReadBoard(BoardDesignData design)
        {
            // Finds the outline by instance name, whichever item holds it; without it the design
            // gets no outline, thickness, tracks or copper regions.
            var outlineInstance = dataSet.FindObjectsOfType<IdxSchema2.EDMDItem>(i => i.ItemInstance != null)?
                .SelectMany(i => i.ItemInstance).FirstOrDefault(i => i.Name == "BoardOutline");
            if (outlineInstance == null)
                return;
            var outlineItem = dataSet.FindObjectById(outlineInstance.Item) as IdxSchema2.EDMDItem;
            // An empty id is passed in place of a null shape id, so a missing item or shape just
            // yields no stratum.
            var outlineStratum = dataSet.FindObjectById(outlineItem?.Shape ?? "") as IdxSchema2.EDMDStratum;
            if (outlineStratum?.ShapeElement?.Length > 0)
            {
                // Only the stratum's first shape element is read as the outline; the bounds are
                // not needed here.
                var outline = ReadShapeElement(outlineStratum.ShapeElement[0], out _, out _);
                // Always stores a complex shape: a single curve is wrapped so callers see one
                // shape type.
                design.BoardOutline = outline as ComplexShape ?? new ComplexShape { Shapes = new[] { outline } };
            }
            // A missing THICKNESS reads as 0 before the conversion.
            design.BoardThickness = measurementUnitsService.UnitToCoord(unit, Double(Properties(outlineInstance), "THICKNESS"));

            var tracks = new List<BoardTrack>();
            var regions = new List<BoardCopperRegion>();
            // Only strata whose technology is a signal layer and that have shape elements carry
            // tracks and copper.
            foreach (var stratum in dataSet.FindObjectsOfType<IdxSchema2.EDMDStratum>() ?? new IdxSchema2.EDMDStratum[0])
            {
                var technology = dataSet.FindObjectById(stratum.StratumTechnology ?? "") as IdxSchema2.EDMDStratumTechnology;
                if (technology == null || technology.LayerPurpose != IdxSchema2.EDMDLayerPurpose.Signal || stratum.ShapeElement == null)
                    continue;
                // The writer's layer prefix is rebuilt from the layer name: "Top Layer" gives
                // "TOP_LAYER", so its shapes are named "TOP_LAYER_SHAPE_…" and its pads
                // "PAD_TOP_LAYER_SHAPE_…".
                var layerIdPrefix = stratum.Name.ToUpperInvariant().Replace(' ', '_');
                // Declared inside the stratum loop, so a cutout can only attach to a region on the
                // same layer.
                BoardCopperRegion region = null;
                foreach (var shapeElementId in stratum.ShapeElement)
                {
                    // "TRACE_1_SHAPE_ELEMENT" becomes "TRACE_1", the id of the polyline that the
                    // track reads; an id without the suffix is used as it stands.
                    var name = shapeElementId.EndsWith(ShapeElementSuffix) ? shapeElementId.Substring(0, shapeElementId.Length - ShapeElementSuffix.Length) : shapeElementId;
                    // The polyline's name holds the net name and its thickness the track width; a
                    // missing thickness gives width 0.
                    if (name.StartsWith("TRACE_") && dataSet.FindObjectById(name) is IdxSchema2.EDMDPolyLine polyline)
                    {
                        tracks.Add(new BoardTrack
                        {
                            LayerName = stratum.Name,
                            NetName = polyline.Name,
                            Width = polyline.Thickness != null ? measurementUnitsService.UnitToCoord(unit, polyline.Thickness.Value) : 0,
                            Points = ReadPolylinePoints(polyline)
                        });
                        continue;
                    }
                    var isPad = name.StartsWith("PAD_" + layerIdPrefix + "_SHAPE_");
                    // Any shape that is neither a pad nor one of this layer's shapes is skipped
                    // here.
                    if (!isPad && !name.StartsWith(layerIdPrefix + "_SHAPE_"))
                        continue; // the layer's fill by the board outline, or a via's copper and drill
                    var shape = ReadShapeElement(shapeElementId, out _, out _);
                    // Relies on document order: a cutout shape is added as a hole to the most
                    // recent region. A cutout that comes before any region on its layer starts a
                    // region of its own.
                    if (name.EndsWith(CutoutSuffix) && region != null)
                    {
                        region.HoleShapes.Add(shape);
                    }
                    else
                    {
                        // The region takes the layer's name, and its type is taken from the pad
                        // prefix.
                        region = new BoardCopperRegion(stratum.Name, shape) { RegionType = isPad ? BoardCopperRegionType.Pad : BoardCopperRegionType.Region };
                        regions.Add(region);
                    }
                }
            }
            if (tracks.Count > 0)
                design.Tracks = tracks.ToArray();
            if (regions.Count > 0)
                design.CopperRegions = regions;
        }

        #endregion

        #region Objects

        /// <summary>
        /// Builds a component type from an item's properties, plus its body from the shape's first
        /// element when the shape is an assembly component.
        /// </summary>
        private BoardComponentType ReadComponentType(IdxSchema2.EDMDItem item, Dictionary<string, string> properties)
        {
            // Id falls back to the first package name when PARTNUM is absent.
            var componentType = new BoardComponentType
            {
                Id = Text(properties, "PARTNUM") ?? item.PackageName.FirstOrDefault()?.ObjectName,
                CompanyComponentId = Text(properties, "CompanyComponentId"),
                DMSComponentName = Text(properties, "DMSMODELNAME"),
                ItemGuid = Text(properties, IdxUtils.ComponentTypePropertyNameItemGuid),
                RevisionGuid = Text(properties, IdxUtils.ComponentTypePropertyNameRevisionGuid),
                IsFromLocalPcbLibrary = Bool(properties, IdxUtils.ComponentPropertyNameIsFromLocalPcbLibrary),
                Properties = Json<TupleDataContract<string, string>[]>(Text(properties, IdxUtils.PartPropertyNameProperties))?.Select(t => t.ToTuple()).ToArray()
            };
            var assemblyComponent = dataSet.FindObjectById(item.Shape ?? "") as IdxSchema2.EDMDAssemblyComponent;
            if (assemblyComponent?.ShapeElement?.Length > 0)
            {
                // The curve set's lower and upper bounds become the body's standoff height and
                // height.
                var shape = ReadShapeElement(assemblyComponent.ShapeElement[0], out var standoffHeight, out var height);
                // The raw-model flag is stored as a property of its own, so it overrides whatever
                // the JSON held; with no model data the flag is dropped.
                var modelData = Json<Board3dBodyModelDataContract>(Text(properties, IdxUtils.PartPropertyNameComponentBodyModelData))?.ToBoard3dBodyModelData();
                if (modelData != null)
                    modelData.IsEcadProvidesRaw3dModel = Bool(properties, IdxUtils.PartPropertyNameComponentBodyIsEcadProvidesRaw3dModel);
                componentType.BodyShape = new ComponentBodyShape { Shape = shape, StandoffHeight = standoffHeight, Height = height, ModelData = modelData };
            }
            return componentType;
        }

        /// <summary>
        /// Reads one placed component. The instance id must end with "_INSTANCE": "R1_INSTANCE"
        /// gives "R1", and a shorter id throws, which is caught for the whole item in ImportDesign.
        /// </summary>
        private BoardComponent ReadComponent(IdxSchema2.EDMDItemInstance instance, BoardComponentType componentType)
        {
            var properties = Properties(instance);
            // DecodeName turns the writer's _xHHHH_ escapes in ids and designators back into
            // characters.
            var component = new BoardComponent
            {
                Id = XmlConvert.DecodeName(instance.id.Substring(0, instance.id.Length - "_INSTANCE".Length)),
                Designator = XmlConvert.DecodeName(instance.Name),
                ComponentType = componentType,
                IsFree3DBody = Bool(properties, IdxUtils.ComponentPropertyNameIsFree3dBody),
                IsLocked = Bool(properties, IdxUtils.ComponentPropertyNameIsLocked),
                IsMcadUsesOwn3dBody = Bool(properties, IdxUtils.ComponentPropertyNameIsMcadUsesOwn3dModel),
                Deepening = Int(properties, IdxUtils.ComponentPropertyNameDeepening),
                Free3DBody_RotationX = Double(properties, IdxUtils.ComponentPropertyNameFree3dBodyRotationX),
                Free3DBody_RotationY = Double(properties, IdxUtils.ComponentPropertyNameFree3dBodyRotationY),
                Free3DBody_RotationZ = Double(properties, IdxUtils.ComponentPropertyNameFree3dBodyRotationZ),
                Free3DBody_StandoffHeight = Int(properties, IdxUtils.ComponentPropertyNameFree3dBodyStandoffHeight),
                BoardRegionName = Text(properties, IdxUtils.BoardRegionNameProperty),
                InnerBodyRelativeToBoardTransform = ReadBodyTransformation(instance.InnerBodyRelativeToBoardTransform),
                ModelInComponentTransform = ReadBodyTransformation(instance.InnerBodyInComponentTransform)
            };
            // Placement is the side that ReadPlacement works out from the matrix; holes and
            // cutouts discard it.
            ReadPlacement(component, instance.Transformation, out var placement);
            component.Placement = placement;
            return component;
        }

        /// <summary>
        /// The feature's properties give type and size, and the instance gives designator,
        /// placement and associated part.
        /// </summary>
        private BoardHole ReadHole(IdxSchema2.EDMDInterStratumFeature feature, Dictionary<string, string> properties, IdxSchema2.EDMDItemInstance instance)
        {
            // A hole placed with exactly three names carries its original designator in the second
            // and its unique id in the third. Any other count keeps the designator as the original
            // and leaves the id null.
            var names = instance.InstanceName ?? new IdxSchema2.EDMDName[0];
            var designator = XmlConvert.DecodeName(instance.Name);
            // Only a feature of type Via counts as plated; a HoleType text that fails to parse
            // gives Unknown.
            var hole = new BoardHole
            {
                Designator = designator,
                OriginalDesignator = names.Length == 3 ? XmlConvert.DecodeName(names[1].ObjectName) : designator,
                UniqueID = names.Length == 3 ? names[2].ObjectName : null,
                IsPlated = feature.InterStratumFeatureType == IdxSchema2.EDMDInterStratumFeatureType.Via,
                HoleType = Enum.TryParse<HoleType>(Text(properties, IdxUtils.HolePropertyNameHoleType), out var holeType) ? holeType : HoleType.Unknown,
                Diameter = Int(properties, IdxUtils.HolePropertyNameHoleDiameter),
                Size = new BoardPoint(Int(properties, IdxUtils.HolePropertyNameHoleWidth), Int(properties, IdxUtils.HolePropertyNameHoleHeight)),
                AssociatedComponentDesignator = Text(Properties(instance), IdxUtils.HoleAssociatedPartPropertyName)
            };
            ReadPlacement(hole, instance.Transformation, out _);
            return hole;
        }

        /// <summary>
        /// Only the feature's first shape element is read; a feature without one gives a cutout
        /// with a null shape.
        /// </summary>
        private BoardCutout ReadCutout(IdxSchema2.EDMDInterStratumFeature feature, IdxSchema2.EDMDItemInstance instance)
        {
            var cutout = new BoardCutout
            {
                Designator = XmlConvert.DecodeName(instance.Name),
                Shape = feature.ShapeElement?.Length > 0 ? ReadShapeElement(feature.ShapeElement[0], out _, out _) : null,
                AssociatedComponentDesignator = Text(Properties(instance), IdxUtils.HoleAssociatedPartPropertyName)
            };
            ReadPlacement(cutout, instance.Transformation, out _);
            return cutout;
        }

        /// <summary>
        /// Keep-out side text other than top or bottom, including none, gives Both.
        /// </summary>
        private BoardArea ReadKeepout(IdxSchema2.EDMDKeepOut keepout)
        {
            var properties = Properties(keepout);
            var side = Text(properties, IdxUtils.KeepoutPropertySide);
            // Restrict flags need an exact match with IdxUtils.True; unlike Bool, there is no bool
            // parsing here.
            return new BoardArea
            {
                Designator = DecodeIllegalXmlChars(Text(properties, IdxUtils.KeepoutPropertyName)),
                Placement = side == IdxUtils.KeepoutPropertySideTop ? BoardComponentPlacement.Top
                    : side == IdxUtils.KeepoutPropertySideBottom ? BoardComponentPlacement.Bottom : BoardComponentPlacement.Both,
                Shape = keepout.ShapeElement?.Length > 0 ? ReadShapeElement(keepout.ShapeElement[0], out _, out _) : null,
                RestrictsVia = Text(properties, IdxUtils.BoardAreaPropertyRestrictsVia) == IdxUtils.True,
                RestrictsTrack = Text(properties, IdxUtils.BoardAreaPropertyRestrictsTrack) == IdxUtils.True,
                RestrictsCopper = Text(properties, IdxUtils.BoardAreaPropertyRestrictsCopper) == IdxUtils.True,
                RestrictsSMDPad = Text(properties, IdxUtils.BoardAreaPropertyRestrictsSMDPad) == IdxUtils.True,
                RestrictsTHPad = Text(properties, IdxUtils.BoardAreaPropertyRestrictsTHPad) == IdxUtils.True,
                Comment = DecodeIllegalXmlChars(Text(properties, IdxUtils.BoardAreaPropertyComment)),
                UniqueID = Text(properties, IdxUtils.BoardAreaPropertyUid)
            };
        }

        /// <summary>
        /// "_PROJECT_VARIANT_A" gives "A" for both Name and UniqueId; ImportDesign's filter has
        /// already ensured both start with the prefix.
        /// </summary>
        private BoardVariant ReadVariant(IdxSchema2.EDMDItem item)
        {
            const string prefix = "_PROJECT_VARIANT_";
            return new BoardVariant
            {
                Name = item.Name.Substring(prefix.Length),
                UniqueId = item.id.Substring(prefix.Length),
                Description = item.Description,
                Variations = (item.ItemInstance ?? new IdxSchema2.EDMDItemInstance[0]).Select(instance =>
                {
                    // Each instance's Description holds one variation; a null result is dropped by
                    // the Where below.
                    var variation = ComponentVariation.LoadFromString(instance.Description);
                    if (variation != null)
                        variation.ModelInComponentTransform = ReadBodyTransformation(instance.InnerBodyInComponentTransform);
                    return variation;
                }).Where(v => v != null).ToList()
            };
        }

        /// <summary>
        /// The reverse of the writer's placement: xy is always -sin of the rotation; the bottom side
        /// negates yy, or yx where the cosine is 0.
        /// </summary>
        private void ReadPlacement(BoardObject boardObject, IdxSchema2.EDMDTransformation transformation, out BoardComponentPlacement placement)
        {
            // With no transformation, the object keeps its rotation and location, and the side is
            // Top.
            placement = BoardComponentPlacement.Top;
            if (transformation == null)
                return;
            // The writer stores xy as -sin and xx as cos. For 90°, xx=0 and xy=-1, so atan2(1, 0)
            // gives 90; a result of -90 becomes 270, which keeps the rotation within [0, 360).
            var rotation = MathUtilities.RadiansToDegrees(Math.Atan2(-transformation.xy, transformation.xx));
            boardObject.Rotation = rotation < 0 ? rotation + 360 : rotation;
            // When the cosine is nonzero, the bottom side shows as xx and yy of opposite sign. At
            // 90° or 270°, xx is 0, so the side shows in yx: the top has yx = -xy, and the bottom,
            // with yx negated, has yx == xy (for example both -1).
            var bottom = transformation.xx != 0 ? transformation.xx * transformation.yy < 0 : transformation.yx == transformation.xy && transformation.xy != 0;
            placement = bottom ? BoardComponentPlacement.Bottom : BoardComponentPlacement.Top;
            // A missing translation part reads as 0 before the conversion.
            boardObject.Location = new BoardPoint(
                measurementUnitsService.UnitToCoord(unit, transformation.tx?.Value ?? 0),
                measurementUnitsService.UnitToCoord(unit, transformation.ty?.Value ?? 0),
                measurementUnitsService.UnitToCoord(unit, transformation.tz?.Value ?? 0));
        }

        /// <summary>
        /// A null transformation gives null. Otherwise only the translation is converted to
        /// coordinates; the rotation part is kept as it is.
        /// </summary>
        private BodyTransformation ReadBodyTransformation(IdxSchema2.EDMDTransformation transformation)
        {
            if (transformation == null)
                return null;
            return BodyTransformation.FromTransformationMatrix(MatrixUtils.ConvertToTransformationMatrix(transformation))
                .ConvertTranslation(v => measurementUnitsService.UnitToCoord(unit, v));
        }

        #endregion

        #region Shapes

        /// <summary>
        /// A shape element's curve set: its curves as one shape (one curve as itself, several as a
        /// complex shape), its bounds as standoff height and height.
        /// </summary>
        private GeometricShape ReadShapeElement(string shapeElementId, out int lowerBound, out int upperBound)
        {
            // The bounds are zeroed first, so every early return leaves them at 0.
            lowerBound = upperBound = 0;
            var shapeElement = dataSet.FindObjectById(shapeElementId) as IdxSchema2.EDMDShapeElement;
            var curveSet = dataSet.FindObjectById(shapeElement?.DefiningShape ?? "") as IdxSchema2.EDMDCurveSet2d;
            if (curveSet == null)
                return null;
            lowerBound = measurementUnitsService.UnitToCoord(unit, curveSet.LowerBound?.Value ?? 0);
            upperBound = measurementUnitsService.UnitToCoord(unit, curveSet.UpperBound?.Value ?? 0);
            // Curves of unknown type read as null and are dropped here.
            var shapes = (curveSet.DetailedGeometricModelElement ?? new string[0]).Select(id => ReadCurve(dataSet.FindObjectById(id))).Where(s => s != null).ToArray();
            // Zero curves give an empty complex shape; one curve is returned as itself.
            return shapes.Length == 1 ? shapes[0] : new ComplexShape { Shapes = shapes };
        }

        private GeometricShape ReadCurve(IdxSchema2.EDMDObject curve)
        {
            // Only extensible curves carry properties; any other curve reads its values from an
            // empty dictionary, so every value is 0.
            var properties = curve is IdxSchema2.EDMDExtensibleObject extensible ? PropertiesById(extensible) : new Dictionary<string, string>();
            BoardPoint P(string x, string y) => new BoardPoint(Int(properties, x), Int(properties, y));
            switch (curve)
            {
                // Polyline and circle coordinates come from points and are converted. Arcs,
                // parabolas, splines and ellipses read property values that are used as they
                // stand, with no unit conversion.
                case IdxSchema2.EDMDPolyLine polyline:
                    return new PolylineShape { Points = ReadPolylinePoints(polyline) };
                case IdxSchema2.EDMDCircleCenter circle:
                    return new CircleShape
                    {
                        Center = ReadPoint(circle.Center),
                        Diameter = measurementUnitsService.UnitToCoord(unit, circle.Diameter?.Value ?? 0)
                    };
                case IdxSchema2.EDMDArc _:
                    return new ArcShape
                    {
                        Center = P(IdxUtils.ArcPropertyNameCenterX, IdxUtils.ArcPropertyNameCenterY),
                        StartAngle = Double(properties, IdxUtils.ArcPropertyNameStartAngle),
                        EndAngle = Double(properties, IdxUtils.ArcPropertyNameEndAngle),
                        StartPoint = P(IdxUtils.ArcPropertyNameStartPointX, IdxUtils.ArcPropertyNameStartPointY),
                        EndPoint = P(IdxUtils.ArcPropertyNameEndPointX, IdxUtils.ArcPropertyNameEndPointY),
                        Radius = Int(properties, IdxUtils.ArcPropertyNameRadius),
                        Clockwise = Text(properties, IdxUtils.ArcPropertyNameClockwise) == IdxUtils.True
                    };
                case IdxSchema2.EDMDParabola _:
                    return new ParabolaShape
                    {
                        Apex = P(IdxUtils.ParabolaPropertyNameApexX, IdxUtils.ParabolaPropertyNameApexY),
                        Focus = P(IdxUtils.ParabolaPropertyNameFocusX, IdxUtils.ParabolaPropertyNameFocusY),
                        StartPoint = P(IdxUtils.ParabolaPropertyNameStartPointX, IdxUtils.ParabolaPropertyNameStartPointY),
                        EndPoint = P(IdxUtils.ParabolaPropertyNameEndPointX, IdxUtils.ParabolaPropertyNameEndPointY)
                    };
                case IdxSchema2.EDMDBSplineCurve _:
                    return new BSplineShape
                    {
                        Order = Int(properties, IdxUtils.SplinePropertyNameOrder),
                        Closed = Text(properties, IdxUtils.SplinePropertyNameClosed) == IdxUtils.True,
                        StartPoint = P(IdxUtils.SplinePropertyNameStartPointX, IdxUtils.SplinePropertyNameStartPointY),
                        EndPoint = P(IdxUtils.SplinePropertyNameEndPointX, IdxUtils.SplinePropertyNameEndPointY),
                        Knots = List(Text(properties, IdxUtils.SplinePropertyNameKnots), f => Parse(f[0])).ToArray(),
                        ControlPoints = List(Text(properties, IdxUtils.SplinePropertyNameControlPoints), f => new BoardPoint((int)Parse(f[0]), (int)Parse(f[1]))).ToArray(),
                        Handles = List(Text(properties, IdxUtils.SplinePropertyNameHandles), f => new BSplineShapeHandle
                        {
                            Position = new BoardPoint((int)Parse(f[0]), (int)Parse(f[1])),
                            TangentAngle = Parse(f[2]),
                            TangentMagnitude1 = Parse(f[3]),
                            TangentMagnitude2 = Parse(f[4])
                        }).ToArray()
                    };
                // Must precede the plain ellipse case, because a switch takes the first case that
                // matches.
                case IdxSchema2.EDMDEllipse _ when Text(properties, IdxUtils.EllipsePropertyNameIsEllipticalArc) == IdxUtils.True:
                    return new EllipticalArcShape
                    {
                        Center = P(IdxUtils.EllipsePropertyNameCenterX, IdxUtils.EllipsePropertyNameCenterY),
                        MajorAxisPoint = P(IdxUtils.EllipsePropertyNameMajorAxisPointX, IdxUtils.EllipsePropertyNameMajorAxisPointY),
                        MinorAxisPoint = P(IdxUtils.EllipsePropertyNameMinorAxisPointX, IdxUtils.EllipsePropertyNameMinorAxisPointY),
                        StartPoint = P(IdxUtils.EllipsePropertyNameArcStartPointX, IdxUtils.EllipsePropertyNameArcStartPointY),
                        EndPoint = P(IdxUtils.EllipsePropertyNameArcEndPointX, IdxUtils.EllipsePropertyNameArcEndPointY),
                        Clockwise = Text(properties, IdxUtils.EllipsePropertyNameClockwise) == IdxUtils.True
                    };
                case IdxSchema2.EDMDEllipse _:
                    return new EllipseShape
                    {
                        Center = P(IdxUtils.EllipsePropertyNameCenterX, IdxUtils.EllipsePropertyNameCenterY),
                        MajorAxisPoint = P(IdxUtils.EllipsePropertyNameMajorAxisPointX, IdxUtils.EllipsePropertyNameMajorAxisPointY),
                        MinorAxisPoint = P(IdxUtils.EllipsePropertyNameMinorAxisPointX, IdxUtils.EllipsePropertyNameMinorAxisPointY)
                    };
                // Unknown curve types give null, which ReadShapeElement filters out.
                default:
                    return null;
            }
        }

        /// <summary>
        /// A closed outline repeats its first point's id at its end; that repeat is not a point of its own.
        /// </summary>
        private BoardPoint[] ReadPolylinePoints(IdxSchema2.EDMDPolyLine polyline)
        {
            // Only ids are stored; each is looked up as a cartesian point.
            var ids = polyline.Point ?? new string[0];
            // Ids [a, b, c, a] become [a, b, c]. Three or fewer ids are kept as they are, so [a,
            // b, a] stays whole.
            if (ids.Length > 3 && ids[ids.Length - 1] == ids[0])
                ids = ids.Take(ids.Length - 1).ToArray();
            return ids.Select(ReadPoint).ToArray();
        }

        private BoardPoint ReadPoint(string id)
        {
            // A missing or wrong-type point reads as the origin instead of failing.
            var point = dataSet.FindObjectById(id ?? "") as IdxSchema2.EDMDCartesianPoint;
            return point == null ? BoardPoint.Zero : new BoardPoint(
                measurementUnitsService.UnitToCoord(unit, point.X?.Value ?? 0),
                measurementUnitsService.UnitToCoord(unit, point.Y?.Value ?? 0));
        }

        #endregion

        #region Properties

        /// <summary>
        /// User properties by their key's name (the writer's ECAD system scope); with all, each property
        /// (the messages repeat one key).
        /// </summary>
        private static IEnumerable<KeyValuePair<string, string>> Properties(IdxSchema2.EDMDExtensibleObject source, bool all)
        {
            // Only simple properties with at least one key count, named by the first key; the
            // order and any repeated keys are kept.
            return (source?.UserProperty ?? new IdxSchema2.EDMDUserProperty[0]).OfType<IdxSchema2.EDMDUserSimpleProperty>()
                .Where(p => p.Key?.Length > 0)
                .Select(p => new KeyValuePair<string, string>(p.Key[0].ObjectName, p.Value));
        }

        private static Dictionary<string, string> Properties(IdxSchema2.EDMDExtensibleObject source)
        {
            var result = new Dictionary<string, string>();
            // With a repeated key, the last value wins.
            foreach (var property in Properties(source, true))
                result[property.Key] = property.Value;
            return result;
        }

        /// <summary>
        /// The curves' own properties are named by their id.
        /// </summary>
        private static Dictionary<string, string> PropertiesById(IdxSchema2.EDMDExtensibleObject source)
        {
            // Properties without an id are skipped; a repeated id keeps the last value. The source
            // must not be null.
            var result = new Dictionary<string, string>();
            foreach (var property in (source.UserProperty ?? new IdxSchema2.EDMDUserProperty[0]).OfType<IdxSchema2.EDMDUserSimpleProperty>().Where(p => p.id != null))
                result[property.id] = property.Value;
            return result;
        }

        /// <summary>
        /// A missing name gives null, which each parser below turns into its default.
        /// </summary>
        private static string Text(Dictionary<string, string> properties, string name) =>
            properties.TryGetValue(name, out var value) ? value : null;

        /// <summary>
        /// Null or bad text gives 0.
        /// </summary>
        private static double Parse(string value) =>
            double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var result) ? result : 0;

        /// <summary>
        /// Rounds to even: "12.5" gives 12 and "13.5" gives 14. The spline fields instead cast,
        /// which cuts "3.7" to 3.
        /// </summary>
        private static int Int(Dictionary<string, string> properties, string name) => (int)Math.Round(Parse(Text(properties, name)));

        private static double Double(Dictionary<string, string> properties, string name) => Parse(Text(properties, name));

        /// <summary>
        /// bool.TryParse takes "true" or "TRUE" in any case; other text counts only if it equals
        /// IdxUtils.True, and missing text gives false.
        /// </summary>
        private static bool Bool(Dictionary<string, string> properties, string name) =>
            bool.TryParse(Text(properties, name), out var value) ? value : Text(properties, name) == IdxUtils.True;

        /// <summary>
        /// The writer's lists: entries separated by "|", an entry's fields by ";".
        /// </summary>
        private static IEnumerable<T> List<T>(string text, Func<string[], T> read) =>
            string.IsNullOrEmpty(text) ? Enumerable.Empty<T>() : text.Split('|').Select(e => read(e.Split(';')));

        /// <summary>
        /// Empty or missing text gives null instead of an empty object, so callers null-check with
        /// "?.".
        /// </summary>
        private static T Json<T>(string text) where T : class
        {
            if (string.IsNullOrEmpty(text))
                return null;
            // The text is read as UTF-8 bytes, the encoding that DataContractJsonSerializer reads.
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(text)))
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(stream);
        }

        /// <summary>
        /// The reverse of the writer's EncodeIllegalXmlChars.
        /// </summary>
        private static string DecodeIllegalXmlChars(string text) => string.IsNullOrEmpty(text) ? text : XmlConvert.DecodeName(text);

        #endregion
    }
}
