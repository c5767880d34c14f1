/*
 * Compiles schematic parts into part records and their signals, then adds alternate parts for
 * project variants. Process walks every part of the project and builds one PartInfo per hierarchy
 * instance of its schematic. It registers the PartInfo in the shared CompiledData and traces a
 * signal from each visible pin not yet reached. Only after all parts are registered does it apply
 * the project variants, because that pass iterates the parts already stored in CompiledData.
 * Alternate parts built from variations are connected to the original part's signals by pin
 * position and added to CompiledData at the end. Signal tracing and pin lookup go through the
 * shared SignalsCreator, and the CompilationState records what has been visited.
 */
namespace Melnotro.Sch.Compilation.Compiler.Processors;

using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Compilation.Compiler.Processors.Interfaces;
using Melnotro.Sch.Compilation.Extensions;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Compilation.Settings;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Extensions;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Signals;
using Melnotro.Sch.SignalCreator.Utils;
using NLog;
using RT_Workspace;

internal class PartsProcessor: IObjectsProcessor
{
    /// <summary>
    /// One logger per class; it is used only to report sub-part variations that are skipped for
    /// lack of a unique-id path.
    /// </summary>
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Supplies schematics, pin infos and signal tracing. GetVisitedPins reports the result of the
    /// most recent CreateSignal call, so callers read it right after creating a signal.
    /// </summary>
    private readonly SignalsCreator signalsCreator;
    private readonly CompiledData compiledData;

    public PartsProcessor(SignalsCreator signalsCreator, CompiledData compiledData)
    {
        this.signalsCreator = signalsCreator;
        this.compiledData = compiledData;
    }
    
    public void Process(CompilationState compilationState)
    {
        var project = this.compiledData.Project;
        MultiPartNaming multiPartNaming = this.compiledData.CompilationSettings.GetMultiPartNaming();
        foreach (Part part in project.GetObjectsByType<Part>())
        {
            // Parts whose library reference starts with "BOARD_IDENT-" are not compiled. A null
            // reference makes the comparison null, which is not true, so such parts are kept.
            if (part.SchData.GetLibReference()?.StartsWith("BOARD_IDENT-") == true)
                continue;
            
            SchematicData schematicData = this.signalsCreator.GetSchematic(part.GetSchematicId());
            if (schematicData.IsMasked(part))
                continue;
            
            // A schematic instantiated several times yields one PartInfo per hierarchy path. For
            // example, a sheet placed twice gives two PartInfos and two rounds of signal tracing
            // for the same Part.
            foreach (var hierarchyPath in this.compiledData.Hierarchies.GetAllHierarchy(schematicData.Id))
            {
                var partInfo = this.CreatePartInfo(part, hierarchyPath, project, multiPartNaming);
                this.compiledData.AddPart(partInfo, multiPartNaming);
                this.ProcessPartInfo(partInfo, hierarchyPath, compilationState);
            }
        }
        
        // Variants run after every part has been added, because ProcessProjectVariants enumerates
        // CompiledData.GetParts() to find the parts to vary.
        var projectVariants = this.compiledData.ProjectVariants;
        
        if (projectVariants.Count != 0)
            this.ProcessProjectVariants(projectVariants, multiPartNaming, compilationState);
    }
    
