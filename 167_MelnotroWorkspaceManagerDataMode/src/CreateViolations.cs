/*
 * Builds schematic compile violations and hands each one to the violation manager. CheckLocation
 * is the only public method that inspects data. It tests a placed object's location against the
 * snap grid presets and the document's own snap grid, then against the sheet bounds, and calls the
 * off-grid and off-document factories for each test that fails. Every other public method is a
 * thin factory that builds one violation from the caller's objects and registers it at once. Two
 * of those factories first decide whether to create anything at all. No state is kept between
 * calls, and grid presets are re-read from the schematic server's preferences on every check.
 */
using System;
using System.Collections.Generic;
using Melnotro.WorkspaceManager.Core;
using DXP;
using DXP.DesignUtils;
using EDP;
using Rt_EDMS;
using Rt_Schematic;
using RT_Workspace;
using SCH;
using static System.Math;

using PnPSupport;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.WorkspaceManager.DataModel;

//..............................................................................................

internal static class CreateViolations
{

/// <summary>
/// Reports two separate problems for one object: off-grid placement and a position outside the
/// sheet, so one call can raise zero, one or two violations. document must be a SourceDocument,
/// because the bounds test casts it without a check.
/// </summary>
public static void CheckLocation(Connective document, Connective connective, TLocation location)
{
    //..........................................................................................
    // Check whether things are on the grid.
    //..........................................................................................

    if (document.SCHEntity is not null)
    {
        // These early returns leave the whole method, not just the grid branch. OPENBUS and FSM
        // documents with a schematic entity therefore skip the sheet-bounds test as well.
        if (StringUtils.SameText(((SourceDocument)document).DocumentKind(), "OPENBUS"))
        {
            return;
        }
        if (StringUtils.SameText(((SourceDocument)document).DocumentKind(), "FSM"))
        {
            return;
        }
        // The grid test runs only while the document's snap grid is on. A location counts as
        // off-grid when it fits neither an enabled preset nor the document grid within the
        // document's internal tolerance.
        if (((DocumentSCHEntity)document.SCHEntity).SnapGridOn && !LocationIsOnAGridPreset(location, (DocumentSCHEntity)document.SCHEntity))
        {
            CreateViolation_OffGridObject(document, connective);
        }
    }

    // Bounds are inclusive: a coordinate of exactly 0, SheetSizeX or SheetSizeY is on the sheet.
    // This test also runs when SCHEntity is null.
    if ((location.X < 0) || (location.Y < 0) || (location.X > ((SourceDocument)document).SheetSizeX) || (location.Y > ((SourceDocument)document).SheetSizeY))
    {
        CreateViolation_OffDocumentObject(document, connective);
    }
}

/// <summary>
/// Tries each grid preset for the document's unit system in order, then falls back to the
/// document's own snap grid size.
/// </summary>
private static bool LocationIsOnAGridPreset(TLocation aLocation, DocumentSCHEntity anEntity)
{
    //
    // Does this location lie within the snap grid tolerance of one of the 
    // grid presets?
    //

    if (SCH.GlobalVars.SchServer is null)
    {
        // Without the schematic server global, no grid is tried. The result is false, and
        // CheckLocation then reports the object as off-grid.
        return false;
    }

    bool locationIsOnTheGrid = false;
    int index = 0;
    ISch_Preferences preferences = SCH.GlobalVars.SchServerAgile.GetState_SchPreferences();
    // The loop stops at the first preset that fits, so later presets are never tested. Presets
    // whose snap grid is off are skipped without a distance check.
    while (!locationIsOnTheGrid && index < preferences.GridPresetsCount(anEntity.UnitSystem))
    {
        IGridSetting setting = preferences.GridPresetAt(anEntity.UnitSystem, index);
        if (setting.GetState_SnapGridOn())
        {
            locationIsOnTheGrid = LocationIsOnGridWithTolerance(aLocation, setting.GetState_SnapGridSize(), anEntity.InternalTolerance);
        }
        index++;
    }

    //
    // No grid presets matched the current editor snap grid, 
    // try using the user's specified snap grid
    //

    if (!locationIsOnTheGrid && anEntity.SnapGridOn)
    {
        // When called from CheckLocation, SnapGridOn is already true, so this fallback always runs
        // if no preset matched.
        locationIsOnTheGrid = LocationIsOnGridWithTolerance(aLocation, anEntity.SnapGridSize, anEntity.InternalTolerance);
    }

    return locationIsOnTheGrid;
}

/// <summary>
/// Rounds each coordinate to the nearest grid multiple and measures the gap. Example: X = 1060 with
/// grid 100 gives 10.6, which rounds to 11, so 1100 and a gap of 40; with tolerance 50 that axis
/// passes. Math.Round sends halves to the even value, so 1050 maps to 1000 and 1150 to 1200, each a
/// gap of 50.
/// </summary>
private static bool LocationIsOnGridWithTolerance(TLocation aLocation, int aGridSize, int aTolerance)
{
    int xdiff = (int)Abs(Round(aLocation.X / (double)aGridSize) * aGridSize - aLocation.X);
    int ydiff = (int)Abs(Round(aLocation.Y / (double)aGridSize) * aGridSize - aLocation.Y);

    // Both axes must be within tolerance; a gap equal to the tolerance still passes.
    return (xdiff <= aTolerance) && 
           (ydiff <= aTolerance);
}

//..............................................................................................

public static void CreateViolation_SameParameterWithDifferentTypes(Connective document, Connective connective, Parameter parameter1, Parameter parameter2)
{
    // Each factory from here on builds the violation and registers it in one step, and checks
    // nothing itself, so the caller must already have found the problem. The Boolean returned by
    // AddToViolationManager is discarded, so callers cannot tell whether the violation was
    // registered or dropped.
    Violation_SameParameterWithDifferentTypes violation = new Violation_SameParameterWithDifferentTypes(document, connective, parameter1, parameter2);
    violation.AddToViolationManager();
}

public static void CreateViolation_SameParameterWithDifferentValues(Connective document, Connective connective, Parameter parameter1, Parameter parameter2)
{
    // Same argument order as the differing-types factory: document, owning object, then the two
    // parameters that disagree.
    Violation_SameParameterWithDifferentValues violation = new Violation_SameParameterWithDifferentValues(document, connective, parameter1, parameter2);
    violation.AddToViolationManager();
}

public static void CreateViolation_SinglePinNet(Connective document, Net net)
{
    // Net-level violation: only the document and the net are supplied, with no second object.
    Violation_SinglePinNet violation = new Violation_SinglePinNet(document, net);
    violation.AddToViolationManager();
}

public static void CreateViolation_UnsynchronizedSchAndExternalNetNames(Connective aDocument, Pin aPin, Net aNet, string aExternalNetName)
{
    // aExternalNetName is passed through as given; this method does no name comparison of its own.
    Violation_UnsynchronizedSchAndExternalNetNames violation = new Violation_UnsynchronizedSchAndExternalNetNames(aDocument, aPin, aNet, aExternalNetName);
    violation.AddToViolationManager();
}

public static void CreateViolation_NetWithNoDrivingSource(Connective document, Net net)
{
    // Takes only the net; this method does not inspect which items on it drive it.
    Violation_NetWithNoDrivingSource violation = new Violation_NetWithNoDrivingSource(document, net);
    violation.AddToViolationManager();
}

public static void CreateViolation_DuplicateNets(Connective document, Net net1, Net net2)
{
    // Both nets go in the order given; nothing here checks that they are different objects.
    Violation_DuplicateNets violation = new Violation_DuplicateNets(document, net1, net2);
    violation.AddToViolationManager();
}

public static void CreateViolation_DifferentialPairSameNetInMultiplePairs(Connective document, TLocation aLocation, string aMessage)
{
    // Unlike the other differential pair factories, this one takes a location and a ready-made
    // message rather than the pair object.
    Violation_DifferentialPairSameNetInMultiplePairs violation = new Violation_DifferentialPairSameNetInMultiplePairs(document, aLocation, aMessage);
    violation.AddToViolationManager();
}

public static void CreateViolation_DifferentialPairMissingPositiveNet(Connective document, DifferentialPair aDiffPair)
{
    // The missing positive and missing negative cases use separate violation kinds with identical
    // arguments.
    Violation_DifferentialPairMissingPositiveNet violation = new Violation_DifferentialPairMissingPositiveNet(document, aDiffPair);
    violation.AddToViolationManager();
}

public static void CreateViolation_DifferentialPairMissingNegativeNet(Connective document, DifferentialPair aDiffPair)
{
    // Counterpart of the positive-net factory; swapping the two calls would report the wrong side
    // of the pair.
    Violation_DifferentialPairMissingNegativeNet violation = new Violation_DifferentialPairMissingNegativeNet(document, aDiffPair);
    violation.AddToViolationManager();
}

public static void CreateViolation_DuplicateSubParts(Connective document, FullComponent component, Part part1, Part part2)
{
    // Stores the component plus the two conflicting parts; part1 and part2 are not checked for
    // being distinct.
    Violation_DuplicateSubParts violation = new Violation_DuplicateSubParts(document, component, part1, part2);
    violation.AddToViolationManager();
}

public static void CreateViolation_DuplicateComponentDesignator(Connective document, Part part1, Part part2)
{
    // No component argument here, only the two parts sharing a designator.
    Violation_DuplicateComponentDesignator violation = new Violation_DuplicateComponentDesignator(document, part1, part2);
    violation.AddToViolationManager();
}

public static void CreateViolation_UnusedPartInComponent(Connective document, FullComponent component, int partIndex)
{
    // The unused part is identified by its index within the component rather than by a Part
    // object.
    Violation_UnusedPartInComponent violation = new Violation_UnusedPartInComponent(document, component, partIndex);
    violation.AddToViolationManager();
}

public static void CreateViolation_MissingFootprint(Connective document, FullComponent component)
{
    // Only the component is given; the violation type receives no footprint data from this call.
    Violation_MissingFootprint violation = new Violation_MissingFootprint(document, component);
    violation.AddToViolationManager();
}

public static void CreateViolation_MismatchedHiddenPinConnections(Connective document, Pin pin1, Pin pin2)
{
    // Pin pair compared by the caller; the order of pin1 and pin2 is preserved.
    Violation_MismatchedHiddenPinConnections violation = new Violation_MismatchedHiddenPinConnections(document, pin1, pin2);
    violation.AddToViolationManager();
}

public static void CreateViolation_MismatchedPinVisibility(Connective document, Pin pin1, Pin pin2)
{
    // Same pin-pair shape as the hidden-connection factory but a separate violation kind.
    Violation_MismatchedPinVisibility violation = new Violation_MismatchedPinVisibility(document, pin1, pin2);
    violation.AddToViolationManager();
}

public static void CreateViolation_DuplicatePinsInComponent(Connective document, Pin pin1, Pin pin2)
{
    // Both pins belong to the component in question; the factory does not verify that.
    Violation_DuplicatePinsInComponent violation = new Violation_DuplicatePinsInComponent(document, pin1, pin2);
    violation.AddToViolationManager();
}

public static void CreateViolation_DuplicateUniqueIDs(Connective document, Connective connective1, Connective connective2)
{
    // Takes two general connectives, so objects of any kind sharing a unique ID can be reported.
    Violation_DuplicateUniqueIDs violation = new Violation_DuplicateUniqueIDs(document, connective1, connective2);
    violation.AddToViolationManager();
}

public static void CreateViolation_ConstraintConnectorCreationFailed(Connective document, string aLine, TLocation aLocation)
{
    // The line text and its location are passed through unchanged.
    Violation_ConstraintConnectorCreationFailed violation = new Violation_ConstraintConnectorCreationFailed(document, aLine, aLocation);
    violation.AddToViolationManager();
}

public static void CreateViolation_ConstraintBoardNotFound(Connective document, string aLine, TLocation aLocation)
{
    // Same argument shape as the connector-creation factory, with a different violation kind.
    Violation_ConstraintBoardNotFound violation = new Violation_ConstraintBoardNotFound(document, aLine, aLocation);
    violation.AddToViolationManager();
}

public static void CreateViolation_ConstraintDuplicateBoardInstance(Connective document, string aLine, TLocation aLocation)
{
    // Same arguments again; only the violation type differs.
    var violation = new Violation_ConstraintDuplicateBoardInstance(document, aLine, aLocation);
    violation.AddToViolationManager();
}

public static void CreateViolation_ConstraintPortWithoutPin(Connective document, Connective aConfiguration, string aPortName, TLocation aLocation)
{
    // Identifies the port by name, together with the configuration it was looked up in.
    var violation = new Violation_ConstraintPortWithoutPin(document, aConfiguration, aPortName, aLocation);
    violation.AddToViolationManager();
}

public static void CreateViolation_ConflictingConstraints(Connective document, Connective connective, 
                                        Parameter parameter1, Parameter parameter2, Connective configuration)
{
    // The configuration comes last, after the object and the two clashing parameters.
    Violation_ConflictingConstraints violation = new Violation_ConflictingConstraints(document, connective, parameter1, parameter2, configuration);
    violation.AddToViolationManager();
}

public static void CreateViolation_MissingConfigurationTarget(Connective document, Connective aConfiguration)
{
    // Only the configuration is given, since no target was found to attach.
    Violation_MissingConfigurationTarget violation = new Violation_MissingConfigurationTarget(document, aConfiguration);
    violation.AddToViolationManager();
}

public static void CreateViolation_MultipleConfigurationTargets(Connective document, Connective aConfiguration, Connective aPartConstraintGroup1, Connective aPartConstraintGroup2)
{
    // Both competing part constraint groups are kept, in the order given.
    Violation_MultipleConfigurationTargets violation = new Violation_MultipleConfigurationTargets(document, aConfiguration, aPartConstraintGroup1, aPartConstraintGroup2);
    violation.AddToViolationManager();
}

public static void CreateViolation_ConflictingHarnessDefinitions(Connective document, string aHarnessID, 
                                            Connective aProjectHarnessDefinition, ConnectiveList aConflictsList)
{
    // The harness ID string and the whole conflicts list are handed to the violation as they are.
    Violation_ConflictingHarnessDefinitions violation = new Violation_ConflictingHarnessDefinitions(document, aHarnessID, aProjectHarnessDefinition, aConflictsList);
    violation.AddToViolationManager();
}

public static void CreateViolation_SheetNamesClash(List<SourceDocument> aDocuments)
{
    // No single document is given; the whole list of clashing documents goes to the violation.
    Violation_SheetNamesClash violation = new Violation_SheetNamesClash(aDocuments);
    violation.AddToViolationManager();
}

public static void CreateViolation_MissingChildDocument(Connective document, SheetSymbol sheetSymbol)
{
    // The sheet symbol whose child document is absent is the object reported.
    Violation_MissingChildDocument violation = new Violation_MissingChildDocument(document, sheetSymbol);
    violation.AddToViolationManager();
}

public static void CreateViolation_MissingChildEntity(Connective document, SheetSymbol sheetSymbol)
{
    // Same shape as the missing-child-document factory, but a distinct violation kind.
    Violation_MissingChildEntity violation = new Violation_MissingChildEntity(document, sheetSymbol);
    violation.AddToViolationManager();
}

public static void CreateViolation_MissingChildProject(Connective document, FullComponent component)
{
    // Reported against a component rather than a sheet symbol.
    Violation_MissingChildProject violation = new Violation_MissingChildProject(document, component);
    violation.AddToViolationManager();
}

public static void CreateViolation_CircularDocumentDependency(Connective aDocument1, Connective aDocument2)
{
    // Both documents are passed as peers; there is no separate owning-document argument.
    Violation_CircularDocumentDependency violation = new Violation_CircularDocumentDependency(aDocument1, aDocument2);
    violation.AddToViolationManager();
}

/// <summary>
/// When a vault is supplied and the "Melnotro_AFS_Lifecycle" feature is not allowed, no violation
/// is created at all. A null vault skips the feature check and always creates the violation.
/// </summary>
public static void CreateViolation_UnapplicableRevisionState(Connective document, FullComponent component, IEDMS_Vault vault, string errorMsg)
{
    // The feature is not allowed. Do nothing.
    if (vault is not null && !EDP.RtEdmsUtils.IsFeatureAllowed(vault, "Melnotro_AFS_Lifecycle"))
    {
        return;
    }

    // Create the violation.
    Violation_UnapplicableRevisionState violation = new Violation_UnapplicableRevisionState(document, component)
    {
        ErrorDetails = errorMsg
    };

    violation.AddToViolationManager();
}

public static void CreateViolation_OutOfDateRevision(Connective aDocument, FullComponent aComponent, string aErrorMsg)
{
    // Same shape as the revision-state factory but with no feature check, so this violation is
    // always created.
    Violation_OutOfDateRevision violation = new Violation_OutOfDateRevision(aDocument, aComponent) 
    { 
        ErrorDetails = aErrorMsg
    };
    
    violation.AddToViolationManager();
}

public static void CreateViolation_DeletedComponent(Connective aDocument, FullComponent aComponent, string aErrorMsg)
{
    // Also unconditional: aErrorMsg becomes the violation's ErrorDetails before registration.
    Violation_DeletedComponent violation = new Violation_DeletedComponent(aDocument, aComponent) 
    {
        ErrorDetails = aErrorMsg
    };
    violation.AddToViolationManager();
}

public static void CreateViolation_PortNotLinkedToSheetSymbol(Connective document, Net net, Port port)
{
    // Net and port are both stored, so the violation can reference either.
    Violation_PortNotLinkedToSheetSymbol violation = new Violation_PortNotLinkedToSheetSymbol(document, net, port);
    violation.AddToViolationManager();
}

public static void CreateViolation_SheetEntryNotLinkedToPort(Connective document, Net net, SheetEntry sheetEntry)
{
    // Mirror of the port factory, for the sheet-entry side.
    Violation_SheetEntryNotLinkedToPort violation = new Violation_SheetEntryNotLinkedToPort(document, net, sheetEntry);
    violation.AddToViolationManager();
}

public static void CreateViolation_VariantIntegrity(Connective aDocument, FullComponent aComponent, string aVariantDescription)
{
    // The variant description is a plain string, not a variant object.
    Violation_VariantIntegrity violation = new Violation_VariantIntegrity(aDocument, aComponent, aVariantDescription);
    violation.AddToViolationManager();
}

public static void CreateViolation_MultiChannelAlternate(FullComponent aComponent, string aVariantName)
{
    // The document comes from aComponent.OwnerDocument, so a null component throws before any
    // violation exists.
    Violation_MultiChannelAlternate violation = new Violation_MultiChannelAlternate(aComponent.OwnerDocument, aComponent, aVariantName);
    violation.AddToViolationManager();
}

public static void CreateViolation_AmbiguousDeviceSheet(Connective aDocument, AmbiguousDeviceSheet aAmbiguousDeviceSheet)
{
    // The ambiguous device sheet object is passed as is.
    Violation_AmbiguousDeviceSheet violation = new Violation_AmbiguousDeviceSheet(aDocument, aAmbiguousDeviceSheet);
    violation.AddToViolationManager();
}

public static void CreateViolation_MultipleTopLevelDocuments(Connective document, ConnectiveList documentList)
{
    // document fills both of the first two constructor arguments, followed by the list of
    // top-level documents.
    Violation_MultipleTopLevelDocuments violation = new Violation_MultipleTopLevelDocuments(document, document, documentList);
    violation.AddToViolationManager();
}

public static void CreateViolation_FloatingInputPinsOnNet(Connective document, Net net)
{
    // Net-level report; no individual pins are passed.
    Violation_FloatingInputPinsOnNet violation = new Violation_FloatingInputPinsOnNet(document, net);
    violation.AddToViolationManager();
}

public static void CreateViolation_UnconnectedNetItem(Connective document, NetItem netItem)
{
    // The single net item that has no connection.
    Violation_UnconnectedNetItem violation = new Violation_UnconnectedNetItem(document, netItem);
    violation.AddToViolationManager();
}

public static void CreateViolation_MultipleSameConnectionCodeOnNet(Connective document, Net net, TConnectionCode connectionCode)
{
    // Carries one connection code that occurs more than once on the net.
    Violation_MultipleSameConnectionCodeOnNet violation = new Violation_MultipleSameConnectionCodeOnNet(document, net, connectionCode);
    violation.AddToViolationManager();
}

public static void CreateViolation_DifferentConnectionCodesOnNet(Connective document, Net net, TConnectionCode connectionCode1, TConnectionCode connectionCode2)
{
    // Carries the two conflicting codes in the order given.
    Violation_DifferentConnectionCodesOnNet violation = new Violation_DifferentConnectionCodesOnNet(document, net, connectionCode1, connectionCode2);
    violation.AddToViolationManager();
}

public static void CreateViolation_DuplicatePortsInDocument(Connective document, Port port1, Port port2)
{
    // The two ports with the same identity on one document.
    Violation_DuplicatePortsInDocument violation = new Violation_DuplicatePortsInDocument(document, port1, port2);
    violation.AddToViolationManager();
}

public static void CreateViolation_MultipleNamesForNet(Connective document, Net net, ConnectiveList differentNames)
{
    // The list of differing names is passed whole; its contents are not checked here.
    Violation_MultipleNamesForNet violation = new Violation_MultipleNamesForNet(document, net, differentNames);
    violation.AddToViolationManager();
}

public static void CreateViolation_MultipleHarnessTypesOnHarnessNet(Connective aDocument, Net aNet)
{
    // Net-level report with no harness type values passed.
    Violation_MultipleHarnessTypesOnHarnessNet violation = new Violation_MultipleHarnessTypesOnHarnessNet(aDocument, aNet);
    violation.AddToViolationManager();

}

public static void CreateViolation_MismatchedBusWidths(Connective document, Net net, NetItem netItem1, NetItem netItem2)
{
    // The two net items whose bus widths disagree, kept in caller order.
    Violation_MismatchedBusWidths violation = new Violation_MismatchedBusWidths(document, net, netItem1, netItem2);
    violation.AddToViolationManager();
}

public static void CreateViolation_MixedGenericAndNumericBusLabels(Connective document, Net net, NetItem netItem1, NetItem netItem2)
{
    // Same net-plus-two-items shape as the bus-width factory.
    Violation_MixedGenericAndNumericBusLabels violation = new Violation_MixedGenericAndNumericBusLabels(document, net, netItem1, netItem2);
    violation.AddToViolationManager();
}

public static void CreateViolation_MismatchedBusLabelOrdering(Connective document, Net net, NetItem netItem1, NetItem netItem2)
{
    // A third violation kind with the identical argument shape.
    Violation_MismatchedBusLabelOrdering violation = new Violation_MismatchedBusLabelOrdering(document, net, netItem1, netItem2);
    violation.AddToViolationManager();
}

public static void CreateViolation_RangeSyntaxError(Connective document, NetItem netItem)
{
    // Single-item report for a malformed range.
    Violation_RangeSyntaxError violation = new Violation_RangeSyntaxError(document, netItem);
    violation.AddToViolationManager();
}

public static void CreateViolation_IllegalBusDefinition(Connective document, NetItem netItem)
{
    // Single-item report, same shape as the range syntax factory.
    Violation_IllegalBusDefinition violation = new Violation_IllegalBusDefinition(document, netItem);
    violation.AddToViolationManager();
}

public static void CreateViolation_IllegalBusRangeValue(Connective document, NetItem netItem)
{
    // Single-item report for a range value.
    Violation_IllegalBusRangeValue violation = new Violation_IllegalBusRangeValue(document, netItem);
    violation.AddToViolationManager();
}

public static void CreateViolation_DuplicateSheetEntrysInSheetSymbol(Connective document, SheetEntry sheetEntry1, SheetEntry sheetEntry2)
{
    // The two sheet entries that clash within one sheet symbol.
    Violation_DuplicateSheetEntrysInSheetSymbol violation = new Violation_DuplicateSheetEntrysInSheetSymbol(document, sheetEntry1, sheetEntry2);
    violation.AddToViolationManager();
}

public static void CreateViolation_UnDesignatedPart(Connective document, Part part)
{
    // A part with no designator; only the part is stored.
    Violation_UnDesignatedPart violation = new Violation_UnDesignatedPart(document, part);
    violation.AddToViolationManager();
}

public static void CreateViolation_OpenBusConflictingHarnessDefinition(Connective document, Connective aHarnessDefinition, List<Connective> aOBComponents)
{
    // Takes a List<Connective> for the components, not a ConnectiveList like the other harness
    // conflict factory.
    Violation_OpenBusConflictingHarnessDefinitions violation = new Violation_OpenBusConflictingHarnessDefinitions(document, aHarnessDefinition, aOBComponents);
    violation.AddToViolationManager();
}

public static void CreateViolation_ExtraPinInComponentDisplayMode(Connective document, Pin pin, byte mode)
{
    // The display mode byte is passed through unchanged.
    Violation_ExtraPinInComponentDisplayMode violation = new Violation_ExtraPinInComponentDisplayMode(document, pin, mode);
    violation.AddToViolationManager();
}

public static void CreateViolation_MissingPinInComponentDisplayMode(Connective document, Pin pin, byte mode)
{
    // Same arguments as the extra-pin factory, with the opposite violation kind.
    Violation_MissingPinInComponentDisplayMode violation = new Violation_MissingPinInComponentDisplayMode(document, pin, mode);
    violation.AddToViolationManager();
}

public static void CreateViolation_UnconnectedWire(Connective document, SpatialLine line, Net net)
{
    // Both the wire line and its net are recorded.
    Violation_UnconnectedWire violation = new Violation_UnconnectedWire(document, line, net);
    violation.AddToViolationManager();
}

public static void CreateViolation_FloatingPowerObject(Connective document, PowerObject powerObject)
{
    // The power object itself is the reported item.
    Violation_FloatingPowerObject violation = new Violation_FloatingPowerObject(document, powerObject);
    violation.AddToViolationManager();
}

public static void CreateViolation_FloatingNetLabel(Connective document, NetLabel netLabel)
{
    // The net label itself is the reported item.
    Violation_FloatingNetLabel violation = new Violation_FloatingNetLabel(document, netLabel);
    violation.AddToViolationManager();
}

public static void CreateViolation_HarnessNetMissingHarnessType(Connective document, Net aNet)
{
    // Net-level report with no harness ID.
    Violation_HarnessNetMissingHarnessType violation = new Violation_HarnessNetMissingHarnessType(document, aNet);
    violation.AddToViolationManager();
}

public static void CreateViolation_UnknownHarnessDefinitionName_OnNet(Connective document, Net aNet, string aHarnessID)
{
    // The unknown harness ID is passed as text along with the net.
    Violation_UnknownHarnessDefinitionName_OnNet violation = new Violation_UnknownHarnessDefinitionName_OnNet(document, aNet, aHarnessID);
    violation.AddToViolationManager();
}

public static void CreateViolation_UnknownHarnessDefinitionName_OnHarnessEntry(Connective document, Connective aHarnessEntry, string aHarnessID)
{
    // Same as the net variant, but attached to a harness entry.
    Violation_UnknownHarnessDefinitionName_OnHarnessEntry violation = new Violation_UnknownHarnessDefinitionName_OnHarnessEntry(document, aHarnessEntry, aHarnessID);
    violation.AddToViolationManager();
}

public static void CreateViolation_AddingItemsFromHiddenNetToNet(Connective document, Net net)
{
    // Net-level report.
    Violation_AddingItemsFromHiddenNetToNet violation = new Violation_AddingItemsFromHiddenNetToNet(document, net);
    violation.AddToViolationManager();
}

public static void CreateViolation_AddingHiddenNet(Connective document, Net net)
{
    // Net-level report with a distinct violation kind.
    Violation_AddingHiddenNet violation = new Violation_AddingHiddenNet(document, net);
    violation.AddToViolationManager();
}

public static void CreateViolation_PowerObjectScopeChange(Connective document, Net net, PowerObject powerObject, Port port)
{
    // Only SourceDocuments are checked for flatten mode. Any other Connective, or a SourceDocument
    // without a project, always gets the violation.
    if (document is SourceDocument doc)
    {
        Project project = (Project)doc.Project;
        // Create Connectivity Matrix of netlist is flatten.
        if (project is not null && project.GetFlattenMode() == TFlattenMode.eFlatten_Global)
        {
            // In global flatten mode, no scope-change violation is created at all.
            return;
        }
    }
    Violation_PowerObjectScopeChange violation = new Violation_PowerObjectScopeChange(document, net, powerObject, port);
    violation.AddToViolationManager();
}

public static void CreateViolation_AlternateItemFail(FullComponent aComponent, string aVariantName, string aDetails)
{
    // Like the multi-channel factory, the document is taken from the component, and aDetails goes
    // to the constructor rather than to ErrorDetails.
    Violation_AlternateItemFail violation = new Violation_AlternateItemFail(aComponent.OwnerDocument, aComponent, aVariantName, aDetails);
    violation.AddToViolationManager();
}

public static void CreateViolation_OffGridObject(Connective document, Connective connective)
{
    // CheckLocation calls this factory when no grid fits.
    Violation_OffGridObject violation = new Violation_OffGridObject(document, connective);
    violation.AddToViolationManager();
}

public static void CreateViolation_OffDocumentObject(Connective document, Connective connective)
{
    // CheckLocation calls this factory when the location is outside the sheet bounds.
    Violation_OffDocumentObject violation = new Violation_OffDocumentObject(document, connective);
    violation.AddToViolationManager();
}

public static void CreateViolation_BusIndexOutOfRange(Connective document, Net net, Bus bus, NetLabel netLabel)
{
    // Records the net, the bus and the net label whose index is out of range.
    Violation_BusIndexOutOfRange violation = new Violation_BusIndexOutOfRange(document, net, bus, netLabel);
    violation.AddToViolationManager();
}

public static void CreateViolation_SignalWithNoDriver(Connective document, SignalObject signalObject, int bit)
{
    // bit selects which bit of the signal object is reported.
    Violation_SignalWithNoDriver violation = new Violation_SignalWithNoDriver(document, signalObject, bit);
    violation.AddToViolationManager();
}

public static void CreateViolation_SignalWithMultipleDrivers(Connective document, Signal signal, int bit)
{
    // Takes a Signal rather than a SignalObject, plus the bit index.
    Violation_SignalWithMultipleDrivers violation = new Violation_SignalWithMultipleDrivers(document, signal, bit);
    violation.AddToViolationManager();
}

public static void CreateViolation_SignalWithNoLoad(Connective document, SignalObject signalObject, int bit)
{
    // Same argument shape as the no-driver factory.
    Violation_SignalWithNoLoad violation = new Violation_SignalWithNoLoad(document, signalObject, bit);
    violation.AddToViolationManager();
}

public static void CreateViolation_DuplicatedProjectFiles(Connective aProject)
{
    // Project-level report with no document argument.
    Violation_DuplicatedProjectFiles violation = new Violation_DuplicatedProjectFiles(aProject);
    violation.AddToViolationManager();
}

public static void CreateViolation_SdEmptyEntry(Connective aDocument, DMSystemDesignModuleEntry aEntry, DMSystemDesignModule aModule)
{
    // The entry and its module are both stored.
    Violation_SdEmptyEntry violation = new Violation_SdEmptyEntry(aDocument, aEntry, aModule);
    violation.AddToViolationManager();
}

public static void CreateViolation_SdNoMatedPart(Connective aDocument, Part aPart, DMSystemDesignModuleEntry aEntry, DMSystemDesignModule aModule)
{
    // The part, entry and module are passed in that order.
    Violation_SdNoMatedPart violation = new Violation_SdNoMatedPart(aDocument, aPart, aEntry, aModule);
    violation.AddToViolationManager();
}

public static void CreateViolation_SdNoExternalNet(Connective aDocument, Pin aPin, DMSystemDesignModule aModule)
{
    // The pin and module lacking an external net.
    Violation_SdNoExternalNet violation = new Violation_SdNoExternalNet(aDocument, aPin, aModule);
    violation.AddToViolationManager();
}

public static void CreateViolation_SdDifferentNetNames(Connective aDocument, Pin aPin, DMSystemDesignModule aModule, string aNetName, string aExternalNetName, string aConnectionDesignator)
{
    // Both net names and the connection designator are passed as strings.
    Violation_SdDifferentNetNames violation = new Violation_SdDifferentNetNames(aDocument, aPin, aModule, aNetName, aExternalNetName, aConnectionDesignator);
    violation.AddToViolationManager();
}

public static void CreateViolation_SdUnresolvedPinNetNameConflict(Connective aDocument, Pin aPin, DMSystemDesignModule aModule, string aOldValue, string aCurrentValue)
{
    // The old and current values are passed in that order.
    Violation_SdUnresolvedPinNetNameConflict violation = new Violation_SdUnresolvedPinNetNameConflict(aDocument, aPin, aModule, aOldValue, aCurrentValue);
    violation.AddToViolationManager();
}

}

//..............................................................................................
