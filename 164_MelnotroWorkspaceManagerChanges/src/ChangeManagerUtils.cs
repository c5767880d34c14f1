using Melnotro.WorkspaceManager.Core;
using RT_SystemDesign.ECO;
using RT_Workspace;
using System;
using static DXP.StringUtils;

namespace Melnotro.WorkspaceManager.Changes
{
    /// <summary>
    /// Static helpers shared by the change list code: the order in which modification kinds are
    /// applied, a display label per kind, and string formatting for pins, nets and system design
    /// modules.
    /// </summary>
    internal static class ChangeManagerUtils
    {
        /// <summary>
        /// Order in which kinds of modifications are processed, earliest first. The sequence mostly
        /// follows dissolve and remove, then change, then add within each area, so that items are
        /// detached before the objects they belong to are removed or renamed, and new objects exist
        /// before members are added to them. For example RemovePinsFromNets comes before RemoveNets
        /// and RemoveComponents, and AddComponent and AddNet come before AddComponentClassMembers
        /// and AddNetClassMembers. Reuse blocks are dissolved first of all, before any pin, class
        /// or component removal touches their contents. Moving an entry can make a later step
        /// reference an object that no longer exists or does not exist yet. A kind missing from
        /// this array is never placed by it, so a new modification kind must be inserted at a
        /// position that respects these dependencies. The array is public and mutable, so callers
        /// must not reorder or overwrite its elements.
        /// </summary>
        public static readonly TModificationKind[] ModificationOrder =
    {
            TModificationKind.eModificationKind_DissolveReuseBlocks,
            TModificationKind.eModificationKind_AddReuseBlocks,
            TModificationKind.eModificationKind_RemovePinsFromNets,
            TModificationKind.eModificationKind_ChangeConfigurableFootprint,
            TModificationKind.eModificationKind_RemoveStructureClassMembers,
            TModificationKind.eModificationKind_RemoveComponentClassMembers,
            TModificationKind.eModificationKind_RemoveNetClassMembers,
            TModificationKind.eModificationKind_RemoveChannelClassMembers,
            TModificationKind.eModificationKind_RemoveRules,
            TModificationKind.eModificationKind_RemoveNets,
            TModificationKind.eModificationKind_RemoveComponents,
            TModificationKind.eModificationKind_UpdateReuseBlocksRevisions,
            TModificationKind.eModificationKind_RemoveReuseBlocks,
            TModificationKind.eModificationKind_ChangeComponentDesignItemID,
            TModificationKind.eModificationKind_ChangeFootprint,
            TModificationKind.eModificationKind_ChangeComment,
            TModificationKind.eModificationKind_ChangeDesignator,
            TModificationKind.eModificationKind_ChangeDescription,
            TModificationKind.eModificationKind_ChangeLibraries,
            TModificationKind.eModificationKind_ChangeComponentType,
            TModificationKind.eModificationKind_ChangeVaultGUID,
            TModificationKind.eModificationKind_ChangeItemGUID,
            TModificationKind.eModificationKind_ChangeRevisionGUID,
            TModificationKind.eModificationKind_ChangeSystemParameter,
            TModificationKind.eModificationKind_ChangePartParameters,
            TModificationKind.eModificationKind_AnnotateComponent,
            TModificationKind.eModificationKind_AddComponent,
            TModificationKind.eModificationKind_AddPinsToNets,
            TModificationKind.eModificationKind_AddNoConnects,
            TModificationKind.eModificationKind_ChangeNetname,
            TModificationKind.eModificationKind_ChangeNetColors,
            TModificationKind.eModificationKind_AddNet,
            TModificationKind.eModificationKind_RemoveNoConnects,
            TModificationKind.eModificationKind_RemoveStructureClasses,
            TModificationKind.eModificationKind_RemoveComponentClasses,
            TModificationKind.eModificationKind_RemoveNetClasses,
            TModificationKind.eModificationKind_RemoveDifferentialPairs,
            TModificationKind.eModificationKind_RemoveChannelClasses,
            TModificationKind.eModificationKind_ChangeComponentClassName,
            TModificationKind.eModificationKind_ChangeNetClassName,
            TModificationKind.eModificationKind_ChangeDifferentialPairPositiveNet,
            TModificationKind.eModificationKind_ChangeDifferentialPairNegativeNet,
            TModificationKind.eModificationKind_ChangeChannelClassName,
            TModificationKind.eModificationKind_ChangeStructureClassName,
            TModificationKind.eModificationKind_AddComponentClass,
            TModificationKind.eModificationKind_AddNetClass,
            TModificationKind.eModificationKind_AddDifferentialPair,
            TModificationKind.eModificationKind_AddChannelClass,
            TModificationKind.eModificationKind_AddStructureClass,
            TModificationKind.eModificationKind_AddComponentClassMembers,
            TModificationKind.eModificationKind_AddNetClassMembers,
            TModificationKind.eModificationKind_AddChannelClassMembers,
            TModificationKind.eModificationKind_AddStructureClassMembers,
            TModificationKind.eModificationKind_RemoveRooms,
            TModificationKind.eModificationKind_ChangeRooms,
            TModificationKind.eModificationKind_AddRooms,
            TModificationKind.eModificationKind_AddRules,
            TModificationKind.eModificationKind_ChangeRules,
            TModificationKind.eModificationKind_RemovePorts,
            TModificationKind.eModificationKind_ChangePortName,
            TModificationKind.eModificationKind_AddPorts,
            TModificationKind.eModificationKind_RemoveParameter,
            TModificationKind.eModificationKind_ChangeParameterValue,
            TModificationKind.eModificationKind_ChangeParameterName,
            TModificationKind.eModificationKind_ChangeParameterType,
            TModificationKind.eModificationKind_RemoveConstraintGroup,
            TModificationKind.eModificationKind_AddConstraintGroup,
            TModificationKind.eModificationKind_AddParameter,
            TModificationKind.eModificationKind_ReplacePart,
            TModificationKind.eModificationKind_ReplaceManagedSheet,
            TModificationKind.eModificationKind_UpdatePartSymbol,
            TModificationKind.eModificationKind_UpdateModelValue,
            TModificationKind.eModificationKind_AddModel,
            TModificationKind.eModificationKind_RemoveModel,
            TModificationKind.eModificationKind_UpdateCurrentModel,
            TModificationKind.eModificationKind_MovePinsToDifferentNets,
            TModificationKind.eModificationKind_RenamePinsInParts,
            TModificationKind.eModificationKind_ChangePinElectrical,
            TModificationKind.eModificationKind_ChangePortElectrical,
            TModificationKind.eModificationKind_ChangePinSwapId,
            TModificationKind.eModificationKind_ChangePinOrPkgLength,
            TModificationKind.eModificationKind_SwapPinsAndParts,
            TModificationKind.eModificationKind_UpdatePartMappings,
            TModificationKind.eModificationKind_ChangePhysicalFootprints,
            TModificationKind.eModificationKind_ChangeFootprintParameters,
            TModificationKind.eModificationKind_ChangeSubPartID,
            TModificationKind.eModificationKind_ChangePartDesignItemID,
            TModificationKind.eModificationKind_AnnotatePhysicalComponent,
            TModificationKind.eModificationKind_ChangeNoErcDirective,
            TModificationKind.eModificationKind_RemoveFunctionalBlock,
            TModificationKind.eModificationKind_RemoveDiagramPin,
            TModificationKind.eModificationKind_RemoveMBAEmbeddedDocuments,
            TModificationKind.eModificationKind_AddFunctionalBlock,
            TModificationKind.eModificationKind_AddDiagramPin,
            TModificationKind.eModificationKind_AddMBAEmbeddedDocuments,
            TModificationKind.eModificationKind_UpdateFunctionalBlockProperties,
            TModificationKind.eModificationKind_UpdateDiagramPinProperties,
            TModificationKind.eModificationKind_ChangeMBAEmbeddedDocuments,
            TModificationKind.eModificationKind_RemoveMultiBoardModules,
            TModificationKind.eModificationKind_RemoveMultiBoardModuleConnector,
            TModificationKind.eModificationKind_RemoveMultiBoardSchematicConnection,
            TModificationKind.eModificationKind_AddMultiBoardModules,
            TModificationKind.eModificationKind_AddMultiBoardModuleConnector,
            TModificationKind.eModificationKind_AddMultiBoardSchematicConnection,
            TModificationKind.eModificationKind_ChangeMultiBoardModules_LoadFromDifferentLocation,
            TModificationKind.eModificationKind_ChangeMultiBoardModules,
            TModificationKind.eModificationKind_UpdateMultiBoardModules,
            TModificationKind.eModificationKind_ChangeMultiBoardModuleConnector,
            TModificationKind.eModificationKind_ChangeMultiBoardSchematicConnection,
            TModificationKind.eModificationKind_ChangeMultiBoardPhysicalConnection,
            TModificationKind.eModificationKind_AddMultiBoardPhysicalConnection,
            TModificationKind.eModificationKind_RemoveMultiBoardPhysicalConnection,
            TModificationKind.eModificationKind_RemovePins,
            TModificationKind.eModificationKind_AddPins,
            TModificationKind.eModificationKind_ChangePins,
            TModificationKind.eModificationKind_SwapPins,
            TModificationKind.eModificationKind_RemoveMultiBoardPinsFromNets,
            TModificationKind.eModificationKind_ChangeMultiBoardNetName,
            TModificationKind.eModificationKind_AddMultiBoardPinsToNets,
            TModificationKind.eModificationKind_RemoveDifferentialPairClass,
            TModificationKind.eModificationKind_AddDifferentialPairClass,
            TModificationKind.eModificationKind_ChangeDifferentialPairClassName,
            TModificationKind.eModificationKind_RemoveDifferentialPairClassMember,
            TModificationKind.eModificationKind_AddDifferentialPairClassMember,
            TModificationKind.eModificationKind_ChangeComponentLocation,
            TModificationKind.eModificationKind_ChangePropagationDelays,
            TModificationKind.eModificationKind_ChangeSimulationModelValue,
            TModificationKind.eModificationKind_ChangeClearancesMatrixes,
            TModificationKind.eModificationKind_RemoveXSignals,
            TModificationKind.eModificationKind_ChangeXSignalName,
            TModificationKind.eModificationKind_AddXSignals,
            TModificationKind.eModificationKind_RemoveXPrimitivesFromXSignal,
            TModificationKind.eModificationKind_AddXPrimitivesToXSignals,
            TModificationKind.eModificationKind_RemoveXSignalClass,
            TModificationKind.eModificationKind_ChangeXSignalClassName,
            TModificationKind.eModificationKind_AddXSignalClass,
            TModificationKind.eModificationKind_AnnotateHarnessWire,
            TModificationKind.eModificationKind_AnnotateHarnessCable,
            TModificationKind.eModificationKind_AnnotateHarnessSplice,
            TModificationKind.eModificationKind_AnnotateHarnessNoConnect,
            TModificationKind.eModificationKind_AnnotateHarnessConnectionPoint,
            TModificationKind.eModificationKind_AnnotateHarnessLayoutLabel,
            TModificationKind.eModificationKind_AnnotateHarnessLayoutCovering,
            TModificationKind.eModificationKind_AnnotateHarnessShield,
            TModificationKind.eModificationKind_AnnotateHarnessTwist,
            TModificationKind.eModificationKind_RemoveXNets,
            TModificationKind.eModificationKind_ChangeNetsName,
            TModificationKind.eModificationKind_AddNets,
            TModificationKind.eModificationKind_RemoveNetClass,
            TModificationKind.eModificationKind_ChangeXNetClassName,
            TModificationKind.eModificationKind_AddXNetClass,
            TModificationKind.eModificationKind_RemoveXSignalClassMember,
            TModificationKind.eModificationKind_AddXSignalClassMember,
            TModificationKind.eModificationKind_RemoveXNetMember,
            TModificationKind.eModificationKind_AddXNetMember,
            TModificationKind.eModificationKind_RemoveXNetClassMember,
            TModificationKind.eModificationKind_AddXNetClassMember,
            TModificationKind.eModificationKind_ChangePinFunctions,
            TModificationKind.eModificationKind_AddConstraintManagerData,
            TModificationKind.eModificationKind_ChangeConstraintManagerData,
            TModificationKind.eModificationKind_RemoveConstraintManagerData,
            TModificationKind.eModificationKind_AddPartForCreateDesignItemMode,
            TModificationKind.eModificationKind_ChangeReferenceDesignator,
            TModificationKind.eModificationKind_ChangeComponentDesignator,
            TModificationKind.eModificationKind_AddComponentDesignItemID,
            TModificationKind.eModificationKind_ChangeDesignItemID,
            TModificationKind.eModificationKind_RemoveComponentDesignItemID,
            TModificationKind.eModificationKind_AddConnection,
            TModificationKind.eModificationKind_ChangeConnection,
            TModificationKind.eModificationKind_RemoveConnection,
            TModificationKind.eModificationKind_UpdateComponentDesignItemID,
        };