    /// <summary>
    /// Builds a PartInfo for one part at one hierarchy path. It resolves the full designator, which
    /// may depend on annotations and the original project, and records whether the part was
    /// annotated. It then attaches pin infos for the pins that are kept.
    /// </summary>
    private PartInfo CreatePartInfo(
        Part part,
        SignalCreator.Project.HierarchyPath hierarchyPath,
        ProjectData project,
        MultiPartNaming multiPartNaming)
    {
        var hierarchies = this.compiledData.Hierarchies;
        var projectOptions = this.compiledData.ProjectOptions;
        var fullDesignatorInfo = ConnectionSignalUtils.GetPartFullDesignatorInfo(
            part,
            multiPartNaming,
            hierarchyPath,
            hierarchies,
            projectOptions,
            project,
            this.compiledData.Annotations,
            this.compiledData.OrigProjectProvider,
            out var isAnnotated);
        
        var partInfo = new PartInfo(
            Layer3Id.Create(),
            fullDesignatorInfo,
            part.CurrentFootprintName,
            part,
            hierarchyPath,
            isAnnotated,
            this.compiledData);
        
        var schematic = this.signalsCreator.GetSchematic(part.GetSchematicId());
        foreach (var pin in part.GetPins())
        {
            // A pin is kept if it is hidden or if it is not masked on its schematic. Hidden pins
            // therefore survive masking, so they can still join nets by name later.
            if (pin.IsHidden() || !schematic.IsMasked(pin))
            {
                var pinInfo = this.signalsCreator.GetPinInfo(
                    pin, 
                    hierarchyPath, 
                    hierarchies);
                
                partInfo.AddPin(pinInfo);
            }
        }
        
        return partInfo;
    }
    
    /// <summary>
    /// Traces signals from the pins of a freshly built PartInfo, recording in the CompilationState
    /// which pins and connection links have been visited.
    /// </summary>
    private void ProcessPartInfo(
        PartInfo partInfo,
        SignalCreator.Project.HierarchyPath hierarchyPath,
        CompilationState compilationState)
    {
        foreach (var pinInfo in partInfo.GetPins())
        {
            var pin = pinInfo.Value;

            if (pin is HiddenPin hiddenPin)
            {
                // Hidden pins with an empty net name take no part in connectivity. Named ones are
                // queued in VisitedHiddenPins so they can be joined to their net by name, and no
                // signal is traced from them here.
                if (hiddenPin.GetHiddenNetName().Length != 0)
                {
                    var hiddenPinInfo = this.signalsCreator.GetPinInfo(hiddenPin, hierarchyPath, this.compiledData.Hierarchies);
                    compilationState.VisitedHiddenPins.Add(hiddenPinInfo);
                }

                continue;
            }

            // A pin already reached by an earlier trace at this hierarchy path is skipped, so each
            // signal is created only once per path.
            if (compilationState.IsVisited(pin.Id, hierarchyPath))
                continue;

            var signalInfo = this.signalsCreator.CreateSignal(pin, hierarchyPath);
            
            // CreateSignal can return null. In that case nothing is recorded and the pin stays
            // unvisited.
            if (signalInfo == null)
                continue;

            compilationState.AddVisitedConnectionLinks(signalInfo);
            // The visited pins are read immediately after CreateSignal, because they describe only
            // the last trace.
            compilationState.AddVisitedPins(this.signalsCreator.GetVisitedPins(), signalInfo);

            this.compiledData.AddSignal(
                signalInfo
            );
        }
    }
    
    /// <summary>
    /// Applies every project variant to every registered part. The resulting alternates are
    /// gathered in a local list and added to CompiledData only after both loops, so they are not
    /// themselves revisited as originals.
    /// </summary>
    private void ProcessProjectVariants(
        IReadOnlyList<ProjectVariant> projectVariants,
        MultiPartNaming multiPartNaming,
        CompilationState compilationState)
    {
        List<AlternatePartInfo> alternatePartInfos = new List<AlternatePartInfo>();
        foreach (var partInfos in this.compiledData.GetParts().Values)
        {
            foreach (var partInfo in partInfos)
            {
                this.ProcessProjectVariants(
                    partInfo,
                    projectVariants,
                    multiPartNaming,
                    compilationState,
                    alternatePartInfos);
            }
        }
        
        foreach (var patePartInfo in alternatePartInfos)
        {
            this.compiledData.AddPart(
                patePartInfo,
                multiPartNaming);
        }
    }
    
