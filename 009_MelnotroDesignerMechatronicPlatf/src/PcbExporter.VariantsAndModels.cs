/*
 * Gathers project variant data and component 3D body shapes for the board export done by the
 * partial PcbExporter. CollectComponentVariations builds a ComponentVariationsCollector, which
 * first maps source unique ids to current designators from the flattened project and then records
 * each variant and its component variations. Alternate board components are attached later through
 * SetAlternateComponent, and ExportData turns everything into BoardVariants. Every ProjectVariant
 * shares one id-to-designator dictionary owned by the collector, so a designator recorded for any
 * variant is visible to all of them. GetComponentShape builds a pad bounding outline for a
 * component and, when given an export folder, writes its bodies through
 * ExportComponentModel3dBody, which reuses hashes kept in modelFilePathsToHashDict for paths
 * already written during the same run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Design.Board;
using Melnotro.Designer.Mechatronic.Contracts.Issues;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using Melnotro.Designer.Mechatronic.Platform.Properties;
using Melnotro.Designer.ServiceProvider.SDK.Design.ED;

namespace Melnotro.Designer.Mechatronic.Platform
{
    // Class for exporting Melnotro project PCB into Mechatronic board.
    internal partial class PcbExporter
    {
        /// <summary>
        /// Holds export switches; a new instance includes pad copper, copper regions and vias, and
        /// leaves out tracks.
        /// </summary>
        private class ExportOptions
        {
            public ExportOptions()
            {
                IncludePadsCopper = true;
                IncludeCopperRegions = true;
                IncludeVias = true;
                IncludeTracks = false;
            }

            public bool IncludePadsCopper { get; set; }

            public bool IncludeCopperRegions { get; set; }

            public bool IncludeVias { get; set; }

            public bool IncludeTracks { get; set; }
        }

        /// <summary>
        /// Collects variants and their component variations, plus the alternate component types
        /// they use; each variant's ComponentVariations map is keyed by a designator built from the
        /// component's current designator and the variant name.
        /// </summary>
        private class ComponentVariationsCollector
        {
            private readonly IErrorHandlingService errorHandlingService;

            /// <summary>
            /// Keyed by variant name; AddVariant uses Add, so a duplicate name throws.
            /// </summary>
            public Dictionary<string, ProjectVariant> Variants { get; } = new Dictionary<string, ProjectVariant>();

            /// <summary>
            /// Keyed by component type id, so variants that pick the same alternate part share one
            /// BoardComponentType instance.
            /// </summary>
            private readonly Dictionary<string, BoardComponentType> alternateComponentTypes =
                new Dictionary<string, BoardComponentType>();

            /// <summary>
            /// Maps a stripped source unique id to the designator stored in the variant data, which
            /// can be older than the board's designator; filled by AddVariationForVariant and
            /// handed by reference to every ProjectVariant.
            /// </summary>
            private readonly Dictionary<string, string> internalVariantUniqueNameToDesignatorDict =
                new Dictionary<string, string>();

            /// <summary>
            /// Maps a stripped source unique id to the physical designator now in the flattened
            /// project; filled once in the constructor and only read afterwards.
            /// </summary>
            private readonly Dictionary<string, string> actualPcbUniqueNameToDesignatorDict =
                new Dictionary<string, string>();

            public ComponentVariationsCollector(RT_Workspace.IProject project, IErrorHandlingService errorHandlingService)
            {
                this.errorHandlingService = errorHandlingService;

                var projectDocument = project.DM_DocumentFlattened();
                int componentCount = projectDocument.DM_ComponentCount();

                for (int gi = 0; gi < componentCount; ++gi)
                {
                    var component = projectDocument.DM_Components(gi);

                    // Ids are stripped the same way here as for variations and board components,
                    // so all three sources can be matched as keys.
                    var uniqueId = ExtractUniqueId(component.DM_UniqueIdName_IComponent());
                    var physicalDesignator = component.DM_PhysicalDesignator();

                    // Components without an id are skipped; a later component with the same id
                    // overwrites the earlier entry.
                    if (!string.IsNullOrEmpty(uniqueId))
                    {
                        actualPcbUniqueNameToDesignatorDict[uniqueId] = physicalDesignator;
                    }
                }
            }

            /// <summary>
            /// Must run before AddVariationForVariant for the same name, which indexes Variants
            /// directly and throws KeyNotFoundException for an unknown name; each ProjectVariant
            /// gets the same dictionary instance, not a copy.
            /// </summary>
            public void AddVariant(string variantName, RT_Workspace.IProjectVariant variant)
            {
                Variants.Add(variantName, new ProjectVariant(internalVariantUniqueNameToDesignatorDict)
                {
                    VariantName = variantName,
                    Variant = variant
                });
            }

            /// <summary>
            /// Records one variation under its variant, keyed from the current designator, so the
            /// entry stays matched to the board after re-annotation. Example: a variation stored as
            /// R5 whose id now belongs to R7 on the board is keyed from R7 and keeps R7 as its
            /// PhysicalDesignator.
            /// </summary>
            public void AddVariationForVariant(string variantName, RT_Workspace.IComponentVariation variation)
            {
                using (var logScope = new ScopesLogger(errorHandlingService, false))
                {
                    // A null variation is ignored without logging.
                    if (variation == null)
                    {
                        return;
                    }

                    var variant = Variants[variantName];

                    var variationPhysicalDesignator = variation.DM_PhysicalDesignator();
                    var variationUniqueId = ExtractUniqueId(variation.DM_UniqueId());

                    var actualPhysicalDesignator = variationPhysicalDesignator;
                    if (!string.IsNullOrEmpty(variationUniqueId))
                    {
                        // The stored designator, outdated or not, is what the variant data uses to
                        // find its variations, so it is kept apart from the actual one.
                        internalVariantUniqueNameToDesignatorDict[variationUniqueId] = variationPhysicalDesignator;

                        // When the id is not among the project's components, the variation's own
                        // designator is kept.
                        if (actualPcbUniqueNameToDesignatorDict.TryGetValue(variationUniqueId, out var actualPhysicalDesignatorByRawUniqueName))
                        {
                            actualPhysicalDesignator = actualPhysicalDesignatorByRawUniqueName;
                        }

                        // The comparison ignores case, so R1 against r1 logs nothing.
                        if (!actualPhysicalDesignator.Equals(variationPhysicalDesignator, StringComparison.OrdinalIgnoreCase))
                        {
                            logScope.Debug($"Component with actual designator {actualPhysicalDesignator} is presented in variant info with outdated designator {variationPhysicalDesignator} possibly because of re-annotation.");
                        }
                    }

                    // Without an id, the variation's own designator is used unchanged.
                    var componentVariationDesignator = AdBoardUtil.MakeComponentVariantDesignator(actualPhysicalDesignator, variantName);

                    // The first variation for a key wins; later ones with the same key are
                    // dropped.
                    if (!variant.ComponentVariations.ContainsKey(componentVariationDesignator))
                    {
                        variant.ComponentVariations.Add(componentVariationDesignator, new ComponentVariationDM
                        {
                            Variation = variation,
                            PhysicalDesignator = actualPhysicalDesignator
                        });
                    }
                }
            }

            /// <summary>
            /// Translates a board component to the designator the variant data knows it by, falling
            /// back to the board identifier when its id was not seen in any variation.
            /// </summary>
            private string GetInternalDesignatorForComponent(RT_PCB.IPCB_Component component)
            {
                string rawUniqueId = ExtractUniqueId(component.GetState_SourceUniqueId());

                if (!internalVariantUniqueNameToDesignatorDict.TryGetValue(rawUniqueId, out var designator))
                {
                    return component.GetState_Identifier();
                }

                return designator;
            }

            /// <summary>
            /// Attaches a board alternate component to a recorded variation and returns its
            /// component type, or null when the variant or variation is unknown. The variation is
            /// looked up first by variationName and then by designator.
            /// </summary>
            public BoardComponentType SetAlternateComponent(string projectVariant, string variationName,
                RT_PCB.IPCB_Component alternateComponent, string designator, PcbExporter pcbExporter)
            {
                ProjectVariant variant;

                // An unknown variant returns null before any state changes.
                if (!Variants.TryGetValue(projectVariant, out variant))
                {
                    return null;
                }

                if (!variant.ComponentVariations.TryGetValue(variationName, out var componentVariation))
                {
                    if (!variant.ComponentVariations.TryGetValue(designator, out componentVariation))
                    {
                        return null;
                    }
                }

                var ADBoard = pcbExporter.board;

                // Picks the full component with the same source designator whose design variant id
                // matches this variant; it is used only to copy item and revision GUIDs into a
                // newly created type.
                var fullComponent = pcbExporter.fullComponents.FirstOrDefault(
                    component => component.GetDesignator() == alternateComponent.GetState_SourceDesignator() &&
                                 component.GetDesignVariant() != null &&
                                 component.GetDesignVariant().GetVariantID() == variant.Variant.DM_UniqueId());

                // Stored even when the type comes from the cache; MakeComponentVariationData reads
                // location, rotation and side from it.
                componentVariation.AlternateComponent = alternateComponent;

                ComponentParameters componentParameters = pcbExporter.RetrieveComponentTypeIds(alternateComponent);

                // A type is created once per id; its properties and GUIDs come from the first
                // alternate component seen with that id.
                if (!alternateComponentTypes.TryGetValue(componentParameters.Id, out var alternateComponentType))
                {
                    alternateComponentType = new BoardComponentType()
                    {
                        Id = componentParameters.Id,
                        CompanyComponentId = componentParameters.Ccid,
                        LibraryReference = componentParameters.LibRef,
                        Properties = pcbExporter.GetComponentProperties(alternateComponent),
                    };

                    // Without a matching full component, the GUIDs stay unset.
                    if (fullComponent != null)
                    {
                        alternateComponentType.ItemGuid = fullComponent.GetItemGUID();
                        alternateComponentType.RevisionGuid = fullComponent.GetRevisionGUID();
                    }

                    alternateComponentTypes.Add(componentParameters.Id, alternateComponentType);
                }

                componentVariation.AlternateComponentType = alternateComponentType;

                return alternateComponentType;
            }

            /// <summary>
            /// Lazily yields each variant whose variation for this component is an alternate whose
            /// library link footprint equals the component's pattern. The designator lookup goes
            /// through GetInternalDesignatorForComponent, so designators that are outdated in the
            /// variant data still match.
            /// </summary>
            public IEnumerable<ProjectVariant> GetVariantsWithSameFootprintVariationForComponent(RT_PCB.IPCB_Component component)
            {
                if (Variants == null)
                {
                    yield break;
                }

                string designator = GetInternalDesignatorForComponent(component);

                // A component that resolves to no designator yields nothing.
                if (string.IsNullOrEmpty(designator))
                {
                    yield break;
                }

                foreach (var variant in Variants.Values)
                {
                    var componentVariation = variant.Variant.DM_FindComponentVariationByDesignator(designator);

                    if (componentVariation is not null 
                        && componentVariation.DM_VariationKind() == RT_Workspace.TVariationKind.eVariation_Alternate
                        && component.GetState_Pattern() == componentVariation.DM_AlternateLibraryLink()?.DM_Footprint())
                    {
                        yield return variant;
                    }
                }
            }

            /// <summary>
            /// Only alternate types that carry body model data go into the library, while
            /// variations still reference the ids of the others. Variants uses a lazy Select, so
            /// variant data is built when it is enumerated and reflects the collector's state at
            /// that moment.
            /// </summary>
            public BoardVariants ExportData()
            {
                return new BoardVariants
                {
                    ComponentTypeVariantLibrary = alternateComponentTypes.Values
                        .Where(t => t.BodyShape?.ModelData != null).ToList(),

                    Variants = Variants.Values.Select(MakeBoardVariantData)
                };
            }

            /// <summary>
            /// Name and Description both take the variant name.
            /// </summary>
            private BoardVariant MakeBoardVariantData(ProjectVariant projectVariant)
            {
                return new BoardVariant
                {
                    Name = projectVariant.VariantName,
                    Description = projectVariant.VariantName,
                    UniqueId = projectVariant.Variant.DM_UniqueId(),
                    Variations = projectVariant.ComponentVariations.Values.Select(MakeComponentVariationData)
                };
            }

            /// <summary>
            /// Any variation kind other than alternate or not fitted becomes Fitted;
            /// ComponentTypeId stays null until SetAlternateComponent has run for this variation.
            /// </summary>
            private ComponentVariation MakeComponentVariationData(ComponentVariationDM componentVariation)
            {
                ComponentVariation ecadComponentVariation = new ComponentVariation
                {
                    Designator = componentVariation.PhysicalDesignator,
                    ComponentTypeId = componentVariation.AlternateComponentType?.Id,
                    VariantKind = componentVariation.Variation.DM_VariationKind() switch
                    {
                        RT_Workspace.TVariationKind.eVariation_Alternate => ComponentVariation.Kind.Alternate,
                        RT_Workspace.TVariationKind.eVariation_NotFitted => ComponentVariation.Kind.NotFitted,
                        _ => ComponentVariation.Kind.Fitted,
                    },
                };

                // With an alternate component, the designator, location, rotation, side and model
                // transform come from the alternate on the board and override the recorded
                // designator.
                if (componentVariation.AlternateComponent != null)
                {
                    ecadComponentVariation.Designator = componentVariation.AlternateComponent.GetState_Identifier();
                    // Z is always zero here.
                    var location = new BoardPoint(componentVariation.AlternateComponent.GetState_XLocation(),
                        componentVariation.AlternateComponent.GetState_YLocation(), 0);

                    var rotation = MathUtilities.NormalizeAngle(componentVariation.AlternateComponent.GetState_Rotation(), 360);

                    // The component is bottom-side when it sits on the bottom layer or is flipped
                    // on its layer; otherwise it is top-side.
                    var placement = componentVariation.AlternateComponent.GetState_Layer() == RT_PCB.TV6_Layer.eBottomLayer
                        ? BoardComponentPlacement.Bottom
                        : componentVariation.AlternateComponent.GetState_FlippedOnLayer()
                            ? BoardComponentPlacement.Bottom
                            : BoardComponentPlacement.Top;

                    AdBoardUtil.GetModelInComponentTransform(componentVariation.AlternateComponent, out var modelInComponentTransform);

                    ecadComponentVariation.Location = location;
                    ecadComponentVariation.Rotation = rotation;
                    ecadComponentVariation.Placement = placement;
                    ecadComponentVariation.ModelInComponentTransform = modelInComponentTransform;
                }

                return ecadComponentVariation;
            }
        }

        /// <summary>
        /// Contains a project variant information, including its component variations.
        /// </summary>
        private class ProjectVariant
        {
            /// <summary>
            /// The same dictionary instance as the collector's, so it also sees variations added
            /// after this variant was created.
            /// </summary>
            private readonly Dictionary<string, string> internalVariantUniqueNameToDesignatorDict;

            public string VariantName { get; set; }

            public RT_Workspace.IProjectVariant Variant { get; set; }

            public Dictionary<string, ComponentVariationDM> ComponentVariations { get; private set; }

            public ProjectVariant(Dictionary<string, string> internalVariantUniqueNameToDesignatorDict)
            {
                this.internalVariantUniqueNameToDesignatorDict = internalVariantUniqueNameToDesignatorDict;
                ComponentVariations = new Dictionary<string, ComponentVariationDM>();
            }

            /// <summary>
            /// Finds this variant's variation for a board component, preferring the designator that
            /// the variant data recorded for the component's source id and otherwise the board
            /// identifier.
            /// </summary>
            public RT_Workspace.IComponentVariation GetVariationByComponent(RT_PCB.IPCB_Component pcbComponent)
            {
                var rawUniqueId = ExtractUniqueId(pcbComponent.GetState_SourceUniqueId());

                if (!string.IsNullOrEmpty(rawUniqueId) && internalVariantUniqueNameToDesignatorDict.TryGetValue(rawUniqueId, out var internalDesignator))
                {
                    return Variant.DM_FindComponentVariationByDesignator(internalDesignator);
                }
                else // Fallback to old behaviour
                {
                    return Variant.DM_FindComponentVariationByDesignator(pcbComponent.GetState_Identifier());
                }
            }
        }

        /// <summary>
        /// Pairs a variation with the designator it has on the board and, once
        /// SetAlternateComponent has run, the alternate board component and its type.
        /// </summary>
        private class ComponentVariationDM
        {
            public string PhysicalDesignator { get; set; }

            public RT_PCB.IPCB_Component AlternateComponent { get; set; }

            public RT_Workspace.IComponentVariation Variation { get; set; }

            public BoardComponentType AlternateComponentType { get; set; }
        }

        private partial class Model3dBodyExporter
        {
            private readonly IHashingService hashingService;
            private readonly IErrorHandlingService errorHandlingService;
            /// <summary>
            /// The single-Parasolid path sets this to true and the conversion path to false.
            /// </summary>
            private readonly bool ignoreBodyTransforms;

            /// <summary>
            /// ExportComponentModel3dBody compares it with the hash already stored for the same
            /// path, only to choose a log message.
            /// </summary>
            public string HashFromModel { get; }
            private string HashFromFile { get; set; }
            private string ModelHashDetails { get; set; }
            private string HashFileName { get; set; }
            private string ModelFileName { get; set; }

            /// <summary>
            /// Brings an angle into [0, 360) by whole turns, e.g. -90 becomes 270 and 725 becomes
            /// 5; each loop pass moves one turn.
            /// </summary>
            private double AngleNormalize(double angle)
            {
                while (angle < 0.0)
                {
                    angle += 360.0;
                }
                while (angle >= 360.0)
                {
                    angle -= 360.0;
                }
                return angle;
            }

            /// <summary>
            /// Delegates to the injected hashing service.
            /// </summary>
            private string CalculateStringHash(string str)
            {
                return this.hashingService.CalculateStringHash(str);
            }
        }

        // Gets ComponentShape using model identifier.
        private ComponentBodyShape GetStandaloneComponentBodyShape(string modelFileName, string identifier)
        {
            // Builds a placeholder square body centered on the origin, with half-width and height
            // both equal to Size, and takes its model data from the file name and the parts parsed
            // from the identifier.
            var componentShape = new ComponentBodyShape();
            // The square therefore spans 2 * Size = 1,600,000 on each side.
            const int Size = 800 * 1000;
            componentShape.Shape = new PolylineShape
            {
                Points = new[]
                {
                    new BoardPoint(-Size, -Size, 0),
                    new BoardPoint(Size, -Size, 0),
                    new BoardPoint(Size, Size, 0),
                    new BoardPoint(-Size, Size, 0),
                }
            };
            componentShape.Height = Size;
            // The identifier is split into three parts; only the server id and file hash are used
            // here.
            AdBoardUtil.FromIdentifierString(identifier, out var xmlId, out var serverId, out var modelFileHash);
            // Path.GetExtension keeps the leading dot, and the display name is the file name
            // without folder or extension, e.g. "C:\m\Cap.step" gives ".step" and "Cap" before
            // illegal characters are removed.
            componentShape.ModelData = new Board3dBodyModelData
            {
                ModelFilePath = modelFileName,
                ModelFileHash = modelFileHash,
                ModelIdOnServer = serverId,
                ModelFileExtension = Path.GetExtension(modelFileName),
                ModelDisplayName = AdBoardUtil.RemoveIllegalCharactersInModelName(Path.GetFileNameWithoutExtension(modelFileName))
            };
            return componentShape;
        }

        // Gets BoardComponentShape for specified component.
        private ComponentBodyShape GetComponentShape(RT_PCB.IPCB_Component component, string componentTypeId, string componentBodyModelsExportPath, bool localTestMode, List<IssueDescriptor> issues)
        {
            // The component type id doubles as the model name, so components of one type map to
            // one export file, which lets modelFilePathsToHashDict reuse earlier exports. Height
            // is floored at 100: 40 becomes 100, while 250 stays 250.
            string modelName = componentTypeId;
            // Get shape information for a component.
            // PCB API does not provide pad only shapes (or a boundary) of a component.
            // Use the bounding rectangle around the pads, as an alternative.
            var componentShape = new ComponentBodyShape
            {
                Shape = CreateComponentBoundShape(PCB.IPCB_PrimitiveHelper.BoundingRectangleForSelection(component)),
                Height = component.GetState_Height() > 100 ? component.GetState_Height() : 100,
                ModelData = new Board3dBodyModelData
                {
                    ModelDisplayName = AdBoardUtil.RemoveIllegalCharactersInModelName(modelName)
                }
            };

            // If the component has no bodies, we treat as that there was no available 3d model and attempt to use
            // another way to show the component boundaries.
            var componentBodies = component.GetChildComponentBodies();
            // A bodyless component returns only its bounding outline, with no model file or hash.
            if (!componentBodies.Any())
            {
                componentShape.IsBodylessOnEcad = true;
                return componentShape;
            }

            // With a null export path nothing is written; the shape only records whether its
            // single Parasolid body can serve as a raw model.
            if (componentBodyModelsExportPath is not null)
            {
                // Parasolid output when supported, else STEP; the same extension is stored in the
                // model data.
                string extension = AdBoardUtil.IsParasolidSupported() ? ".x_t" : ".step";
                string exportFileName = AdBoardUtil.RemoveIllegalCharactersInModelName(modelName, true) + extension;
                
                var modelFilePath = Path.Combine(componentBodyModelsExportPath, exportFileName);

                var bodyHash = ExportComponentModel3dBody(modelFilePath, component, componentBodies, out var exportedSingleRaw3dModel, issues);
                // An empty hash leaves path and hash unset, so the shape carries only its display
                // name and outline.
                if (!string.IsNullOrEmpty(bodyHash))
                {
                    componentShape.ModelData.ModelFilePath = modelFilePath;
                    componentShape.ModelData.ModelFileHash = bodyHash;
                    componentShape.ModelData.ModelFileExtension = extension;
                    componentShape.ModelData.IsEcadProvidesRaw3dModel = exportedSingleRaw3dModel;
                }

                // LocalTestFileName is set even when no hash came back.
                if (localTestMode)
                {
                    // For local test we do exports into a temporary directory, but we fill the shape
                    // with a path that is relative to our desired saving location.
                    componentShape.ModelData.LocalTestFileName = Path.GetFileName(modelFilePath);
                }
            }
            else
            {
                // Needs both a single Parasolid body and a non-negative Z offset, the same
                // conditions the export path checks.
                componentShape.ModelData.IsEcadProvidesRaw3dModel = AdBoardUtil.IsSingleParasolidBodyComponent(component, errorHandlingService, out var bodyZOffset, "", issues) && (bodyZOffset >= 0);
            }

            return componentShape;
        }

        /// <summary>
        /// A null rectangle gives a one-point stub at the origin; otherwise it gives a closed
        /// five-point polyline from lower-left, whose last point repeats the first.
        /// </summary>
        private GeometricShape CreateComponentBoundShape(PCB.CoordRect boundRect)
        {
            if (boundRect == null)
            {
                var shapeStub = new PolylineShape();
                shapeStub.Points = new BoardPoint[] { new BoardPoint(0, 0, 0) };
                return shapeStub;
            }
            var shape = new PolylineShape
            {
                Points = new[]
                {
                    new BoardPoint(boundRect.Left, boundRect.Bottom, 0),
                    new BoardPoint(boundRect.Right, boundRect.Bottom, 0),
                    new BoardPoint(boundRect.Right, boundRect.Top, 0),
                    new BoardPoint(boundRect.Left, boundRect.Top, 0),
                    new BoardPoint(boundRect.Left, boundRect.Bottom, 0),
                }
            };
            return shape;
        }

        /// <summary>
        /// Export 3d models for the given component.
        /// </summary>
        private string ExportComponentModel3dBody(string modelFileName, RT_PCB.IPCB_Component component, List<RT_PCB.IPCB_ComponentBody> componentBodies, out bool exportedSingleRaw3dModel, List<IssueDescriptor> issues)
        {
            // Tries to export a single Parasolid body first and falls back to converting all
            // bodies; exportedSingleRaw3dModel ends true only when the first path produced a hash.
            using var classLogScope = new ScopesLogger(errorHandlingService, false);
            classLogScope.Trace($"Start exporting model into file {modelFileName}");

            // A repeated path only logs a warning here; the hash lookups below decide whether the
            // file is reused.
            if (modelFilePathsToHashDict.ContainsKey(modelFileName))
            {
                errorHandlingService.Logger.Warn("Attempting to export component model 3D body to path, which was already saved during current Push: " + Path.GetFileName(modelFileName));
            }

            exportedSingleRaw3dModel = false;

            // A fresh GUID folder for each call keeps the temporary files of different components
            // apart.
            var tempDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string bodyHash = null;
            bool isParasolidSingleBodyComponent = false;
            string bodyFilePath = null;
            int bodyZOffset = 0;

            // A failure here is logged and reported as an error issue, leaving the flag false so
            // the conversion path runs.
            try
            {
                if (!Directory.Exists(tempDirectory))
                {
                    Directory.CreateDirectory(tempDirectory);
                }
                isParasolidSingleBodyComponent = AdBoardUtil.IsParasolidSupported()
                    && AdBoardUtil.IsSingleParasolidBodyComponent(component, tempDirectory, true, errorHandlingService, out bodyFilePath, out bodyZOffset);
            }
            catch (Exception ex)
            {
                var ex_message = string.Format(LocalizedStrings.Failed_save_parasolid_locally_temporarily, Path.GetFileName(modelFileName), ex.Message);
                errorHandlingService.LogError(ex_message, ex);
                issues.Add(new IssueDescriptor { Message = ex_message, Level = LogEntry.Status.Error, LogType = LogEntry.LogType.Diagnostics, ObjectType = BoardObjectType.ComponentType });
            }

            try
            {
                if (isParasolidSingleBodyComponent)
                {
                    classLogScope.Trace($"Exporting single parasolid (inner body transform is excluded)");

                    // A body origin below the board face is reported as a warning and leaves
                    // bodyHash null, which sends the component through the conversion path.
                    if (bodyZOffset < 0)
                    {
                        string msg = string.Format(LocalizedStrings.Parasolid__0_origin_below_board_face, AdBoardUtil.GetComponentDesignator(component));
                        errorHandlingService.LogWarning(msg);
                        issues.Add(new IssueDescriptor { Message = msg, Level = LogEntry.Status.Warning, LogType = LogEntry.LogType.Diagnostics, ObjectType = BoardObjectType.ComponentType });
                    }
                    else
                    {
                        // Only the first child body is exported on this path.
                        var bodyModelsExistsPath = component.GetChildComponentBodies().FirstOrDefault();

                        if (bodyModelsExistsPath != null)
                        {
                            var model = bodyModelsExistsPath.GetModel();

                            var bodyExporter = new Model3dBodyExporter(hashingService, errorHandlingService, modelFileName, new List<RT_PCB.IPCB_ComponentBody>() { bodyModelsExistsPath }, string.Empty, ignoreBodyTransforms: true);
                            // A path already exported keeps its stored hash whichever message is
                            // logged, so the file is not written again.
                            if (modelFilePathsToHashDict.TryGetValue(modelFileName, out var modelFilePath))
                            {
                                if (!bodyExporter.HashFromModel.Equals(modelFilePath))
                                {
                                    errorHandlingService.Logger.Trace("Model " + Path.GetFileName(modelFileName) +
                                                                " has already been exported with different hash. Ignoring hash result for current model and taking hash value for already exported model.");
                                }
                                else
                                {
                                    errorHandlingService.Logger.Trace("Model " + Path.GetFileName(modelFileName) +
                                                                " has already been exported with the same hash. Ignoring hash result for current model and taking hash value for already exported model.");
                                }

                                bodyHash = modelFilePath;
                            }
                            else
                            {
                                // The writer moves the temporary Parasolid file into the target
                                // path; this must happen before the finally block deletes the
                                // temporary folder.
                                bodyHash = bodyExporter.Export((string path) => IoUtilities.MoveFile(bodyFilePath, path, true));
                            }
                        }
                    }
                }
            }
            finally
            {
                // Cleanup runs whether or not the export succeeded; an IOException during deletion
                // is swallowed.
                try
                {
                    if (Directory.Exists(tempDirectory))
                    {
                        IoUtilities.DeleteFolderAndItsContents(tempDirectory);
                    }
                }
                catch (IOException)
                {
                    // This happens on test runs, can be ignored.
                }
            }

            // A hash here means the single-body path succeeded; it is recorded for later calls
            // with the same path.
            if (!string.IsNullOrEmpty(bodyHash))
            {
                exportedSingleRaw3dModel = true;
                modelFilePathsToHashDict[modelFileName] = bodyHash;
            }
            else
            {
                classLogScope.Trace($"Exporting using model convertation (inner body transform is included)");

                // Converts all bodies with their inner transforms applied.
                var bodyExporter = new Model3dBodyExporter(hashingService, errorHandlingService, modelFileName, componentBodies, string.Empty, ignoreBodyTransforms: false);
                if (modelFilePathsToHashDict.TryGetValue(modelFileName, out var modelFilePath))
                {
                    if (!bodyExporter.HashFromModel.Equals(modelFilePath))
                    {
                        errorHandlingService.Logger.Trace("Model " + Path.GetFileName(modelFileName) +
                                                    " has already been exported with different hash. Ignoring hash result for current model and taking hash value for already exported model.");
                    }
                    else
                    {
                        errorHandlingService.Logger.Trace("Model " + Path.GetFileName(modelFileName) +
                                                    " has already been exported with the same hash. Ignoring hash result for current model and taking hash value for already exported model.");
                    }

                    // This early return leaves exportedSingleRaw3dModel false and stores nothing
                    // new.
                    return modelFilePath;
                }

                // The component model is saved as a part at the target path, and the resulting
                // hash is stored for reuse.
                bodyHash = bodyExporter.Export((string path) => component.SaveModelToFileAsPart(path));

                modelFilePathsToHashDict[modelFileName] = bodyHash;
            }

            return bodyHash;
        }

        /// <summary>
        /// Scans the parts in order and returns the first whose unique id matches ignoring case, or
        /// null when none does.
        /// </summary>
        private RT_Workspace.IPart FindPart(RT_Workspace.IDocument document, string id)
        {
            RT_Workspace.IPart part = null;
            for (int panelNo = 0; panelNo < document.DM_PartCount(); ++panelNo)
            {
                part = document.DM_Parts(panelNo);
                if (string.Equals(part.DM_UniqueId(), id,
                    System.StringComparison.OrdinalIgnoreCase))
                {
                    return part;
                }
            }
            return null;
        }

        /// <summary>
        /// Null variants are skipped, and each variant is registered before its variations as
        /// AddVariationForVariant requires; names come from variant descriptions, so two variants
        /// with the same description make AddVariant throw.
        /// </summary>
        private ComponentVariationsCollector CollectComponentVariations()
        {
            ComponentVariationsCollector componentVariationsCollector = new ComponentVariationsCollector(currentADProject, errorHandlingService);

            foreach (var projectVariantIndex in Enumerable.Range(0, currentADProject.DM_ProjectVariantCount()))
            {
                var projectVariant = (RT_Workspace.IProjectVariant)currentADProject.DM_ProjectVariants(projectVariantIndex);

                if (projectVariant == null)
                {
                    continue;
                }

                var variantName = projectVariant.DM_Description();

                componentVariationsCollector.AddVariant(variantName, projectVariant);

                foreach (var componentVariantIndex in Enumerable.Range(0, projectVariant.DM_VariationCount()))
                {
                    componentVariationsCollector.AddVariationForVariant(variantName, projectVariant.DM_Variations(componentVariantIndex));
                }
            }

            return componentVariationsCollector;
        }
        
        /// <summary>
        /// Strips the leading backslash and everything from the '@' delimiter on.
        /// </summary>
        private static string ExtractUniqueId(string rawUniqueId)
        {
            // Only the text before the first '@' is kept, e.g. "\U1@S2" and "U1" both give "U1",
            // while null or empty input gives an empty string.
            if (string.IsNullOrEmpty(rawUniqueId))
            {
                return string.Empty;
            }

            var strippedUniqueId = rawUniqueId;

            if (strippedUniqueId.StartsWith(@"\"))
            {
                strippedUniqueId = strippedUniqueId.Substring(1);
            }

            if (strippedUniqueId.Contains("@"))
            {
                strippedUniqueId = strippedUniqueId.Split('@').First();
            }

            return strippedUniqueId;
        }
    }
}