        /// <summary>
        /// Returns the label shown for a kind of modification in change lists. A kind with no case
        /// here returns an empty string rather than throwing, so callers must expect an empty label
        /// for unlisted kinds. Several kinds share a label, so the label does not identify the
        /// kind. For example AddPinsToNets and AddMultiBoardPinsToNets both give "Add Pins To
        /// Nets". ChangeComponentDesignItemID, ChangeDesignItemID and UpdateComponentDesignItemID
        /// all give "Change Component Design Item ID".
        /// </summary>
        public static string GetModificationTypeDescription(TModificationKind aModificationKind)
        {
            switch (aModificationKind)
            {
                case TModificationKind.eModificationKind_AddComponent:
                    return "Add Components";
                case TModificationKind.eModificationKind_RemoveComponents:
                    return "Remove Components";
                case TModificationKind.eModificationKind_AddNet:
                    return "Add Nets";
                case TModificationKind.eModificationKind_RemoveNets:
                    return "Remove Nets";
                case TModificationKind.eModificationKind_AddNoConnects:		// sch
                    return "Add No Connects";
                case TModificationKind.eModificationKind_RemoveNoConnects:
                    return "Remove No Connects";
                case TModificationKind.eModificationKind_AddPinsToNets:
                    return "Add Pins To Nets";
                case TModificationKind.eModificationKind_RemovePinsFromNets:
                    return "Remove Pins From Nets";
                case TModificationKind.eModificationKind_AddComponentClass:
                    return "Add Component Classes";
                case TModificationKind.eModificationKind_RemoveComponentClasses:
                    return "Remove Component Classes";
                case TModificationKind.eModificationKind_AddNetClass:
                    return "Add Net Classes";
                case TModificationKind.eModificationKind_RemoveNetClasses:
                    return "Remove Net Classes";
                case TModificationKind.eModificationKind_AddDifferentialPair:
                    return "Add Differential Pair";
                case TModificationKind.eModificationKind_RemoveDifferentialPairs:
                    return "Remove Differential Pair";
                case TModificationKind.eModificationKind_AddChannelClass:
                    return "Add Channel Classes";
                case TModificationKind.eModificationKind_RemoveChannelClasses:
                    return "Remove Channel Classes";
                case TModificationKind.eModificationKind_AddComponentClassMembers:
                    return "Add Component Class Members";
                // Labels returned here are plain display text; reordering the cases has no effect
                // on processing order, which is set only by ModificationOrder.
                case TModificationKind.eModificationKind_RemoveComponentClassMembers:		// internal first MUST change the blocks over to the OCs
                    return "Remove Component Class Members";
                case TModificationKind.eModificationKind_AddNetClassMembers:
                    return "Add Net Class Members";
                case TModificationKind.eModificationKind_RemoveNetClassMembers:           // PR6147686
                    return "Remove Net Class Members";
                case TModificationKind.eModificationKind_AddChannelClassMembers:
                    return "Add Channel Class Members";
                case TModificationKind.eModificationKind_RemoveChannelClassMembers:       // PR6147686
                    return "Remove Channel Class Members";
                case TModificationKind.eModificationKind_AddRules:
                    return "Add Rules";
                case TModificationKind.eModificationKind_RemoveRules:
                    return "Remove Rules";
                case TModificationKind.eModificationKind_AddRooms:
                    return "Add Rooms";
                case TModificationKind.eModificationKind_RemoveRooms:		// sch
                    return "Remove Rooms";
                case TModificationKind.eModificationKind_ChangeDesignator:
                    return "Change Component Designators";
                case TModificationKind.eModificationKind_AnnotateComponent:
                    return "Annotate Component";
                case TModificationKind.eModificationKind_ChangeFootprint:
                    return "Change Component Footprints";
                case TModificationKind.eModificationKind_ChangeComment:
                    return "Change Component Comments";
                case TModificationKind.eModificationKind_ChangeDescription:
                    return "Change Component Descriptions";
                case TModificationKind.eModificationKind_ChangeLibraries:
                    return "Change Component Libraries";
                case TModificationKind.eModificationKind_ChangeComponentType:
                    return "Change Component Type";
                case TModificationKind.eModificationKind_ChangeVaultGUID:
                    return "Change Component Vault GUID";
                case TModificationKind.eModificationKind_ChangeItemGUID:
                    return "Change Component Item GUID";
                case TModificationKind.eModificationKind_ChangeRevisionGUID:
                    return "Change Component Revision GUID";
                case TModificationKind.eModificationKind_ChangeNetname:
                    return "Change Net Names";
                case TModificationKind.eModificationKind_ChangeNetColors:	// sch
                    return "Change Net Colors";
                case TModificationKind.eModificationKind_ChangeChannelClassName:
                    return "Change Channel Class Names";
                case TModificationKind.eModificationKind_ChangeComponentClassName:
                    return "Change Component Class Names";
                case TModificationKind.eModificationKind_ChangeNetClassName:
                    return "Change Net Class Names";
                case TModificationKind.eModificationKind_ChangeDifferentialPairPositiveNet:
                    return "Change Differential Pair Positive Net Name";
                case TModificationKind.eModificationKind_ChangeDifferentialPairNegativeNet:
                    return "Change Differential Pair Negative Net Name";
                case TModificationKind.eModificationKind_ChangeRooms:
                    return "Change Rooms";
                case TModificationKind.eModificationKind_ChangeRules:
                    return "Change Rules";

                case TModificationKind.eModificationKind_AddParameter:      // Parameter
                    return "Add Parameter";
                case TModificationKind.eModificationKind_RemoveParameter:   // Parameter
                    return "Remove Parameter";
                case TModificationKind.eModificationKind_ChangeParameterName: // Parameter
                    return "Change Parameter Name";
                case TModificationKind.eModificationKind_ChangeParameterValue: // Parameter 
                    return "Change Parameter Value";
                case TModificationKind.eModificationKind_ChangeParameterType: // Parameter 
                    return "Change Parameter Type";

                case TModificationKind.eModificationKind_ReplacePart:
                    return "Replace Part";
                case TModificationKind.eModificationKind_ReplaceManagedSheet:
                    return "Replace Managed Sheet";
                case TModificationKind.eModificationKind_UpdatePartSymbol:
                    return "Update Part Symbol";
                case TModificationKind.eModificationKind_UpdateModelValue:
                    return "Update Model Values";
                case TModificationKind.eModificationKind_AddModel:
                    return "Add Model";
                case TModificationKind.eModificationKind_RemoveModel:
                    return "Remove Model";
                case TModificationKind.eModificationKind_UpdateCurrentModel:	// sch
                    return "Update Current Model";
                case TModificationKind.eModificationKind_RenamePinsInParts:		// sch
                    return "Change Pin Names";
                case TModificationKind.eModificationKind_ChangePinElectrical:		// sch
                    return "Change Pin Electrical";
                case TModificationKind.eModificationKind_ChangePortElectrical:		// sch
                    return "Change Port Electrical";

                case TModificationKind.eModificationKind_MovePinsToDifferentNets: // sch
                    return "Move Pins To Different Nets";
                case TModificationKind.eModificationKind_ChangePinSwapId: //PR7420107
                    return "Change Pin Swap Id";

                case TModificationKind.eModificationKind_AddConstraintGroup: // sch
                    return "Add Constraint Group";
                case TModificationKind.eModificationKind_RemoveConstraintGroup: // sch
                    return "Remove Constraint Group";

                case TModificationKind.eModificationKind_AddPorts: //PR7420107
                    return "Add Port";
                case TModificationKind.eModificationKind_RemovePorts: //PR7420107
                    return "Remove Port";
                case TModificationKind.eModificationKind_ChangePortName:
                    return "Change Port Name";

                case TModificationKind.eModificationKind_ChangeComponentDesignItemID:
                    return "Change Component Design Item ID";


                case TModificationKind.eModificationKind_UpdatePartMappings: //PR7420107
                    return "Update Pin-Part Swapping Information";
                case TModificationKind.eModificationKind_ChangePhysicalFootprints: //ALCRelease9 06/07/2007
                    return "Change Physical Footprints";
                case TModificationKind.eModificationKind_ChangeFootprintParameters: //PR8157591
                    return "Change Footprint Parameters";

                case TModificationKind.eModificationKind_ChangeSubPartID: //PR6146207 PR6146178
                    return "Change Sub-Part ID";
                case TModificationKind.eModificationKind_ChangePartDesignItemID: //PR6146207 PR6146178
                    return "Change Part Design Item ID";
                case TModificationKind.eModificationKind_AnnotatePhysicalComponent:
                    return "Annotate Physical Component";

                case TModificationKind.eModificationKind_AddStructureClass:
                    return "Add Structure Classes";
                case TModificationKind.eModificationKind_AddStructureClassMembers:
                    return "Add Structure Class Members";
                case TModificationKind.eModificationKind_RemoveStructureClasses:
                    return "Remove Structure Classes";
                case TModificationKind.eModificationKind_RemoveStructureClassMembers:
                    return "Remove Structure Class Members";
                case TModificationKind.eModificationKind_ChangeStructureClassName:
                    return "Change Structure Class Names";
                case TModificationKind.eModificationKind_ChangeConfigurableFootprint: //PR7747033
                    return "Change Configurable Footprint";
                case TModificationKind.eModificationKind_ChangeNoErcDirective:
                    return "Change NoERC Directive";
                case TModificationKind.eModificationKind_ChangePinOrPkgLength:  //PR7130730
                    return "Change Pin/Pkg Length";
                case TModificationKind.eModificationKind_AddFunctionalBlock:
                    return "Add Functional Blocks";
                case TModificationKind.eModificationKind_RemoveFunctionalBlock:
                    return "Remove Functional Blocks";
                case TModificationKind.eModificationKind_UpdateFunctionalBlockProperties:
                    return "Change Functional Blocks";

                case TModificationKind.eModificationKind_AddDiagramPin:
                    return "Add Diagram Pins";
                case TModificationKind.eModificationKind_RemoveDiagramPin:
                    return "Remove Diagram Pins";
                case TModificationKind.eModificationKind_UpdateDiagramPinProperties:
                    return "Change Diagram Pins";

                case TModificationKind.eModificationKind_AddMBAEmbeddedDocuments:
                    return "Add MBA Embedded Documents";
                case TModificationKind.eModificationKind_RemoveMBAEmbeddedDocuments:
                    return "Remove MBA Embedded Documents";
                case TModificationKind.eModificationKind_ChangeMBAEmbeddedDocuments:
                    return "Change MBA Embedded Documents";

                case TModificationKind.eModificationKind_ChangePartParameters:
                    return "Change Component Parameters";

                case TModificationKind.eModificationKind_AddMultiBoardModules:
                    return "Add Multi-board Schematic Modules";
                case TModificationKind.eModificationKind_RemoveMultiBoardModules:
                    return "Remove Multi-board Schematic Modules";
                case TModificationKind.eModificationKind_ChangeMultiBoardModules:
                    return "Change Properties of Multi-board Schematic Modules";
                case TModificationKind.eModificationKind_ChangeMultiBoardModules_LoadFromDifferentLocation:
                    return "Load Multi-board Schematic Modules From Different Locations";                

                case TModificationKind.eModificationKind_AddMultiBoardModuleConnector:
                    return "Add Multi-board Schematic Module Connector";
                case TModificationKind.eModificationKind_RemoveMultiBoardModuleConnector:
                    return "Remove Multi-board Schematic Module Connector";
                case TModificationKind.eModificationKind_ChangeMultiBoardModuleConnector:
                    return "Change Multi-board Schematic Module Connector";

                case TModificationKind.eModificationKind_AddMultiBoardSchematicConnection:
                    return "Add Multi-board Schematic Connection";
                case TModificationKind.eModificationKind_RemoveMultiBoardSchematicConnection:
                    return "Remove Multi-board Schematic Connection";
                case TModificationKind.eModificationKind_ChangeMultiBoardSchematicConnection:
                    return "Change Multi-board Schematic Connection";

                //PR8850579
                case TModificationKind.eModificationKind_AddMultiBoardPhysicalConnection:
                    return "Add Multi-board Physical Connection";
                case TModificationKind.eModificationKind_RemoveMultiBoardPhysicalConnection:
                    return "Remove Multi-board Physical Connection";
                case TModificationKind.eModificationKind_ChangeMultiBoardPhysicalConnection:
                    return "Change Multi-board Physical Connection";

                //Added on M12.2
                case TModificationKind.eModificationKind_AddMultiBoardPinsToNets:
                    // The multi-board pin and net kinds reuse the same labels as the single-board
                    // ones above, so a list that groups entries by label merges the two.
                    return "Add Pins To Nets";
                case TModificationKind.eModificationKind_RemoveMultiBoardPinsFromNets:
                    return "Remove Pins From Nets";
                case TModificationKind.eModificationKind_ChangeMultiBoardNetName:
                    return "Change Net Names";
                case TModificationKind.eModificationKind_SwapPins: //PR7421203
                    return "Swap Pins";
                case TModificationKind.eModificationKind_AddPins:
                    return "Add Pins";
                case TModificationKind.eModificationKind_RemovePins:
                    return "Remove Pins";
                case TModificationKind.eModificationKind_ChangePins: //PR7421203
                    return "Change Pins";
                //PR6146200
                case TModificationKind.eModificationKind_AddDifferentialPairClass:
                    return "Add Differential Pair Classes";
                case TModificationKind.eModificationKind_RemoveDifferentialPairClass:
                    return "Remove Differential Pair Classes";
                case TModificationKind.eModificationKind_ChangeDifferentialPairClassName:
                    return "Change Differential Pair Class Names";
                case TModificationKind.eModificationKind_AddDifferentialPairClassMember:
                    return "Add Differential Pair Class Members";
                case TModificationKind.eModificationKind_RemoveDifferentialPairClassMember:
                    return "Remove Differential Pair Class Members";

                //PR6148713
                case TModificationKind.eModificationKind_ChangeComponentLocation:
                    return "Change Component Location";

                //PR6148715
                case TModificationKind.eModificationKind_ChangeSystemParameter:
                    return "Change System Component Parameters";
                case TModificationKind.eModificationKind_ChangePropagationDelays:  //PR8042620
                    return "Change Propagation Delay";

                //PR7802043
                case TModificationKind.eModificationKind_ChangeSimulationModelValue:
                    return "Change Component Simulation Model";
                
                //PR7180097
                case TModificationKind.eModificationKind_ChangeClearancesMatrixes:
                    return "Change Clearances Matrixes";
                    
                //PR7912641
                case TModificationKind.eModificationKind_AddXSignals: //PR8201103
                    return "Add xSignals";
                case TModificationKind.eModificationKind_RemoveXSignals: //PR8201103
                    return "Remove xSignals";
                case TModificationKind.eModificationKind_ChangeXSignalName://PR8201103
                    return "Change xSignals Names";
                case TModificationKind.eModificationKind_AddXPrimitivesToXSignals: //PR8201103
                    return "Add Primitives To xSignals";
                case TModificationKind.eModificationKind_RemoveXPrimitivesFromXSignal: //PR8201103
                    return "Remove Primitives From xSignals";
                case TModificationKind.eModificationKind_AddXSignalClass:
                    return "Add xSignal Classes";
                case TModificationKind.eModificationKind_RemoveXSignalClass:
                    return "Remove xSignal Classes";
                case TModificationKind.eModificationKind_ChangeXSignalClassName:
                    return "Change xSignal Classes Names";

                case TModificationKind.eModificationKind_AnnotateHarnessWire:
                    return "Annotate Harness Wire";
                case TModificationKind.eModificationKind_AnnotateHarnessCable:
                    return "Annotate Harness Cable";
                case TModificationKind.eModificationKind_AnnotateHarnessSplice:
                    return "Annotate Harness Splice";
                case TModificationKind.eModificationKind_AnnotateHarnessNoConnect:
                    return "Annotate Harness No Connect";
                case TModificationKind.eModificationKind_AnnotateHarnessConnectionPoint:
                    return "Annotate Harness Connection Point";
                case TModificationKind.eModificationKind_AnnotateHarnessLayoutLabel:
                    return "Annotate Harness Layout Label";
                case TModificationKind.eModificationKind_AnnotateHarnessLayoutCovering:
                    return "Annotate Harness Layout Covering";
                case TModificationKind.eModificationKind_AnnotateHarnessShield:
                    return "Annotate Harness Shield";
                case TModificationKind.eModificationKind_AnnotateHarnessTwist:
                    return "Annotate Harness Twist";
                // AddNets is labelled as xNets, while AddNet further up is labelled as ordinary
                // nets; the two enum names differ only by the plural.
                case TModificationKind.eModificationKind_AddNets://PR8201103,
                    return "Add xNets";
                case TModificationKind.eModificationKind_RemoveXNets://PR8201103,
                    return "Remove xNets";
                case TModificationKind.eModificationKind_ChangeNetsName://PR8201103,
                    return "Change xNets Names";
                case TModificationKind.eModificationKind_AddXNetClass:
                    return "Add xNet Classes";
                // RemoveNetClass, singular, is the xNet class removal; RemoveNetClasses, plural,
                // is the ordinary net class removal further up.
                case TModificationKind.eModificationKind_RemoveNetClass:
                    return "Remove xNet Classes";
                case TModificationKind.eModificationKind_ChangeXNetClassName:
                    return "Change xNet Classes Names";
                case TModificationKind.eModificationKind_AddXSignalClassMember:
                    return "Add xSignal Class Members";
                case TModificationKind.eModificationKind_RemoveXSignalClassMember:
                    return "Remove xSignal Class Members";
                case TModificationKind.eModificationKind_AddXNetMember:
                    return "Add xNet Members";
                case TModificationKind.eModificationKind_RemoveXNetMember:
                    return "Remove xNet Members";
                case TModificationKind.eModificationKind_AddXNetClassMember:
                    return "Add xNet Class Members";
                case TModificationKind.eModificationKind_RemoveXNetClassMember:
                    return "Remove xNet Class Members";
                //PR7352705
                case TModificationKind.eModificationKind_ChangePinFunctions:
                    return "Change Pin Functions";

                //PR7374467
                case TModificationKind.eModificationKind_AddReuseBlocks:
                    return "Add Reuse Blocks";
                case TModificationKind.eModificationKind_RemoveReuseBlocks:
                    return "Remove Reuse Blocks";
                case TModificationKind.eModificationKind_DissolveReuseBlocks:
                    return "Dissolve Reuse Blocks";
                case TModificationKind.eModificationKind_UpdateReuseBlocksRevisions:
                    return "Update Reuse Blocks Revisions";

                //PR7534598
                case TModificationKind.eModificationKind_AddConstraintManagerData:
                    return "Add Constraint Manager Data";
                case TModificationKind.eModificationKind_ChangeConstraintManagerData:
                    return "Change Constraint Manager Data";
                case TModificationKind.eModificationKind_RemoveConstraintManagerData:
                    return "Remove Constraint Manager Data";

                //PR6147907
                case TModificationKind.eModificationKind_ChangeReferenceDesignator:
                    return "Change Entries Designators";

                //PR6146177
                case TModificationKind.eModificationKind_ChangeDesignItemID:
                    return "Change Component Design Item ID";

                //PR6147063
                case TModificationKind.eModificationKind_AddComponentDesignItemID:
                    return "Add Component Design Item ID";
                case TModificationKind.eModificationKind_RemoveComponentDesignItemID:
                    return "Remove Component Design Item ID";

                //PR6146183
                case TModificationKind.eModificationKind_AddConnection:
                    return "Add Connections";
                case TModificationKind.eModificationKind_ChangeConnection:
                    return "Change Connections";
                case TModificationKind.eModificationKind_RemoveConnection:
                    return "Remove Connections";
                case TModificationKind.eModificationKind_UpdateComponentDesignItemID:
                    return "Change Component Design Item ID";
                // Empty string for any kind not covered above, including kinds added to the enum
                // later.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Returns the project that owns the modification's document, or null when the modification
        /// has no owner document. Callers must handle a null result.
        /// </summary>
        public static IProject GetOwnerProject(IModification aModification)
        {
            var jDocument = aModification.GetOwnerDocument();
            if (jDocument != null)
                return jDocument.DM_Project();

            return null;
        }

        /// <summary>
        /// Pin name in the form "&lt;physical part designator&gt;-&lt;pin id&gt;". For example a
        /// physical designator "U1A" and pin id "3" give "U1A-3". GetPinDesignator builds the same
        /// shape from the logical designator instead.
        /// </summary>
        public static string PinPhysicalDesignator(INetItem pin)
        {
            return pin.DM_PhysicalPartDesignator() + "-" + pin.DM_Id();
        }

        /// <summary>
        /// Part-pin swap id read from the pin's schematic entity. Returns an empty string when the
        /// pin has no schematic entity, when the value is null, or when it is "0", so all three
        /// cases are treated as having no swap id. The value is trimmed before the "0" test, so " 0
        /// " also counts as none.
        /// </summary>
        public static string GetFromPin_SwapId_PartPin(INetItem pin)
        {
            string lPinSwapPartId = string.Empty;

            if (DMObjectHelper.HasSchEntity(pin))
            {
                lPinSwapPartId = Unnull(DMObjectHelper.SchEntity_PartPinSwapId(pin)).Trim();

                // A swap id of "0" is treated as unset and reported as empty.
                if (string.Equals(lPinSwapPartId, "0"))
                    lPinSwapPartId = string.Empty;
            }

            return lPinSwapPartId;
        }

        /// <summary>
        /// Part swap id of the pin, trimmed, with null and "0" both mapped to an empty string.
        /// Unlike the part-pin variant this needs no schematic entity check.
        /// </summary>
        public static string GetFromPin_SwapId_Part(INetItem pin)
        {
            string lPinSwapPartId = Unnull(pin.DM_PartSwapId()).Trim();

            if (string.Equals(lPinSwapPartId, "0"))
                lPinSwapPartId = string.Empty;

            return lPinSwapPartId;
        }

        /// <summary>
        /// Appends to the list every pin of the part whose part id matches partId, keyed by its
        /// part-pin swap id, and then sorts the whole list. Pins whose electrical type is Not
        /// Connected are skipped. Entries already in the list stay and are sorted together with the
        /// new ones. Pins without a swap id get an empty key, and the list allows duplicate keys,
        /// so several such pins can share the same key.
        /// </summary>
        public static void GetAllPinsWithSamePartId(string partId, IPart part, DXP.SortedListWithDuplicates<INetItem> list)
        {
            var lNumPins = part.DM_PinCount();
            for (var lPinCounter = 0; lPinCounter < lNumPins; lPinCounter++)
            {
                var lPin = part.DM_Pins(lPinCounter);

                // Part ids are compared as strings through SameStr, so partId must be given in the
                // same text form that ToString produces for DM_PartID.
                if (SameStr(lPin.DM_PartID().ToString(), partId) && lPin.DM_Electrical() != TPinElectrical.ePinElectrical_Not_Connected)
                    list.Add(new System.Collections.Generic.KeyValuePair<string, INetItem>(GetFromPin_SwapId_PartPin(lPin), lPin));
            }

            // Sort runs after every add, so the list is ordered by swap id key when the method
            // returns, even if no pin was added.
            list.Sort(DXP.SortedListWithDuplicates<INetItem>.Comparer);
        }

        /// <summary>
        /// Full name of the pin's logical net. When the pin has no logical owner net, the name is
        /// taken from the pin itself through DMObjectHelper, so an unconnected pin still gets a
        /// name.
        /// </summary>
        public static string GetPinNetName(INetItem pin)
        {
            var lPinNet = pin.DM_OwnerNetLogical();

            if (lPinNet != null)
                return lPinNet.DM_FullNetName();

            return DMObjectHelper.FullNetName(pin);
        }

        /// <summary>
        /// One-line diagnostic text for a pin, for example "&lt;descriptor&gt; Net:&lt;net&gt;
        /// Id_Part:&lt;part swap id&gt; Id_PartPin:&lt;part-pin swap id&gt; PartID:&lt;part
        /// id&gt;". Empty swap ids leave the field blank after its colon.
        /// </summary>
        public static string GetPinDescription(INetItem pin)
        {
            return pin.DM_ShortDescriptorString() +
                   " Net:" + GetPinNetName(pin) +
                   " Id_Part:" + GetFromPin_SwapId_Part(pin) +
                   " Id_PartPin:" + GetFromPin_SwapId_PartPin(pin) +
                   " PartID:" + pin.DM_PartID();
        }

        /// <summary>
        /// Pin swap id, trimmed, with null mapped to an empty string. Unlike the part and part-pin
        /// variants, "0" is returned as it is and is not treated as unset.
        /// </summary>
        public static string GetFromPin_SwapId_Pin(INetItem pin)
        {
            var pinSwapIdStr = pin.DM_PinSwapId();
            var idStr = Unnull(pinSwapIdStr).Trim();

            return idStr;
        }

        public static string GetPinDesignator(INetItem pin)
        {
            return pin.DM_LogicalPartDesignator() + "-" + pin.DM_Id();
        }

        /// <summary>
        /// File name of the module's source, with the prefix put in front of it. For example a
        /// prefix "Source: " and a source path "C:\Designs\Board.SchDoc" give "Source:
        /// Board.SchDoc". Returns an empty string, without the prefix, when the module is null or
        /// when its source has no file name part.
        /// </summary>
        public static string GetSourceStrFromSdModule(IDM_SystemDesignModule aModule, string aPrefix)
        {
            var lSource = string.Empty;
            if (aModule != null)
            {
                // GetFileName keeps only the final path segment and returns null for a null path,
                // which the IsNullOrEmpty check below covers.
                lSource = System.IO.Path.GetFileName(aModule.DM_Source());

                if (!string.IsNullOrEmpty(lSource))
                    lSource = aPrefix + lSource;
            }
            return lSource;
        }
    }
}