    /// <summary>
    /// Looks up each variant's variation on the part's last sub-part only. For a multi-part, the
    /// other sub-parts then receive copies derived from that variation.
    /// </summary>
    private void ProcessProjectVariants(
        IPartInfo partInfo,
        IReadOnlyList<ProjectVariant> projectVariants,
        MultiPartNaming multiPartNaming,
        CompilationState compilationState,
        List<AlternatePartInfo> alternatePartInfosToAdd)
    {
        // Last() throws if GetSubParts() is empty, so each part info is expected to have at least
        // one sub-part.
        var subPartInfo = partInfo.GetSubParts().Last();

        foreach (var projectVariant in projectVariants)
        {
            if (!projectVariant.TryGetVariation(subPartInfo, this.compiledData.CompilationType, out var variation))
                continue;
            
            subPartInfo.AddVariation(variation);
            
            if (variation.Kind == TVariationKind.eVariation_Alternate)
            {
                if (variation.PartDefinition != null)
                {
                    // The final true lets the last sub-part be created even when the original's
                    // part id exceeds the definition's sub-part count. It also allows the
                    // designator slot to be rewritten.
                    this.AddAlternatePartInfo(
                        subPartInfo,
                        variation,
                        projectVariant,
                        multiPartNaming,
                        compilationState,
                        alternatePartInfosToAdd,
                        true);
                }
                else
                {
                    this.AddAlternatePartInfoNoDef(
                        subPartInfo,
                        variation,
                        projectVariant,
                        alternatePartInfosToAdd);
                }
            }

            // Runs for every matched variation of a multi-part, whatever its kind, so the
            // remaining sub-parts receive the variation too.
            if (partInfo is MultiPartInfo multiPartInfo)
            {
                this.AddAlternatePartInfosForRemainingSubParts(
                    multiPartInfo,
                    variation,
                    projectVariant,
                    multiPartNaming,
                    compilationState,
                    alternatePartInfosToAdd);
            }
        }
    }
    
    /// <summary>
    /// Gives each sub-part except the last its own variation. The variation is addressed by that
    /// sub-part's unique-id path within its hierarchy. When a part definition is present, it is
    /// replicated for that variation.
    /// </summary>
    private void AddAlternatePartInfosForRemainingSubParts(
        MultiPartInfo multiPartInfo,
        Variation partVariation,
        ProjectVariant projectVariant,
        MultiPartNaming multiPartNaming,
        CompilationState compilationState,
        List<AlternatePartInfo> alternatePartInfosToAdd)
    {
        var remainingSubParts = multiPartInfo.GetSubParts().TakeAllButLast();
        
        foreach (var subPartInfo in remainingSubParts)
        {
            string xpath = subPartInfo.HierarchyPath.GetUniqueIdsPathString(subPartInfo.UniqueId);
            // Without a unique-id path the variation cannot be addressed, so this sub-part is
            // logged and left without a variation.
            if (string.IsNullOrWhiteSpace(xpath))
            {
                Logger.Error("Variation {0} ignored as it can't be created without a valid UniqueId.", partVariation.Designator);
                continue;
            }
            
            var variation = new Variation(partVariation, xpath, projectVariant.Id);

            if (partVariation.PartDefinition != null)
                variation.PartDefinition = PartDefinitionUtils.ReplicateUsingVariation(partVariation.PartDefinition, variation, projectVariant);
            
            subPartInfo.AddVariation(variation);
            
            if (variation.Kind == TVariationKind.eVariation_Alternate)
            {
                if (variation.PartDefinition != null)
                {
                    // Called without enforceLastSubPartCreation, so a sub-part whose id exceeds
                    // the alternate definition's sub-part count gets no alternate.
                    this.AddAlternatePartInfo(
                        subPartInfo,
                        variation,
                        projectVariant,
                        multiPartNaming,
                        compilationState,
                        alternatePartInfosToAdd);
                }
                else
                {
                    this.AddAlternatePartInfoNoDef(
                        subPartInfo,
                        variation,
                        projectVariant,
                        alternatePartInfosToAdd);
                }
            }
        }
    }
    
