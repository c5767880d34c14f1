/*
 * Turns the PCB board's components into the exporter's component types and board components, and
 * fills in their body shapes. GetComponent is called per placed component: it derives a type id,
 * resolves variant alternates, works out placement, reuses or creates a shared BoardComponentType,
 * and records designators. GetStandaloneComponentBody does the same for free 3D bodies.
 * ExportComponents then fills missing body shapes for every collected type. ExportAlternateParts
 * fills the shapes of alternate types under each project variant. Both temporarily change global
 * tool state (component export mode, current project variant) and restore it in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.IO;
using System.Linq;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Issues;
using LogEntry = Melnotro.Designer.Mechatronic.Contracts.LogEntry;
using Melnotro.Designer.Mechatronic.Contracts.Report;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;
using Melnotro.Designer.Mechatronic.Contracts.Tokens;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using Melnotro.Designer.Mechatronic.Platform.Board;
using Melnotro.Designer.Mechatronic.Platform.Properties;
using DXP;
using ERROR;
using NLog;
using PCB;
using TObjectSet = PCB.TObjectSet;
using EDP;

namespace Melnotro.Designer.Mechatronic.Platform
{
    /// <summary>
    /// Main class that is in charge of exporting PcbBoard information
    /// </summary>
    internal partial class PcbExporter
    {
        #region Concrete

        /// <summary>
        /// Fills BodyShape for each type that lacks one, collects the names of types whose shape
        /// retrieval reported errors, and collects the designators of bodied, non-free types with
        /// no library reference for a single warning. If the user cancels through the progress
        /// callback, it returns early, but the finally block still restores the export mode and
        /// emits the warning.
        /// </summary>
        private void ExportComponents(List<BoardComponentType> componentTypes, bool showWarnings, List<IssueDescriptor> issues)
        {
            // The scope logger wraps the whole export, including the finally block, so its logging
            // covers the restore and warning steps too.
            using (new ScopesLogger(errorHandlingService, true))
            {
                // Progress is reported about three times over the loop. For 10 types n is 3, so
                // updates fire at i = 3, 6 and 9. With fewer than 3 types n is 0, and the n == 0
                // check makes every item report instead of dividing by zero.
                int n = componentTypes.Count()/3;
                int i = 0;

                // Fill the BodyShape for component types
                var bodyShapesModelsExportPath = GetExportModelsPath();

                string exportModeParameter;
                // The result is true when the tool is in Part mode, false for any other reported
                // mode, and null when the mode could not be read. Null leaves the tool untouched.
                var exportMode = GetComponentExportMode(out exportModeParameter);
                // Body shapes are taken in Part mode. The original parameter string is kept, so
                // the finally block can switch back to exactly the previous mode.
                if (exportMode.HasValue && !exportMode.Value)
                {
                    DXP.Utils.RunCommand("PCB:SetComponentExportMode", "ExportMode=Part");
                }

                var problems = new List<string>();
                var noLibRef = new List<string>();

                try
                {
                    foreach (var mod in componentTypes)
                    {
                        // Types that already have a shape, such as free 3D bodies whose shape is
                        // set when they are collected, are not rebuilt.
                        if (mod.BodyShape == null)
                        {
                            bool noErrors;
                            mod.BodyShape = RetrieveBodyShape(mod, bodyShapesModelsExportPath, configuration.LocalFilesTestMode, out noErrors, issues);
                            if (!noErrors)
                            {
                                // Builds a readable label by dropping the trailing library
                                // reference and one separator character from the id. For example,
                                // Id "SOIC8_LM358" with LibraryReference "LM358" keeps the first
                                // 11 - 5 - 1 = 5 characters and gives "SOIC8 (LM358)". If there is
                                // no library reference, or the id is too short, the raw id is
                                // used.
                                var nLibPart = string.IsNullOrEmpty(mod.LibraryReference)? 0 : mod.LibraryReference.Length;
                                problems.Add(nLibPart < 1 || mod.Id.Length <= nLibPart + 1 ? mod.Id : mod.Id.Remove(mod.Id.Length - nLibPart - 1) + " (" + mod.LibraryReference + ")");
                            }
                        }

                        // A type counts as a free composite body when any of its instances came
                        // from a standalone 3D body. Such types have no library reference by
                        // construction, so they are not reported.
                        bool isFreeCompositeBody = mod.Components?.Any(component => component.IsFree3DBody) == true;
                        if (string.IsNullOrEmpty(mod.LibraryReference) && !isFreeCompositeBody && !mod.BodyShape.IsBodylessOnEcad)
                        {
                            // All designators of the offending type are reported. When Components
                            // is null, an empty list is used instead, so nothing is added.
                            noLibRef.AddRange(mod.Components?.Select(component => component.Designator) ?? new List<string>());
                        }

                        i++;
                        if (n == 0 || i % n == 0)
                        {
                            if (!progressUtil.Update(true))
                            {
                                return;
                            }
                        }
                    }
                }
                finally
                {
                    if (exportMode.HasValue && !exportMode.Value)
                    {
                        DXP.Utils.RunCommand("PCB:SetComponentExportMode", exportModeParameter);
                    }

                    // The warning is raised here, inside finally, so it is reported even when the
                    // loop ends early on cancel or on an exception.
                    if (showWarnings && noLibRef.Any())
                    {
                        var msg = string.Format(LocalizedStrings.Unable_find_component_properties_for__0_, string.Join(", ", noLibRef));
                        errorHandlingService.LogWarning(msg, LogEntry.LogType.DesignData);
                        issues.Add(new IssueDescriptor { Level = LogEntry.Status.Warning, LogType = LogEntry.LogType.DesignData, Message = msg, ObjectType = BoardObjectType.ComponentType });
                    }
                }
            }
        }

        /// <summary>
        /// Switches the project to each collected variant that has at least one alternate
        /// component, builds the shapes of those alternates, and then restores the variant that was
        /// current on entry.
        /// </summary>
        private void ExportAlternateParts(ComponentVariationsCollector collector, List<IssueDescriptor> issues)
        {
            using (var logger = new ScopesLogger(errorHandlingService, false))
            {
                // A null collector means there is nothing to export. The scope logger is still
                // disposed by the using block.
                if (collector == null)
                    return;

                String exportModelsPath = GetExportModelsPath();

                bool isChangedProjectVariant = false;
                // Captured before any switch, so the finally block can restore the user's variant
                // even if an export throws.
                IProjectVariant currentProjectVariant = IProjectHelper.DM_CurrentProjectVariant(currentADProject);
                try
                {
                    foreach (var variantPair in collector.Variants)
                    {
                        var projectVariant = variantPair.Value;
                        bool setProjectVariantForVariant = false;

                        foreach (var variationPair in projectVariant.ComponentVariations)
                        {
                            if (variationPair.Value.AlternateComponent != null)
                            {
                                // Apply the required project variant before we create image of the models
                                if (!setProjectVariantForVariant)
                                {
                                    currentADProject.DM_SetCurrentProjectVariant(projectVariant.Variant);
                                    setProjectVariantForVariant = true;
                                    // The flag only becomes true when a switch moves away from the
                                    // original variant. If every exported variant equals the
                                    // original, no restore call is made.
                                    isChangedProjectVariant = isChangedProjectVariant || projectVariant.Variant != currentProjectVariant;
                                }

                                logger.Debug($"Exporting alternate: {variationPair.Value}");

                                ExportAlternatePart(variationPair.Value, exportModelsPath, issues);
                            }
                        }
                    }
                }
                finally
                {
                    if (isChangedProjectVariant)
                    {
                        currentADProject.DM_SetCurrentProjectVariant(currentProjectVariant);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the shape of one alternate part from a copy of it. The copy is placed on the top
        /// layer at the origin with zero rotation, so the shape is in the component's own frame
        /// rather than its board position.
        /// </summary>
        private void ExportAlternatePart(ComponentVariationDM componentVariation, string modelsExportPath, List<IssueDescriptor> issues)
        {
            // Create replica at origins
            var alternatePart = IPCB_GroupHelper.ReplicateWithChildren(componentVariation.AlternateComponent) as IPCB_Component;
            IPCB_PrimitiveHelper.SetState_Layer(alternatePart, TV6_Layer.eTopLayer);
            alternatePart.SetState_Rotation(0);
            alternatePart.SetState_XLocation(0);
            alternatePart.SetState_YLocation(0);

            try
            {
                // The shape is stored on the alternate's own component type. Local test mode is
                // passed as false here.
                componentVariation.AlternateComponentType.BodyShape = GetComponentShape(alternatePart, componentVariation.AlternateComponentType.Id,
                    modelsExportPath, false, issues);
            }
            catch
            {
                // Any failure is replaced by a user-facing message naming the replicated part. The
                // original exception is not attached.
                throw new InformationMessageException(LocalizedStrings.CannotObtainBodyShapeFor + alternatePart.GetState_DetailString());
            }

            // Delete replicated objects
            alternatePart.FreePrimitives();
        }

        /// <summary>
        /// Asks the PCB server for its current component export mode. The raw answer is returned
        /// through the out parameter so it can later be sent back unchanged.
        /// </summary>
        private bool? GetComponentExportMode(out string exportModeParameter)
        {
            exportModeParameter = string.Empty;
            bool? isPartExportMode = null;

            var ipl = DXP.GlobalVars.Client as IProcessLauncher;

            IServerDocumentView view = DXP.GlobalVars.Client.GetCurrentView();
            string parameter = string.Empty;

            // The server writes its answer into parameter by reference. If it writes nothing, the
            // string stays empty and the method returns null.
            ipl.SendMessage("PCB:GetComponentExportMode", ref parameter, view);

            // Matching ignores case. "ExportMode=Part" gives true, "EXPORTMODE=component" gives
            // false, and any string without the prefix gives null with an empty out parameter.
            if (!string.IsNullOrEmpty(parameter) && parameter.StartsWith("ExportMode=", StringComparison.InvariantCultureIgnoreCase))
            {
                isPartExportMode = parameter.Substring("ExportMode=".Length).Equals("Part", StringComparison.InvariantCultureIgnoreCase);
                exportModeParameter = parameter;
            }

            return isPartExportMode;
        }

        /// <summary>
        /// Derives the identifiers that group placed components into types. The footprint pattern
        /// is the base, qualified by the source library reference or, failing that, by the company
        /// component id.
        /// </summary>
        private ComponentParameters RetrieveComponentTypeIds(IPCB_Component component)
        {
            // A null pattern becomes an empty string, so the id is never null before cleaning.
            var sourceDesignator = component.GetState_Pattern();
            if(sourceDesignator == null)
            {
                sourceDesignator = "";
            }

            // The company id parameter is only read when component recognition is enabled in the
            // server settings. Otherwise it stays null and cannot qualify the id.
            string ccId = serverSettingsCache.EnableComponentsRecognition
                ? AdBoardUtil.GetParameter(component, serverSettingsCache.CompanyComponentId)
                : null;

            var sourceLibRef = component.GetState_SourceLibReference();

            var id = sourceDesignator;
            // The library reference takes priority over the company id. The company id is
            // lowercased with the invariant culture, so ids that differ only in case map to the
            // same type.
            if (!string.IsNullOrEmpty(sourceLibRef))
            {
                id = BoardComponentTypeUtils.CreateTypeId(sourceDesignator, sourceLibRef);
            }
            else if (!string.IsNullOrEmpty(ccId))
            {
                id = BoardComponentTypeUtils.CreateTypeId(sourceDesignator, ccId.ToLower(CultureInfo.InvariantCulture));
            }

            // Cleaning is applied to every path, including the bare-pattern one, so the id can end
            // up empty. GetComponent then falls back to the company id.
            id = AdBoardUtil.RemoveIllegalCharactersInModelName(id, false, -1);

            // The DMS name is read only when native MCAD models are in use. Otherwise it is null.
            var dmsName = serverSettingsCache.UseNativeMCADModels
                ? AdBoardUtil.GetParameter(component, serverSettingsCache.DMSComponentName)
                : null;
            var componentParameters = new ComponentParameters
            {
                Id = id,
                Ccid = ccId,
                DmsName = dmsName,
                LibRef = sourceLibRef,
            };

            return componentParameters;
        }

        /// <summary>
        /// Records one placed PCB component. It resolves its type (shared per type id, or an
        /// alternate chosen by a variant), computes its placement and transform, and adds a
        /// BoardComponent to that type. Designators are registered for duplicate detection. Several
        /// failure cases add an issue and return without exporting the component at all.
        /// </summary>
        private void GetComponent(IPCB_Component component, Dictionary<String, BoardComponentType> componentTypesByIds,
                                  Dictionary<String, BoardObject> designators, HashSet<String> duplicateDesignators,
                                  ComponentVariationsCollector componentVariations, bool exportProperties,
                                  List<String> deinedComponentDesignators, List<SplitLine> splitLines,
                                  Dictionary<BoardRegion, PolylineShape> boardRegionsPolylines,
                                  List<BoardHole> boardHoles, List<IssueDescriptor> issues)
        {
            ComponentParameters componentParameters = RetrieveComponentTypeIds(component);
            // When cleaning left the id empty, the company id becomes the lookup key.
            string typeId = String.IsNullOrEmpty(componentParameters.Id) ? componentParameters.Ccid : componentParameters.Id;

            BoardComponentType alternateComponentType = null;

            // Check if a component variant is applied
            string variantName = AdBoardUtil.GetComponentVariantName(component);
            string designator = AdBoardUtil.GetComponentDesignator(component);

            // A variant name means this placed component belongs to a specific project variant.
            if (!String.IsNullOrEmpty(variantName))
            {
                // The designator is recorded before any check, so it is listed even if the
                // alternate later fails to resolve.
                deinedComponentDesignators.Add(designator);

                //Variations support
                string defainedDesignator = designator;
                string underlyingComponentId = component.GetState_Identifier();

                ProjectVariant projectVariant;
                if (componentVariations.Variants.TryGetValue(variantName, out projectVariant))
                {
                    IComponentVariation cv = projectVariant.GetVariationByComponent(component);
                    IProjectVariant variant = projectVariant.Variant;

                    // Only alternate-kind variations replace the type. Other variation kinds keep
                    // the normal type id.
                    if (cv?.DM_VariationKind() == TVariationKind.eVariation_Alternate)
                    {
                        var alternateComponent = componentVariations.SetAlternateComponent(variant.DM_Description(), defainedDesignator, component, designator, this);

                        // An unresolved alternate is reported at Error level and the component is
                        // skipped entirely.
                        if (alternateComponent == null)
                        {
                            var issue = String.Format(LocalizedStrings.AlternativeVariationForComponent0NotResolved, designator);
                            errorHandlingService.LogWarning(issue);
                            issues.Add(new IssueDescriptor { Message = issue, Level = LogEntry.Status.Error, ObjectId = designator, ObjectType = BoardObjectType.Component });
                            return;
                        }

                        // The alternate's id replaces the lookup key, and setting
                        // alternateComponentType makes the later lookup-or-create step reuse the
                        // alternate type as is.
                        typeId = alternateComponent.Id;

                        designator = defainedDesignator;
                        alternateComponentType = alternateComponent;
                    }
                }
                else
                {
                    // The variant named on the component is not among the collected variants. This
                    // produces a warning only, and the component is still exported with its normal
                    // type.
                    var issue = String.Format(LocalizedStrings.Alternate_part__0_was_placed_before_pcb_renamed_from__1_,
                        underlyingComponentId, variantName);
                    errorHandlingService.LogWarning(issue, LogEntry.LogType.DesignData, null);
                    issues.Add(new IssueDescriptor
                    {
                        Level = LogEntry.Status.Warning,
                        Message = issue,
                        ObjectId = underlyingComponentId,
                        ObjectType = BoardObjectType.Component
                    });
                }
            }
            else
            {
                //Other alternates
                foreach (var variant in componentVariations.GetVariantsWithSameFootprintVariationForComponent(component))
                {
                    IProjectVariant v = variant.Variant;

                    var alternateComponent = componentVariations.SetAlternateComponent(v.DM_Description(),
                        AdBoardUtil.MakeComponentVariantDesignator(designator, v.DM_Description()), component, designator, this);

                    // Here an unresolved alternate is only a warning. It still stops processing,
                    // so the base component itself is not exported either.
                    if (alternateComponent == null)
                    {
                        var issue = String.Format(LocalizedStrings.AlternativeVariationForComponent0NotResolved, designator);
                        errorHandlingService.LogWarning(issue);
                        issues.Add(new IssueDescriptor { Level = LogEntry.Status.Warning, Message = issue, ObjectId = designator, ObjectType = BoardObjectType.Component });
                        return;
                    }
                }
            }

            // Get position of component
            var location = new BoardPoint(component.GetState_XLocation(), component.GetState_YLocation());

            // Get placement of component
            var placementLayerId = IPCB_PrimitiveHelper.GetState_Layer(component);
            IPCB_BoardRegion region = null;
            bool isLayerAllowed = true;

            BoardComponentPlacement placement;
            int deepening;

            // On multi-region boards the placement depends on the region holding the component. If
            // no region is found, the locked 3D region is used instead.
            if (isMultiRegion)
            {
                region = GetRegionForComponent(component, boardRegionsPolylines, boardHoles, issues);
                if (!AdBoardUtil.TryGetComponentPlacementForLayerByRegion(placementLayerId, region ?? locked3DRegion, board, splitLines, out placement,
                         out deepening, out isLayerAllowed))
                {
                    // When the layer cannot be mapped to a placement in the region, the component
                    // is skipped with a warning.
                    var msg = String.Format(LocalizedStrings.Component__0_Placed_On_Unknown_Layer, designator);
                    errorHandlingService.LogWarning(msg);
                    issues.Add(new IssueDescriptor { Level = LogEntry.Status.Warning, Message = msg, ObjectId = designator, ObjectType = BoardObjectType.Component });
                    return;
                }
            }
            else
            {
                // On single-region boards the placement comes directly from the layer, so this
                // path has no failure return.
                placement = AdBoardUtil.GetComponentPlacementForLayer(placementLayerId, board, out deepening, out isLayerAllowed);
            }

            // A new type is created only when the type id is not already known. It is stored under
            // typeId, the same key used for the lookup, which can differ from its own Id when the
            // cleaned id was empty and the company id was used for the lookup.
            if ((alternateComponentType == null) && !componentTypesByIds.TryGetValue(typeId, out alternateComponentType))
            {
                alternateComponentType = new BoardComponentType
                {
                    Id = componentParameters.Id,
                    CompanyComponentId = componentParameters.Ccid,
                    DMSComponentName = componentParameters.DmsName,
                    LibraryReference = componentParameters.LibRef,
                };

                // Properties are read only for newly created types. Later instances of the same
                // type do not refresh them.
                if (exportProperties)
                {
                    alternateComponentType.Properties = GetComponentProperties(component);
                }

                string itemId = null;
                string revisionId = null;
                // The item and revision GUIDs come from the first full component whose designator
                // and design-variant name both match. If none matches, both stay null.
                var pcbFullComponent = fullComponents.FirstOrDefault(pcbFullComponent => pcbFullComponent.GetDesignator() == designator && pcbFullComponent.GetDesignVariant()?.GetName() == variantName);
                if (pcbFullComponent != null)
                {
                    itemId = pcbFullComponent.GetItemGUID();
                    revisionId = pcbFullComponent.GetRevisionGUID();
                }

                alternateComponentType.ItemGuid = itemId;
                alternateComponentType.RevisionGuid = revisionId;

                // A type counts as local when the component does not come from the vault.
                alternateComponentType.IsFromLocalPcbLibrary = !PlatformBoardDesignService.IsComponentFromVault(component);

                componentTypesByIds.Add(typeId, alternateComponentType);
            }

            // A disallowed layer only produces a warning. The component is still exported with the
            // computed placement.
            if (!isLayerAllowed)
            {
                var msg = String.Format(LocalizedStrings.ComponentIsPlacedOnLayerPlacementNotAllowed, designator);
                issues.Add(new IssueDescriptor { Level = LogEntry.Status.Warning, Message = msg, LogType = LogEntry.LogType.DesignData, ObjectType = BoardObjectType.Component });
                errorHandlingService.LogWarning(msg);
            }

            // Get if component is moveable/locked
            var isLocked = !IPCB_PrimitiveHelper.GetState_Moveable(component);

            // Get the component rotation in the [0, 360) range
            var rotation = MathUtilities.NormalizeAngle(component.GetState_Rotation(), 360);

            // Get body placement by rules
            Contracts.Design.Board.BodyTransformation transform;
            AdBoardUtil.GetModelInComponentTransform(component, out transform);

            // The instance id joins the type id and designator with "_". For example, type "R0603"
            // and designator "R5" give "R0603_R5".
            var boardComponent = new BoardComponent
            {
                Id = alternateComponentType.Id + "_" + designator,
                Designator = designator,
                Component = PcbComponentProxy.FromInstance(component),
                ComponentType = alternateComponentType,
                ModelInComponentTransform = transform,
                Location = location,
                Rotation = rotation,
                Placement = placement,
                Deepening = deepening,
                LayerID = (int) placementLayerId,
                IsLocked = isLocked,
                VariantName = variantName,
                BoardRegionName = region != null ? region.GetState_Name() : null,
            };

            errorHandlingService.Logger.Debug($"Found component {boardComponent}");
            // The component is added to its type before the designator checks, so even components
            // without a designator are exported as instances.
            alternateComponentType.Components.Add(boardComponent);

            if (String.IsNullOrEmpty(designator))
            {
                // The error locates the component by its position, converted to the board's
                // display units, because there is no designator to name it.
                var point = AdBoardUtil.GetUnitRepresentationPoints(new List<BoardPoint> { location }, board).First();
                var error = String.Format(LocalizedStrings.Component0at1NasNoDesignator,
                    component.GetState_DetailString(), point);

                errorHandlingService.LogError(error);
                issues.Add(new IssueDescriptor
                {
                    Level = LogEntry.Status.Error,
                    Message = error,
                    ObjectId = point,
                    ObjectType = BoardObjectType.Component
                });
            }
            else
            {
                // The first component with a designator stays in the map. Later ones are only
                // recorded in duplicateDesignators.
                if (designators.ContainsKey(designator))
                    duplicateDesignators.Add(designator);
                else
                    designators.Add(designator, boardComponent);
            }
        }

        /// <summary>
        /// Turns a free 3D body that is not part of any component into a pseudo-component. Its type
        /// is keyed by the model file name and reused by every body using the same file.
        /// </summary>
        private void GetStandaloneComponentBody(IPCB_ComponentBody componentBody, Dictionary<String, BoardComponentType> componentTypesByIds,
                                                Dictionary<String, BoardObject> designators, HashSet<String> duplicateDesignators)
        {
            string bodyID = componentBody.GetState_Identifier();
            string bodyName = componentBody.GetState_Name();
            // Bodies without a name or identifier, without a model, or whose model path yields an
            // empty file name are silently ignored.
            if (String.IsNullOrEmpty(bodyName) || String.IsNullOrEmpty(bodyID))
                return;

            var model = componentBody.GetModel();
            if (model == null)
                return;

            string modelName = "";
            // A model file that no longer exists at its stored path is looked up by file name in
            // the board's imported-models folder. For example, a missing "D:\models\fan.step"
            // becomes "<imported models path>\fan.step", with type id "fan".
            if (File.Exists(model.GetFileName()))
                modelName = model.GetFileName();
            else
                modelName = Path.Combine(ModelsImporter.GetImportedModelsPath(board), Path.GetFileName(model.GetFileName()));

            string sBodyType = Path.GetFileNameWithoutExtension(modelName);
            if (String.IsNullOrEmpty(sBodyType))
                return;

            BoardComponentType componentType;
            if (!componentTypesByIds.TryGetValue(sBodyType, out componentType))
            {
                componentType = new BoardComponentType
                {
                    Id = sBodyType
                };
                // The shape is built only when the type is first created. Bodies sharing a model
                // file reuse it.
                componentType.BodyShape = GetStandaloneComponentBodyShape(modelName, bodyID);

                componentTypesByIds.Add(sBodyType, componentType);
            }

            var origin = model.GetOrigin();
            double rotX, rotY, rotZ;
            int side;
            // The model's stored X/Y rotations and side feed the transformation. Its Z rotation
            // becomes the component rotation below.
            model.GetState(out rotX, out rotY, out rotZ, out side);

            var bodyProjection = componentBody.GetBodyProjection();

            var transform = new Contracts.Design.Board.BodyTransformation(0, 0, side, rotX, rotY,
                                                                          0, 1, 1, 1);

            // Get if component is moveable/locked
            var isLocked = !IPCB_PrimitiveHelper.GetState_Moveable(componentBody);

            // This instance is the one registered under the designator. The one added to the
            // type's Components is a separate object, whose Id is prefixed with the type id.
            var boardComponent = new BoardComponent
            {
                Id = bodyName,
                Designator = bodyName,
                StandaloneComponentBody = componentBody,
                ComponentType = componentType,
                Location = new BoardPoint(origin.x, origin.y),
                Rotation = rotZ,
                Placement = (BoardComponentPlacement)((bodyProjection == TBoardSide.eBoardSide_Top) ? 0 : 1),
                IsFree3DBody = true,
                ModelInComponentTransform = transform,
                IsLocked = isLocked,
            };

            componentType.Components.Add(new BoardComponent
            {
                Id = componentType.Id + "_" + bodyName,
                Designator = bodyName,
                StandaloneComponentBody = componentBody,
                ComponentType = componentType,
                Location = new BoardPoint(origin.x, origin.y),
                Rotation = rotZ,
                Placement = (BoardComponentPlacement)((bodyProjection == TBoardSide.eBoardSide_Top) ? 0 : 1),
                IsFree3DBody = true,
                ModelInComponentTransform = transform,
                IsLocked = isLocked,
            });

            // Standalone bodies take part in the same duplicate-designator check as regular
            // components, using the body name.
            if (designators.ContainsKey(bodyName))
                duplicateDesignators.Add(bodyName);
            else
                designators.Add(bodyName, boardComponent);
        }

        /// <summary>
        /// Collects the component bodies inside a component's group, across all layers, in the
        /// order the group iterator returns them.
        /// </summary>
        private List<IPCB_ComponentBody> GetChildComponentBodies(IPCB_Component component)
        {
            var result = new List<IPCB_ComponentBody>();
            var ts = new TObjectSet { TObjectId.eComponentBodyObject };
            IPCB_GroupIterator it = component.GroupIterator_Create();
            it.AddFilter_ObjectSet(ts);
            // Both filters restrict the iteration to component-body objects.
            it.AddFilter_ObjectSet(new TransportSet(SetHelper<TObjectId>.GetSetMask(ts, ts.Count)));
            it.AddFilter_AllLayers();
            IPCB_ComponentBody componentBody = it.FirstPCBObject() as IPCB_ComponentBody;
            while (componentBody != null)
            {
                result.Add(componentBody);
                componentBody = it.NextPCBObject() as IPCB_ComponentBody;
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the mesh of bodies whose model is extruded. Bodies with other model types, or
        /// with no model, are left alone.
        /// </summary>
        private void ValidateExtrudedModel(IPCB_Component dummyComponent)
        {
            var componentBodies = GetChildComponentBodies(dummyComponent);
            if (componentBodies.Count == 0)
            {
                return;
            }

            foreach (var componentBody in componentBodies)
            {
                var model = componentBody.GetModel();
                if (model != null && model.GetState_ModelType() == T3DModelType.e3DModelType_Extruded)
                {
                    componentBody.ValidateMesh();
                }
            }
        }

        /// <summary>
        /// Builds a type's shape from its first instance, on the assumption that every instance of
        /// a type shares one body. Types with no instances, or whose first instance is a standalone
        /// body, return null.
        /// </summary>
        private ComponentBodyShape RetrieveBodyShape(BoardComponentType componentType, string componentBodyModelsExportPath,
                                                     bool localTestMode, out bool noErrors, List<IssueDescriptor> issues)
        {
            noErrors = true;

            if (!componentType.Components.Any())
                return null;

            ComponentBodyShape shape = null;
            var cmp = componentType.Components[0];
            if (cmp.StandaloneComponentBody == null)
            {
                // Create replica at origins
                var replicatedComponent = IPCB_GroupHelper.ReplicateWithChildren((IPCB_Component)(cmp.Component as PcbComponentProxy).Instance) as IPCB_Component;
                replicatedComponent.SetState_Rotation(0);
                IPCB_PrimitiveHelper.SetState_Layer(replicatedComponent, TV6_Layer.eTopLayer);
                replicatedComponent.SetState_Rotation(0);
                replicatedComponent.SetState_XLocation(0);
                replicatedComponent.SetState_YLocation(0);

                try
                {
                    shape = GetComponentShape(replicatedComponent, cmp.ComponentType.Id, componentBodyModelsExportPath,
                        localTestMode, issues);
                }
                catch (Exception ex)
                {
                    errorHandlingService.Logger.Error(ex, "Cannot obtain component shape from the component: " + replicatedComponent.GetState_DetailString());
                    // The message lists every non-empty designator of the type, comma-separated,
                    // so the user can find all affected placements.
                    var designators = String.Join(",", componentType.Components
                        .Where(c => !String.IsNullOrEmpty(c.Designator)).Select(c => c.Designator));
                    throw new InformationMessageException(LocalizedStrings.CannotObtainBodyShapeFor + replicatedComponent.GetState_DetailString() + ", " + LocalizedStrings.AffectedDesignators + designators);
                }

                // Delete replicated objects
                replicatedComponent.FreePrimitives();
            }

            return shape;
        }

        /// <summary>
        /// Reads the schematic parameters of a placed component as name/value pairs. Returns null
        /// when there is no project, no source unique id, no flattened document or no matching
        /// part.
        /// </summary>
        private Tuple<String, String>[] GetComponentProperties(IPCB_Component component)
        {
            if (currentADProject == null)
                return null;

            var compUniqueId = component.GetState_SourceUniqueId();
            if (String.IsNullOrEmpty(compUniqueId))
                return null;

            var doc = IProjectHelper.DM_DocumentFlattened(currentADProject);
            if (doc == null)
                return null;

            var parameters = new List<Tuple<String, String>>();

            // The part is found in the flattened project document by the component's source unique
            // id.
            var part = FindPart(doc, compUniqueId);

            if (part == null)
                return null;

            // Pairs keep the part's parameter index order. A part with no parameters yields an
            // empty array, not null.
            for (int i = 0; i < part.DM_ParameterCount(); i++)
            {
                var parameter = part.DM_Parameters(i);
                parameters.Add(new Tuple<String, String>(parameter.DM_Name(), parameter.DM_Value()));
            }

            return parameters.ToArray();
        }
        #endregion //Concrete
    }
}
