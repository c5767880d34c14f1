/*
 * Provides shared helpers for the change-detection code: a fixed sequence of modification kinds, a
 * lookup from each kind to its user-facing label, and small readers that turn pins, modifications
 * and multi-board modules into strings or objects. No method keeps state between calls. The only
 * shared data is the static array, and the only method that writes anything is
 * GetAllPinsWithSamePartId, which appends to and sorts the list it is given. The pin helpers build
 * on each other: GetPinDescription combines GetPinNetName with the two part-level swap-id readers,
 * and GetAllPinsWithSamePartId keys its entries with GetFromPin_SwapId_PartPin. Those two readers
 * turn an id of "0" into an empty string, while GetFromPin_SwapId_Pin keeps it.
 */
using Melnotro.WorkspaceManager.Core;
using RT_SystemDesign.ECO;
using RT_Workspace;
using System;
using static DXP.StringUtils;

namespace Melnotro.WorkspaceManager.Changes
{
    /// <summary>
    /// Internal, so these helpers are reached only from inside this assembly. ChangeService, for
    /// example, forwards GetModificationTypeDescription to the method here unchanged.
    /// </summary>
    internal static class ChangeManagerUtils
    {
        /// <summary>
        /// Fixed sequence of modification kinds. Read top to bottom, it starts with reuse-block
        /// dissolving and adding. Removals of pins from nets and of class members come next, ahead
        /// of the removal of rules, nets and components. Component property changes follow, and
        /// only after them come component, pin and net additions. Later groups mostly run remove,
        /// change, add, as rooms, ports, xSignals and xNets do. Classes are added before their
        /// members. A kind that has no entry here has no position in this sequence.
        /// </summary>
        public static readonly TModificationKind[] ModificationOrder =
    {
            TModificationKind.eModification_ReuseBlockDissolved,
            TModificationKind.eModification_AddReuseBlock,
            TModificationKind.eModification_RemoveNode,
            TModificationKind.eModificationKind_ChangeConfigurableFootprint,
            TModificationKind.eModification_RemoveClusterClassMember,
            TModificationKind.eModification_RemoveComponentClassMember,
            TModificationKind.eModification_RemoveNetClassMember,
            TModificationKind.eModification_RemoveChannelClassMember,
            TModificationKind.eModification_RemoveRule,
            TModificationKind.eModification_RemoveNet,
            TModificationKind.eModification_RemoveComponent,
            TModificationKind.eModification_ReuseBlockItemRevisionId,
            TModificationKind.eModification_RemoveReuseBlock,
            TModificationKind.eModification_ChangeComponentLibRef,
            TModificationKind.eModification_ChangeComponentFootPrint,
            TModificationKind.eModification_ChangeComponentComment,
            TModificationKind.eModification_ChangeComponentDesignator,
            TModificationKind.eModification_ChangeComponentDescription,
            TModificationKind.eModification_ChangeComponentLibrary,
            TModificationKind.eModification_ChangeComponentKind,
            TModificationKind.eModification_ChangeComponentVaultGUID,
            TModificationKind.eModification_ChangeComponentItemGUID,
            TModificationKind.eModification_ChangeComponentRevisionGUID,
            TModificationKind.eModificationKind_ChangeSystemParameter,
            TModificationKind.eModification_ChangeComponentParameters,
            TModificationKind.eModification_AnnotateComponent,
            TModificationKind.eModification_AddComponent,
            TModificationKind.eModification_AddNode,
            TModificationKind.eModification_AddNoConnect,
            TModificationKind.eModification_ChangeNetName,
            TModificationKind.eModification_ChangeNetColor,
            TModificationKind.eModification_AddNet,
            TModificationKind.eModification_RemoveNoConnect,
            TModificationKind.eModification_RemoveClusterClass,
            TModificationKind.eModification_RemoveComponentClass,
            TModificationKind.eModification_RemoveNetClass,
            TModificationKind.eModification_RemoveDifferentialPair,
            TModificationKind.eModification_RemoveChannelClass,
            TModificationKind.eModification_ChangeComponentClassName,
            TModificationKind.eModification_ChangeNetClassName,
            TModificationKind.eModification_ChangeDifferentialPairPositiveNetName,
            TModificationKind.eModification_ChangeDifferentialPairNegativeNetName,
            TModificationKind.eModification_ChangeChannelClassName,
            TModificationKind.eModification_ChangeClassClusterClassName,
            TModificationKind.eModification_AddComponentClass,
            TModificationKind.eModification_AddNetClass,
            TModificationKind.eModification_AddDifferentialPair,
            TModificationKind.eModification_AddChannelClass,
            TModificationKind.eModification_AddClusterClass,
            TModificationKind.eModification_AddComponentClassMember,
            TModificationKind.eModification_AddNetClassMember,
            TModificationKind.eModification_AddChannelClassMember,
            TModificationKind.eModification_AddClusterClassMember,
            TModificationKind.eModification_RemoveRoom,
            TModificationKind.eModification_ChangeRoom,
            TModificationKind.eModification_AddRoom,
            TModificationKind.eModification_AddRule,
            TModificationKind.eModification_ChangeRule,
            TModificationKind.eModification_RemovePort,
            TModificationKind.eModification_ChangePortName,
            TModificationKind.eModification_AddPort,
            TModificationKind.eModification_RemoveParameter,
            TModificationKind.eModification_ChangeParameterValue,
            TModificationKind.eModification_ChangeParameterName,
            TModificationKind.eModification_ChangeParameterType,
            TModificationKind.eModification_RemoveConstraintGroup,
            TModificationKind.eModification_AddConstraintGroup,
            TModificationKind.eModification_AddParameter,
            TModificationKind.eModificationKind_ReplacePart,
            TModificationKind.eModificationKind_ReplaceManagedSheet,
            TModificationKind.eModification_UpdatePartSymbol,
            TModificationKind.eModification_UpdateImplementationValues,
            TModificationKind.eModification_AddImplementation,
            TModificationKind.eModification_RemoveImplementation,
            TModificationKind.eModification_UpdateCurrentImplementation,
            TModificationKind.eModificationKind_MovePinsToDifferentNets,
            TModificationKind.eModification_ChangePinName,
            TModificationKind.eModification_ChangePinElectrical,
            TModificationKind.eModification_ChangePortElectrical,
            TModificationKind.eModification_ChangePinSwapId_Pin,
            TModificationKind.eModification_ChangePinPackageLength,
            TModificationKind.eModificationKind_SwapPinsAndParts,
            TModificationKind.eModificationKind_UpdatePartMappings,
            TModificationKind.eModification_ChangePhysicalFootPrint,
            TModificationKind.eModification_ChangeFootprintParameters,
            TModificationKind.eModification_ChangeSubPartID,
            TModificationKind.eModificationKind_ChangePartDesignItemID,
            TModificationKind.eModification_AnnotatePhysicalComponent,
            TModificationKind.eModification_ChangeNoERC,
            TModificationKind.eModification_RemoveFunctionalBlock,
            TModificationKind.eModification_RemoveDiagramPin,
            TModificationKind.eModification_RemoveMBAEmbeddedDocument,
            TModificationKind.eModification_AddFunctionalBlock,
            TModificationKind.eModification_AddDiagramPin,
            TModificationKind.eModification_AddMBAEmbeddedDocument,
            TModificationKind.eModification_ChangeFunctionalBlock,
            TModificationKind.eModification_ChangeDiagramPin,
            TModificationKind.eModification_ChangeMBAEmbeddedDocument,
            TModificationKind.eModification_RemoveSystemDesignModule,
            TModificationKind.eModification_RemoveSystemDesignModuleConnector,
            TModificationKind.eModification_RemoveSystemDesignConnection,
            TModificationKind.eModification_AddSystemDesignModule,
            TModificationKind.eModification_AddSystemDesignModuleConnector,
            TModificationKind.eModification_AddSystemDesignConnection,
            TModificationKind.eModification_ChangeSystemDesignModuleFileName,
            TModificationKind.eModification_ChangeSystemDesignModuleProperties,
            TModificationKind.eModificationKind_UpdateMultiBoardModules,
            TModificationKind.eModification_ChangeSystemDesignModuleConnector,
            TModificationKind.eModification_ChangeSystemDesignConnection,
            TModificationKind.eModification_ChangeSystemDesignPhysicalConnection,
            TModificationKind.eModification_AddSystemDesignPhysicalConnection,
            TModificationKind.eModification_RemoveSystemDesignPhysicalConnection,
            TModificationKind.eModification_RemovePin,
            TModificationKind.eModification_AddPin,
            TModificationKind.eModification_ChangePin,
            TModificationKind.eModification_SwapPin,
            TModificationKind.eModification_RemoveSystemDesignPinFromNet,
            TModificationKind.eModification_ChangeSystemDesignPinNetName,
            TModificationKind.eModification_AddSystemDesignPinToNet,
            TModificationKind.eModification_DifferentialPairClassRemove,
            TModificationKind.eModification_DifferentialPairClassAdd,
            TModificationKind.eModification_DifferentialPairClassChangeName,
            TModificationKind.eModification_DifferentialPairClassMemberRemove,
            TModificationKind.eModification_DifferentialPairClassMemberAdd,
            TModificationKind.eModification_ChangeComponentLocation,
            TModificationKind.eModification_ChangePinPropagationDelay,
            TModificationKind.eModification_ChangeComponentSimulationModel,
            TModificationKind.eModification_ClearancesMatrix,
            TModificationKind.eModificationKind_RemoveXSignals,
            TModificationKind.eModificationKind_ChangeXSignalName,
            TModificationKind.eModificationKind_AddXSignals,
            TModificationKind.eModification_RemovePrimitive,
            TModificationKind.eModification_AddPrimitive,
            TModificationKind.eModification_RemovexSignalClass,
            TModificationKind.eModification_ChangexSignalClassName,
            TModificationKind.eModification_AddxSignalClass,
            TModificationKind.eModification_AnnotateHarnessWire,
            TModificationKind.eModification_AnnotateHarnessCable,
            TModificationKind.eModification_AnnotateHarnessSplice,
            TModificationKind.eModification_AnnotateHarnessNoConnect,
            TModificationKind.eModification_AnnotateHarnessConnectionPoint,
            TModificationKind.eModification_AnnotateHarnessLayoutLabel,
            TModificationKind.eModification_AnnotateHarnessLayoutCovering,
            TModificationKind.eModification_AnnotateHarnessShield,
            TModificationKind.eModification_AnnotateHarnessTwist,
            TModificationKind.eModification_RemovexNet,
            TModificationKind.eModification_ChangexNetName,
            TModificationKind.eModification_AddxNet,
            TModificationKind.eModification_RemovexNetClass,
            TModificationKind.eModification_ChangexNetClassName,
            TModificationKind.eModification_AddxNetClass,
            TModificationKind.eModification_RemovexSignalClassMember,
            TModificationKind.eModification_AddxSignalClassMember,
            TModificationKind.eModification_RemovexNetMember,
            TModificationKind.eModification_AddxNetMember,
            TModificationKind.eModification_RemovexNetClassMember,
            TModificationKind.eModification_AddxNetClassMember,
            TModificationKind.eModification_PinFunctions,
            TModificationKind.eModification_AddConstraintManagerData,
            TModificationKind.eModification_ChangeConstraintManagerData,
            TModificationKind.eModification_RemoveConstraintManagerData,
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
        /// Maps a modification kind to the label shown for it. Labels are not unique, because
        /// several kinds share one text, as noted on those cases. Any kind without a case yields an
        /// empty string rather than an exception. This includes SwapPinsAndParts,
        /// UpdateMultiBoardModules and AddPartForCreateDesignItemMode, which ModificationOrder does
        /// list, so an empty result means the kind has no label here.
        /// </summary>
        public static string GetModificationTypeDescription(TModificationKind aModificationKind)
        {
            // Every case returns directly, so there is no fall-through and the order of the cases
            // has no effect on the result. The grouping of cases is by subject only.
            switch (aModificationKind)
            {
                // Most labels are plural and describe all changes of one kind, such as "Add
                // Components". A few, such as the differential pair and parameter labels, are
                // singular.
                case TModificationKind.eModification_AddComponent:
                    return "Add Components";
                case TModificationKind.eModification_RemoveComponent:
                    return "Remove Components";
                case TModificationKind.eModification_AddNet:
                    return "Add Nets";
                case TModificationKind.eModification_RemoveNet:
                    return "Remove Nets";
                case TModificationKind.eModification_AddNoConnect:		// sch
                    return "Add No Connects";
                case TModificationKind.eModification_RemoveNoConnect:
                    return "Remove No Connects";
                // The multi-board kind AddSystemDesignPinToNet returns this same text, so the
                // label alone cannot tell the two kinds apart.
                case TModificationKind.eModification_AddNode:
                    return "Add Pins To Nets";
                // Shares its text with RemoveSystemDesignPinFromNet further down.
                case TModificationKind.eModification_RemoveNode:
                    return "Remove Pins From Nets";
                case TModificationKind.eModification_AddComponentClass:
                    return "Add Component Classes";
                case TModificationKind.eModification_RemoveComponentClass:
                    return "Remove Component Classes";
                case TModificationKind.eModification_AddNetClass:
                    return "Add Net Classes";
                case TModificationKind.eModification_RemoveNetClass:
                    return "Remove Net Classes";
                case TModificationKind.eModification_AddDifferentialPair:
                    return "Add Differential Pair";
                case TModificationKind.eModification_RemoveDifferentialPair:
                    return "Remove Differential Pair";
                case TModificationKind.eModification_AddChannelClass:
                    return "Add Channel Classes";
                case TModificationKind.eModification_RemoveChannelClass:
                    return "Remove Channel Classes";
                case TModificationKind.eModification_AddComponentClassMember:
                    return "Add Component Class Members";
                case TModificationKind.eModification_RemoveComponentClassMember:		// internal first MUST change the blocks over to the OCs
                    return "Remove Component Class Members";
                case TModificationKind.eModification_AddNetClassMember:
                    return "Add Net Class Members";
                case TModificationKind.eModification_RemoveNetClassMember:
                    return "Remove Net Class Members";
                case TModificationKind.eModification_AddChannelClassMember:
                    return "Add Channel Class Members";
                case TModificationKind.eModification_RemoveChannelClassMember:
                    return "Remove Channel Class Members";
                case TModificationKind.eModification_AddRule:
                    return "Add Rules";
                case TModificationKind.eModification_RemoveRule:
                    return "Remove Rules";
                case TModificationKind.eModification_AddRoom:
                    return "Add Rooms";
                case TModificationKind.eModification_RemoveRoom:		// sch
                    return "Remove Rooms";
                // Only the eModification_ form of the designator change has a case.
                // eModificationKind_ChangeComponentDesignator, which ModificationOrder lists near
                // its end, falls through to the empty default.
                case TModificationKind.eModification_ChangeComponentDesignator:
                    return "Change Component Designators";
                case TModificationKind.eModification_AnnotateComponent:
                    return "Annotate Component";
                case TModificationKind.eModification_ChangeComponentFootPrint:
                    return "Change Component Footprints";
                case TModificationKind.eModification_ChangeComponentComment:
                    return "Change Component Comments";
                case TModificationKind.eModification_ChangeComponentDescription:
                    return "Change Component Descriptions";
                case TModificationKind.eModification_ChangeComponentLibrary:
                    return "Change Component Libraries";
                // The enum's Kind is presented to the user as Type.
                case TModificationKind.eModification_ChangeComponentKind:
                    return "Change Component Type";
                case TModificationKind.eModification_ChangeComponentVaultGUID:
                    return "Change Component Vault GUID";
                case TModificationKind.eModification_ChangeComponentItemGUID:
                    return "Change Component Item GUID";
                case TModificationKind.eModification_ChangeComponentRevisionGUID:
                    return "Change Component Revision GUID";
                // ChangeSystemDesignPinNetName further down returns this identical text.
                case TModificationKind.eModification_ChangeNetName:
                    return "Change Net Names";
                case TModificationKind.eModification_ChangeNetColor:	// sch
                    return "Change Net Colors";
                case TModificationKind.eModification_ChangeChannelClassName:
                    return "Change Channel Class Names";
                case TModificationKind.eModification_ChangeComponentClassName:
                    return "Change Component Class Names";
                case TModificationKind.eModification_ChangeNetClassName:
                    return "Change Net Class Names";
                case TModificationKind.eModification_ChangeDifferentialPairPositiveNetName:
                    return "Change Differential Pair Positive Net Name";
                case TModificationKind.eModification_ChangeDifferentialPairNegativeNetName:
                    return "Change Differential Pair Negative Net Name";
                case TModificationKind.eModification_ChangeRoom:
                    return "Change Rooms";
                case TModificationKind.eModification_ChangeRule:
                    return "Change Rules";

                // Parameter labels are singular, unlike most of the component and net labels
                // above.
                case TModificationKind.eModification_AddParameter:      // Parameter
                    return "Add Parameter";
                case TModificationKind.eModification_RemoveParameter:   // Parameter
                    return "Remove Parameter";
                case TModificationKind.eModification_ChangeParameterName: // Parameter
                    return "Change Parameter Name";
                case TModificationKind.eModification_ChangeParameterValue: // Parameter 
                    return "Change Parameter Value";
                case TModificationKind.eModification_ChangeParameterType: // Parameter 
                    return "Change Parameter Type";

                case TModificationKind.eModificationKind_ReplacePart:
                    return "Replace Part";
                case TModificationKind.eModificationKind_ReplaceManagedSheet:
                    return "Replace Managed Sheet";
                case TModificationKind.eModification_UpdatePartSymbol:
                    return "Update Part Symbol";
                // Implementation kinds are shown to the user as Models: the value update, add,
                // remove and current-implementation cases all use that word.
                case TModificationKind.eModification_UpdateImplementationValues:
                    return "Update Model Values";
                case TModificationKind.eModification_AddImplementation:
                    return "Add Model";
                case TModificationKind.eModification_RemoveImplementation:
                    return "Remove Model";
                case TModificationKind.eModification_UpdateCurrentImplementation:	// sch
                    return "Update Current Model";
                case TModificationKind.eModification_ChangePinName:		// sch
                    return "Change Pin Names";
                case TModificationKind.eModification_ChangePinElectrical:		// sch
                    return "Change Pin Electrical";
                case TModificationKind.eModification_ChangePortElectrical:		// sch
                    return "Change Port Electrical";

                case TModificationKind.eModificationKind_MovePinsToDifferentNets: // sch
                    return "Move Pins To Different Nets";
                case TModificationKind.eModification_ChangePinSwapId_Pin:
                    return "Change Pin Swap Id";

                case TModificationKind.eModification_AddConstraintGroup: // sch
                    return "Add Constraint Group";
                case TModificationKind.eModification_RemoveConstraintGroup: // sch
                    return "Remove Constraint Group";

                case TModificationKind.eModification_AddPort:
                    return "Add Port";
                case TModificationKind.eModification_RemovePort:
                    return "Remove Port";
                case TModificationKind.eModification_ChangePortName:
                    return "Change Port Name";

                // A library-reference change is shown as a design item ID change.
                // eModificationKind_ChangeDesignItemID and
                // eModificationKind_UpdateComponentDesignItemID return this identical text as
                // well.
                case TModificationKind.eModification_ChangeComponentLibRef:
                    return "Change Component Design Item ID";


                case TModificationKind.eModificationKind_UpdatePartMappings:
                    return "Update Pin-Part Swapping Information";
                case TModificationKind.eModification_ChangePhysicalFootPrint: //ALCRelease9 06/07/2007
                    return "Change Physical Footprints";
                case TModificationKind.eModification_ChangeFootprintParameters:
                    return "Change Footprint Parameters";

                case TModificationKind.eModification_ChangeSubPartID:
                    return "Change Sub-Part ID";
                case TModificationKind.eModificationKind_ChangePartDesignItemID:
                    return "Change Part Design Item ID";
                case TModificationKind.eModification_AnnotatePhysicalComponent:
                    return "Annotate Physical Component";

                // Cluster classes are shown as Structure Classes in all five of their labels,
                // including the ChangeClassClusterClassName case.
                case TModificationKind.eModification_AddClusterClass:
                    return "Add Structure Classes";
                case TModificationKind.eModification_AddClusterClassMember:
                    return "Add Structure Class Members";
                case TModificationKind.eModification_RemoveClusterClass:
                    return "Remove Structure Classes";
                case TModificationKind.eModification_RemoveClusterClassMember:
                    return "Remove Structure Class Members";
                case TModificationKind.eModification_ChangeClassClusterClassName:
                    return "Change Structure Class Names";
                case TModificationKind.eModificationKind_ChangeConfigurableFootprint:
                    return "Change Configurable Footprint";
                case TModificationKind.eModification_ChangeNoERC:
                    return "Change NoERC Directive";
                case TModificationKind.eModification_ChangePinPackageLength:
                    return "Change Pin/Pkg Length";
                case TModificationKind.eModification_AddFunctionalBlock:
                    return "Add Functional Blocks";
                case TModificationKind.eModification_RemoveFunctionalBlock:
                    return "Remove Functional Blocks";
                case TModificationKind.eModification_ChangeFunctionalBlock:
                    return "Change Functional Blocks";

                case TModificationKind.eModification_AddDiagramPin:
                    return "Add Diagram Pins";
                case TModificationKind.eModification_RemoveDiagramPin:
                    return "Remove Diagram Pins";
                case TModificationKind.eModification_ChangeDiagramPin:
                    return "Change Diagram Pins";

                case TModificationKind.eModification_AddMBAEmbeddedDocument:
                    return "Add MBA Embedded Documents";
                case TModificationKind.eModification_RemoveMBAEmbeddedDocument:
                    return "Remove MBA Embedded Documents";
                case TModificationKind.eModification_ChangeMBAEmbeddedDocument:
                    return "Change MBA Embedded Documents";

                case TModificationKind.eModification_ChangeComponentParameters:
                    return "Change Component Parameters";

                // SystemDesign module kinds are shown as Multi-board Schematic Modules. A
                // file-name change is worded as loading modules from different locations, not as a
                // rename.
                case TModificationKind.eModification_AddSystemDesignModule:
                    return "Add Multi-board Schematic Modules";
                case TModificationKind.eModification_RemoveSystemDesignModule:
                    return "Remove Multi-board Schematic Modules";
                case TModificationKind.eModification_ChangeSystemDesignModuleProperties:
                    return "Change Properties of Multi-board Schematic Modules";
                case TModificationKind.eModification_ChangeSystemDesignModuleFileName:
                    return "Load Multi-board Schematic Modules From Different Locations";                

                case TModificationKind.eModification_AddSystemDesignModuleConnector:
                    return "Add Multi-board Schematic Module Connector";
                case TModificationKind.eModification_RemoveSystemDesignModuleConnector:
                    return "Remove Multi-board Schematic Module Connector";
                case TModificationKind.eModification_ChangeSystemDesignModuleConnector:
                    return "Change Multi-board Schematic Module Connector";

                case TModificationKind.eModification_AddSystemDesignConnection:
                    return "Add Multi-board Schematic Connection";
                case TModificationKind.eModification_RemoveSystemDesignConnection:
                    return "Remove Multi-board Schematic Connection";
                case TModificationKind.eModification_ChangeSystemDesignConnection:
                    return "Change Multi-board Schematic Connection";

                case TModificationKind.eModification_AddSystemDesignPhysicalConnection:
                    return "Add Multi-board Physical Connection";
                case TModificationKind.eModification_RemoveSystemDesignPhysicalConnection:
                    return "Remove Multi-board Physical Connection";
                case TModificationKind.eModification_ChangeSystemDesignPhysicalConnection:
                    return "Change Multi-board Physical Connection";

                //Added on M12.2
                case TModificationKind.eModification_AddSystemDesignPinToNet:
                    // Same text as AddNode, so the two kinds would merge if their labels were ever
                    // used as keys.
                    return "Add Pins To Nets";
                case TModificationKind.eModification_RemoveSystemDesignPinFromNet:
                    return "Remove Pins From Nets";
                case TModificationKind.eModification_ChangeSystemDesignPinNetName:
                    // Same text as ChangeNetName.
                    return "Change Net Names";
                case TModificationKind.eModification_SwapPin:
                    return "Swap Pins";
                case TModificationKind.eModification_AddPin:
                    return "Add Pins";
                case TModificationKind.eModification_RemovePin:
                    return "Remove Pins";
                case TModificationKind.eModification_ChangePin:
                    return "Change Pins";
                case TModificationKind.eModification_DifferentialPairClassAdd:
                    return "Add Differential Pair Classes";
                case TModificationKind.eModification_DifferentialPairClassRemove:
                    return "Remove Differential Pair Classes";
                case TModificationKind.eModification_DifferentialPairClassChangeName:
                    return "Change Differential Pair Class Names";
                case TModificationKind.eModification_DifferentialPairClassMemberAdd:
                    return "Add Differential Pair Class Members";
                case TModificationKind.eModification_DifferentialPairClassMemberRemove:
                    return "Remove Differential Pair Class Members";

                case TModificationKind.eModification_ChangeComponentLocation:
                    return "Change Component Location";

                case TModificationKind.eModificationKind_ChangeSystemParameter:
                    return "Change System Component Parameters";
                case TModificationKind.eModification_ChangePinPropagationDelay:
                    return "Change Propagation Delay";

                case TModificationKind.eModification_ChangeComponentSimulationModel:
                    return "Change Component Simulation Model";
                
                case TModificationKind.eModification_ClearancesMatrix:
                    return "Change Clearances Matrixes";
                    
                // Adding, removing and renaming the signals themselves use the eModificationKind_
                // prefix, while primitives and xSignal classes use eModification_. Both forms have
                // cases here.
                case TModificationKind.eModificationKind_AddXSignals:
                    return "Add xSignals";
                case TModificationKind.eModificationKind_RemoveXSignals:
                    return "Remove xSignals";
                case TModificationKind.eModificationKind_ChangeXSignalName:
                    return "Change xSignals Names";
                case TModificationKind.eModification_AddPrimitive:
                    return "Add Primitives To xSignals";
                case TModificationKind.eModification_RemovePrimitive:
                    return "Remove Primitives From xSignals";
                case TModificationKind.eModification_AddxSignalClass:
                    return "Add xSignal Classes";
                case TModificationKind.eModification_RemovexSignalClass:
                    return "Remove xSignal Classes";
                case TModificationKind.eModification_ChangexSignalClassName:
                    return "Change xSignal Classes Names";

                case TModificationKind.eModification_AnnotateHarnessWire:
                    return "Annotate Harness Wire";
                case TModificationKind.eModification_AnnotateHarnessCable:
                    return "Annotate Harness Cable";
                case TModificationKind.eModification_AnnotateHarnessSplice:
                    return "Annotate Harness Splice";
                case TModificationKind.eModification_AnnotateHarnessNoConnect:
                    return "Annotate Harness No Connect";
                case TModificationKind.eModification_AnnotateHarnessConnectionPoint:
                    return "Annotate Harness Connection Point";
                case TModificationKind.eModification_AnnotateHarnessLayoutLabel:
                    return "Annotate Harness Layout Label";
                case TModificationKind.eModification_AnnotateHarnessLayoutCovering:
                    return "Annotate Harness Layout Covering";
                case TModificationKind.eModification_AnnotateHarnessShield:
                    return "Annotate Harness Shield";
                case TModificationKind.eModification_AnnotateHarnessTwist:
                    return "Annotate Harness Twist";
                case TModificationKind.eModification_AddxNet:
                    return "Add xNets";
                case TModificationKind.eModification_RemovexNet:
                    return "Remove xNets";
                case TModificationKind.eModification_ChangexNetName:
                    return "Change xNets Names";
                case TModificationKind.eModification_AddxNetClass:
                    return "Add xNet Classes";
                case TModificationKind.eModification_RemovexNetClass:
                    return "Remove xNet Classes";
                case TModificationKind.eModification_ChangexNetClassName:
                    return "Change xNet Classes Names";
                case TModificationKind.eModification_AddxSignalClassMember:
                    return "Add xSignal Class Members";
                case TModificationKind.eModification_RemovexSignalClassMember:
                    return "Remove xSignal Class Members";
                case TModificationKind.eModification_AddxNetMember:
                    return "Add xNet Members";
                case TModificationKind.eModification_RemovexNetMember:
                    return "Remove xNet Members";
                case TModificationKind.eModification_AddxNetClassMember:
                    return "Add xNet Class Members";
                case TModificationKind.eModification_RemovexNetClassMember:
                    return "Remove xNet Class Members";
                case TModificationKind.eModification_PinFunctions:
                    return "Change Pin Functions";

                // Dissolving is shown with the verb "Dissolve", and the item-revision-id kind is
                // shown as a revision update.
                case TModificationKind.eModification_AddReuseBlock:
                    return "Add Reuse Blocks";
                case TModificationKind.eModification_RemoveReuseBlock:
                    return "Remove Reuse Blocks";
                case TModificationKind.eModification_ReuseBlockDissolved:
                    return "Dissolve Reuse Blocks";
                case TModificationKind.eModification_ReuseBlockItemRevisionId:
                    return "Update Reuse Blocks Revisions";

                case TModificationKind.eModification_AddConstraintManagerData:
                    return "Add Constraint Manager Data";
                case TModificationKind.eModification_ChangeConstraintManagerData:
                    return "Change Constraint Manager Data";
                case TModificationKind.eModification_RemoveConstraintManagerData:
                    return "Remove Constraint Manager Data";

                // ReferenceDesignator gets its own wording, distinct from the component designator
                // label.
                case TModificationKind.eModificationKind_ChangeReferenceDesignator:
                    return "Change Entries Designators";

                case TModificationKind.eModificationKind_ChangeDesignItemID:
                    return "Change Component Design Item ID";

                case TModificationKind.eModificationKind_AddComponentDesignItemID:
                    return "Add Component Design Item ID";
                case TModificationKind.eModificationKind_RemoveComponentDesignItemID:
                    return "Remove Component Design Item ID";

                case TModificationKind.eModificationKind_AddConnection:
                    return "Add Connections";
                case TModificationKind.eModificationKind_ChangeConnection:
                    return "Change Connections";
                case TModificationKind.eModificationKind_RemoveConnection:
                    return "Remove Connections";
                // This is the third kind that returns "Change Component Design Item ID", alongside
                // ChangeComponentLibRef and ChangeDesignItemID.
                case TModificationKind.eModificationKind_UpdateComponentDesignItemID:
                    return "Change Component Design Item ID";
                // Reached by every kind without a case above, including enum members added in the
                // future. They get an empty label rather than an error, so a new kind needs a case
                // here to be shown with text.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Finds the project that owns a modification by going through its owner document. Returns
        /// null when the modification has no owner document, so the result needs a check before
        /// use.
        /// </summary>
        public static IProject GetOwnerProject(IModification aModification)
        {
            var jDocument = aModification.GetOwnerDocument();
            // Only a non-null document is asked for its project. Whatever DM_Project returns is
            // passed back without a further check.
            if (jDocument != null)
                return jDocument.DM_Project();

            return null;
        }

        /// <summary>
        /// Joins the pin's physical part designator and its pin id with a hyphen. For example,
        /// designator "U3" with id "7" gives "U3-7". GetPinDesignator below builds the same shape
        /// from the logical part designator.
        /// </summary>
        public static string PinPhysicalDesignator(INetItem pin)
        {
            return pin.DM_PhysicalPartDesignator() + "-" + pin.DM_Id();
        }

        /// <summary>
        /// Reads the part-pin swap id from the pin's schematic entity. A pin with no schematic
        /// entity and a pin whose id is "0" after trimming both yield an empty string, so callers
        /// see one empty value for either case.
        /// </summary>
        public static string GetFromPin_SwapId_PartPin(INetItem pin)
        {
            // Starts empty, so a pin without a schematic entity goes straight to the return with
            // no id.
            string lPinSwapPartId = string.Empty;

            if (DMObjectHelper.HasSchEntity(pin))
            {
                // Trim runs on Unnull's result, so surrounding whitespace is removed before the
                // "0" check. For example, " 0 " becomes "0" and then empty.
                lPinSwapPartId = Unnull(DMObjectHelper.SchEntity_PartPinSwapId(pin)).Trim();

                // string.Equals compares ordinally and exactly, so only the single character "0"
                // is cleared. Values such as "00" or "0A" are kept.
                if (string.Equals(lPinSwapPartId, "0"))
                    lPinSwapPartId = string.Empty;
            }

            return lPinSwapPartId;
        }

        /// <summary>
        /// Applies the same "0"-to-empty rule as GetFromPin_SwapId_PartPin. Here the id comes from
        /// the pin's part swap id, with no schematic-entity requirement.
        /// </summary>
        public static string GetFromPin_SwapId_Part(INetItem pin)
        {
            string lPinSwapPartId = Unnull(pin.DM_PartSwapId()).Trim();

            // Only "0" is mapped. A whitespace-only id has already become empty through Trim, and
            // any other value is returned as trimmed.
            if (string.Equals(lPinSwapPartId, "0"))
                lPinSwapPartId = string.Empty;

            return lPinSwapPartId;
        }

        /// <summary>
        /// Appends to list every pin of part that meets two conditions: its part id, as text,
        /// matches partId, and its electrical type is not Not_Connected. Each entry is keyed by the
        /// pin's part-pin swap id, and the whole list is then sorted. The list is not cleared
        /// first, so existing entries stay and are sorted together with the new ones. Pins without
        /// a swap id all get an empty key, so several entries can share one key.
        /// </summary>
        public static void GetAllPinsWithSamePartId(string partId, IPart part, DXP.SortedListWithDuplicates<INetItem> list)
        {
            // The pin count is read once before the loop, and pins are visited by index from 0 to
            // count minus one. A part with zero pins adds nothing, but the list is still sorted.
            var lNumPins = part.DM_PinCount();
            for (var lPinCounter = 0; lPinCounter < lNumPins; lPinCounter++)
            {
                // Pins are fetched by index, so before sorting the new entries follow the part's
                // own pin order.
                var lPin = part.DM_Pins(lPinCounter);

                // DM_PartID is converted with ToString before the comparison, so partId must be in
                // that text form; for example, part id 2 matches "2". A pin whose id matches but
                // is Not_Connected is skipped.
                if (SameStr(lPin.DM_PartID().ToString(), partId) && lPin.DM_Electrical() != TPinElectrical.ePinElectrical_Not_Connected)
                    list.Add(new System.Collections.Generic.KeyValuePair<string, INetItem>(GetFromPin_SwapId_PartPin(lPin), lPin));
            }

            // Sorting runs once after all additions and uses the comparer the list type exposes.
            // The final order therefore follows that comparer, not the pin index.
            list.Sort(DXP.SortedListWithDuplicates<INetItem>.Comparer);
        }

        /// <summary>
        /// Returns the full name of the pin's logical owner net when there is one. Otherwise it
        /// falls back to DMObjectHelper.FullNetName, which is asked about the pin itself.
        /// </summary>
        public static string GetPinNetName(INetItem pin)
        {
            var lPinNet = pin.DM_OwnerNetLogical();

            // A null logical net is not treated as an error; it selects the fallback below.
            if (lPinNet != null)
                return lPinNet.DM_FullNetName();

            return DMObjectHelper.FullNetName(pin);
        }

        /// <summary>
        /// Builds one line of text for a pin: its short descriptor, then its net name, part swap
        /// id, part-pin swap id and part id, each after a label. Empty ids still emit their label.
        /// For example, a pin without swap ids gives "... Net:GND Id_Part: Id_PartPin: PartID:1".
        /// </summary>
        public static string GetPinDescription(INetItem pin)
        {
            // The part id is appended by string concatenation, which calls ToString on it. It
            // therefore appears in the same text form that GetAllPinsWithSamePartId compares
            // against.
            return pin.DM_ShortDescriptorString() +
                   " Net:" + GetPinNetName(pin) +
                   " Id_Part:" + GetFromPin_SwapId_Part(pin) +
                   " Id_PartPin:" + GetFromPin_SwapId_PartPin(pin) +
                   " PartID:" + pin.DM_PartID();
        }

        /// <summary>
        /// Returns the pin's own swap id, trimmed. Unlike the two part-level readers, it keeps "0"
        /// as "0" instead of emptying it, so its result follows a different rule from theirs.
        /// </summary>
        public static string GetFromPin_SwapId_Pin(INetItem pin)
        {
            var pinSwapIdStr = pin.DM_PinSwapId();
            // Only trimming is done here, with no schematic-entity check and no "0" mapping.
            var idStr = Unnull(pinSwapIdStr).Trim();

            return idStr;
        }

        /// <summary>
        /// Joins the logical part designator and pin id with a hyphen. For example, designator "U1"
        /// and id "4" give "U1-4".
        /// </summary>
        public static string GetPinDesignator(INetItem pin)
        {
            return pin.DM_LogicalPartDesignator() + "-" + pin.DM_Id();
        }

        /// <summary>
        /// Turns a multi-board module's source path into a prefixed file name. For example, source
        /// "C:\Designs\Board.SchDoc" with prefix "From " gives "From Board.SchDoc".
        /// </summary>
        public static string GetSourceStrFromSdModule(IDM_SystemDesignModule aModule, string aPrefix)
        {
            // A null module yields this empty string, not null.
            var lSource = string.Empty;
            if (aModule != null)
            {
                // Path.GetFileName drops the directory part. A source ending in a directory
                // separator gives an empty name, and a null source gives null.
                lSource = System.IO.Path.GetFileName(aModule.DM_Source());

                // The prefix is added only when a file name remains, so an empty source gives an
                // empty result rather than a bare prefix. A null name also fails this test and is
                // returned as null.
                if (!string.IsNullOrEmpty(lSource))
                    lSource = aPrefix + lSource;
            }
            return lSource;
        }
    }
}