    /// <summary>
    /// Builds an alternate part from a variation that has a part definition, creates its pin infos
    /// against the original part and queues the resulting AlternatePartInfo.
    /// </summary>
    private void AddAlternatePartInfo(
        PartInfo partInfo,
        Variation partVariation,
        ProjectVariant projectVariant,
        MultiPartNaming multiPartNaming,
        CompilationState compilationState,
        List<AlternatePartInfo> alternatePartInfosToAdd,
        bool enforceLastSubPartCreation = false)
    {
        var alternatePart = this.CreateAlternatePart(partVariation, partInfo.Part, enforceLastSubPartCreation);
        
        // A null part means the original part id has no counterpart in the alternate definition
        // and creation was not enforced.
        if (alternatePart == null) // Part not found
            return;
        
        var footprintName = alternatePart.CurrentFootprintName;
        // CreateAlternatePinInfos is an iterator, so its pin registration and connection run only
        // when the returned sequence is enumerated, not at this call.
        var alternatePinInfos = this.CreateAlternatePinInfos(
            alternatePart,
            partInfo,
            partInfo.Part.GetSchematic(this.compiledData.Project).GetConnectivityTolerance(),
            compilationState);
        PartFullDesignatorInfo alternateFullDesignatorInfo = null;
        // The designator is adjusted only for the enforced last sub-part, and only when
        // single/multi-part status or the current part id changed. The slot suffix is computed
        // once with alpha naming and once with the configured naming, and both are passed to
        // PartFullDesignatorInfo.
        if (enforceLastSubPartCreation && (partInfo.Part.IsMultiPart() != partVariation.PartDefinition.IsMultiPart() || partInfo.Part.CurrentPartId != partVariation.PartDefinition.CurrentPartId))
        {
            var oldSlotId = PartUtils.GetSlotId(partVariation.PartDefinition, MultiPartNaming.eAlpha);
            var newSlotId = PartUtils.GetSlotId(partVariation.PartDefinition, multiPartNaming);
            alternateFullDesignatorInfo = new PartFullDesignatorInfo(partInfo.FullDesignatorInfo, oldSlotId, newSlotId);
        }
        
        var alternatePartInfo = new AlternatePartInfo(
            Layer3Id.Create(),
            partInfo,
            footprintName,
            alternatePart,
            this.compiledData,
            alternatePinInfos,
            partVariation,
            projectVariant,
            alternateFullDesignatorInfo);

        alternatePartInfosToAdd.Add(alternatePartInfo);
    }
    
    /// <summary>
    /// Selects the sub-part and display mode of the alternate definition that match the original.
    /// It copies the pins of that sub-part and mode, placed relative to the original part's
    /// location, orientation and mirroring.
    /// </summary>
    private Part CreateAlternatePart(
        Variation variation,
        Part originalPart,
        bool enforceLastSubPartCreation)
    {
        var alternatePins = new List<Pin>();
        
        var subPartsCount = variation.PartDefinition.SubPartsCount;
        var alternatePartId = originalPart.CurrentPartId;
        // Example: the original is sub-part 3 and the definition has 2 sub-parts. Without
        // enforcement this returns null; with enforcement it uses sub-part 2.
        if (alternatePartId > subPartsCount)
        {
            if (!enforceLastSubPartCreation)
                return null;
            
            alternatePartId = subPartsCount;
        }
        // Both the definition and its schematic data are switched to the chosen part id before
        // pins are filtered and locations computed. This mutates the variation's shared
        // PartDefinition.
        variation.PartDefinition.SetCurrentPartId(alternatePartId);
        variation.PartDefinition.SchData.SetCurrentPartID((int)alternatePartId);

        var alternateDisplayMode = originalPart.DisplayMode;
        // Display mode 0 is always applied. Another mode is applied only if the definition has
        // that many modes; for example, mode 2 with a count of 2 is rejected, and the definition's
        // current mode is used instead.
        if (alternateDisplayMode == 0 || alternateDisplayMode < variation.PartDefinition.SchData.GetDisplayModeCount())
        {
            variation.PartDefinition.SetDisplayMode(alternateDisplayMode);
            variation.PartDefinition.SchData.SetDisplayMode(alternateDisplayMode);
        }
        else
        {
            alternateDisplayMode = variation.PartDefinition.DisplayMode;
        }
        
        // Pins are taken if they belong to the chosen sub-part or have owner id 0, and if their
        // display mode matches.
        foreach (var pin in variation.PartDefinition.GetPins())
            if (pin.SchData.GetOwnerPartId() == alternatePartId || pin.SchData.GetOwnerPartId() == 0)
                if (pin.SchData.GetOwnerPartDisplayMode() == alternateDisplayMode)
                {
                    // Hidden pins with no net name are dropped from the alternate.
                    if (pin is HiddenPin unnamedHiddenPin && unnamedHiddenPin.GetHiddenNetName() == null)
                        continue;
                    
                    // Each pin is rebuilt with an id from its schematic unique id, keeping hidden
                    // pins as HiddenPin with their net name.
                    var alternatePin =
                        pin is HiddenPin alternateHiddenPin
                        ? new HiddenPin(new Layer2Id(pin.SchData.GetUniqueId()),
                            alternateHiddenPin.GetHiddenNetName())
                        : new Pin(new Layer2Id(pin.SchData.GetUniqueId()));

                    alternatePin.SetSchData(pin.SchData);
                    alternatePin.Location = variation.PartDefinition.GetLocation(pin, originalPart.Location, originalPart.SchData.GetOrientation(), originalPart.SchData.GetIsMirrored());
                    alternatePin.Designator = pin.Designator;
                    alternatePins.Add(alternatePin);
                }

        return this.CreateAlternatePart(variation, originalPart, variation.PartDefinition.SchData, alternatePins);
    }
    
    /// <summary>
    /// Handles an alternate variation that has no part definition. The original part is replicated
    /// using the variation, the result gets no pins, and it is marked as having no component
    /// definition.
    /// </summary>
    private void AddAlternatePartInfoNoDef(
        PartInfo partInfo,
        Variation partVariation,
        ProjectVariant projectVariant,
        List<AlternatePartInfo> alternatePartInfosToAdd)
    {
        var alternatePart = this.CreateAlternatePartNoDef(partVariation, partInfo.Part, projectVariant);
        
        var footprintName = alternatePart.CurrentFootprintName;
        var alternatePinInfos = Array.Empty<PinInfo>();
        
        var alternatePartInfo = new AlternatePartInfo(
            Layer3Id.Create(),
            partInfo,
            footprintName,
            alternatePart,
            this.compiledData,
            alternatePinInfos,
            partVariation,
            projectVariant)
        {
            HasComponentDefinition = false
        };

        alternatePartInfosToAdd.Add(alternatePartInfo);
    }
    
    private Part CreateAlternatePartNoDef(
        Variation variation,
        Part originalPart,
        ProjectVariant projectVariant)
    {
        var variationPartDefinition = PartDefinitionUtils.ReplicateUsingVariation(originalPart, variation, projectVariant);
        
        // The empty collection expression becomes an empty List<Pin>, so this alternate part has
        // no pins to connect.
        return this.CreateAlternatePart(variation, originalPart, variationPartDefinition.SchData, []);
    }
    
    /// <summary>
    /// Shared final step for both alternate kinds: wraps the given schematic data and pins in a new
    /// Part that takes the original's location, designator and owning schematic.
    /// </summary>
    private Part CreateAlternatePart(
        Variation variation,
        Part originalPart,
        ISchDataComponent schData,
        List<Pin> pins)
    {
        // Footprint precedence: the definition's current footprint, then the variation's
        // "Footprint" parameter, then the original part's footprint.
        var currentFootprintName = variation.PartDefinition?.CurrentFootprintName;
        if (currentFootprintName == null)
        {
            if (!variation.TryGetParameter("Footprint", out currentFootprintName))
                currentFootprintName = originalPart.CurrentFootprintName;
        }
        
        var alternatePart =
            new Part(
                new Layer2Id(schData.GetUniqueId()),
                schData,
                pins)
            {
                Location = originalPart.Location
            };
        
        alternatePart.SetDesignator(originalPart.Designator);
        alternatePart.SetCurrentFootprintName(currentFootprintName);
        alternatePart.SetOwner(this.signalsCreator.GetSchematic(originalPart.GetSchematicId()));
        
        return alternatePart;
    }
    
    /// <summary>
    /// Yields a pin info for each kept alternate pin, using the same hidden-or-unmasked rule as
    /// CreatePartInfo. Each pin info takes the original's hierarchy path and physical designator.
    /// As each pin info is produced, it is registered and connected.
    /// </summary>
    private IEnumerable<PinInfo> CreateAlternatePinInfos(
        Part alternatePart,
        PartInfo originalPartInfo,
        int proximityDelta,
        CompilationState compilationState)
    {
        var schematic = this.signalsCreator.GetSchematic(alternatePart.GetSchematicId());
        foreach (var pin in alternatePart.GetPins())
        {
            if (pin.IsHidden() || !schematic.IsMasked(pin))
            {
                var pinInfo = new PinInfo(
                    Layer3Id.Create(),
                    pin, 
                    originalPartInfo.HierarchyPath,
                    pin.Designator,
                    alternatePart.GetUniqueId(),
                    originalPartInfo.FullDesignatorInfo.ComponentPhysicalDesignator);
                
                this.signalsCreator.AddPinInfo(pinInfo);

                this.ConnectAlternatePinInfo(pinInfo, originalPartInfo, proximityDelta, compilationState);

                yield return pinInfo;
            }
        }
    }
    
    /// <summary>
    /// Joins an alternate pin to the net of the original pin at the same position. A named hidden
    /// pin is instead queued by net name, and an unmatched pin gets its own traced signal.
    /// </summary>
    private void ConnectAlternatePinInfo(
        PinInfo alternatePinInfo,
        PartInfo originalPartInfo,
        int proximityDelta,
        CompilationState compilationState)
    {
        var alternatePin = alternatePinInfo.Value;
        
        if (alternatePin is HiddenPin hiddenPin)
        {
            var hiddenPinName = hiddenPin.GetHiddenNetName();
            if (hiddenPinName.Length != 0)
                compilationState.VisitedAlternateHiddenPins.Add(hiddenPinName, alternatePinInfo);
            
            return;
        }
        
        // The first non-hidden original pin whose location connects to the alternate pin within
        // the schematic's connectivity tolerance is chosen.
        var connectedPinInfo = originalPartInfo
            .GetPins()
            .Find<Pin>(pin => !pin.IsHidden() && pin.Location.AreConnected(alternatePin.Location, proximityDelta));
        
        if (connectedPinInfo != null)
        {
            // The alternate pin joins both the global and the local signal of the matched original
            // pin, so no new signal is created for it.
            connectedPinInfo.GlobalSignal.AddPin(alternatePinInfo);
            connectedPinInfo.LocalSignal.AddPin(alternatePinInfo);
        }
        else
        {
            // Unlike ProcessPartInfo, this result is used without a null check.
            var singleSignal = this.signalsCreator.CreateSignal(alternatePin, alternatePinInfo.HierarchyPath);
            
            compilationState.AddVisitedPins(this.signalsCreator.GetVisitedPins(), singleSignal);
            this.compiledData.AddSignal(singleSignal);
        }
    }
}
