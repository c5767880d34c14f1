/*
 * Builds the human-readable descriptor strings that name schematic objects, such as parts,
 * components, net items, sheet entries, pins, harness objects, directives and documents.
 * GetObjectDescriptor picks a helper by the object's runtime type. Most helpers read designators,
 * signals or names from the object and pass them to a string-based overload that does the
 * formatting, so callers holding only raw strings get the same text. Net items and sheet entries
 * can carry an " (Inferred)" suffix when a bus signal index picks out a single signal. A non-empty
 * idToUse replaces the id that would otherwise be derived.
 */
using System;

using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Data.Objects;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Utils;

using RT_SchDataModel;
using RT_Workspace;

using static RT_Workspace.Consts;
using NotNullWhenAttribute = System.Diagnostics.CodeAnalysis.NotNullWhenAttribute;


namespace Melnotro.Sch.Compilation.AdaptersUtils;

/// <summary>
/// This class generates the objects' descriptors
/// </summary>
public static class ObjectsDescriptorsUtils
{
    public static string GetObjectDescriptor(Melnotro.Sch.SignalCreator.Model.ObjectInfo objectInfo, string idToUse)
    {
        // Passes the wrapped object together with the info itself, so the bus signal index and
        // repeat value reach the net item and sheet entry helpers. treatPartAsComponent stays
        // false, so a part gets its part descriptor here.
        return GetObjectDescriptor(objectInfo.Value, objectInfo: objectInfo, idToUse: idToUse);
    }

    public static string GetObjectDescriptor(
        CoreObject coreObject,
        bool treatPartAsComponent = false,
        ObjectInfo? objectInfo = null,
        string idToUse = "")
    {
        // Cases are tested top to bottom, so an object matching more than one pattern takes the
        // format of the first one. Types with no case fall to the default and give an empty
        // string.
        switch (coreObject)
        {
            case SchematicBlock schematicBlock:
                return GetReuseBlockDescriptor(schematicBlock);
            case ReuseSheetSymbol reuseSheetSymbol:
                return GetReuseBlockDescriptor(reuseSheetSymbol);
            case Part part:
                // With the flag set, a part is described as "Component <designator>" with its type
                // text. Without it, the result is only its designator, with a subpart suffix when
                // it applies.
                return treatPartAsComponent ? GetComponentDescriptor(part) : GetPartDescriptor(part);
            case NetLabel netLabel:
                // NetLabel and Port use their own signals, while CrossSheetConnector and
                // PowerObject read the signals of their pin. All four then share the same net item
                // formatting.
                return GetNetItemDescriptor(netLabel.Signals.Value, TWorkspaceObjectId.eIdNetLabel, objectInfo?.BusSignalIndex, idToUse);
            case CrossSheetConnector crossSheetConnector:
                {
                    var busSignalIndex = objectInfo?.BusSignalIndex;
                    return GetNetItemDescriptor(crossSheetConnector.GetPin().Signals.Value, TWorkspaceObjectId.eIdCrossSheet, busSignalIndex, idToUse);
                }
            case Port port:
                return GetNetItemDescriptor(port.Signals.Value, TWorkspaceObjectId.eIdPort, objectInfo?.BusSignalIndex, idToUse);
            case PowerObject powerObject:
                return GetNetItemDescriptor(powerObject.GetPin().Signals.Value, TWorkspaceObjectId.eIdPowerObject, objectInfo?.BusSignalIndex, idToUse);
            case SheetEntry sheetEntry:
                return GetSheetEntryDescriptor(sheetEntry, objectInfo, idToUse);
            case HarnessEntry harnessEntry:
                return GetHarnessEntryDescriptor(harnessEntry);
            case Pin pin:
                return GetPinDescriptor(pin);
            case SheetSymbol sheetSymbol:
                return GetSheetSymbolDescriptor(sheetSymbol);
            case HarnessConnector harnessConnector:
                return GetHarnessConnectorDescriptor(harnessConnector);
            case DifferentialPair:
                return GetDifferentialPairDescriptor();
            case DirectiveObject directiveObject:
                return GetDirectiveObjectDescriptor(directiveObject);
            case SchematicData schematic:
                return GetDocumentDescriptor(schematic);
            default:
                return string.Empty;
        }
    }

    private static string GetReuseBlockDescriptor(IReuseBlockImplementation reuseBlock) => $"Reuse Block {reuseBlock.Designator} ({reuseBlock.BlockName})";

    /// <summary>
    /// The designator is passed as both the physical and the logical designator, so the short form
    /// is chosen. The subpart suffix is added only when the part is multipart and has more than one
    /// implemented subpart.
    /// </summary>
    public static string GetPartDescriptor(this Part part) => GetPartDescriptor(part.Designator, part.Designator, part.IsMultiPart() && part.ImplementedSubPartsCount > 1, part.CurrentPartId);
    public static string GetPartDescriptor(string fullPhysicalDesignator, string logicalDesignator, bool isMultipart = false, int partId = 1)
    {
        fullPhysicalDesignator ??= string.Empty;
        // When the two designators match ignoring case, only the physical one is shown, plus the
        // alphanumeric form of partId for multipart parts. Otherwise the result takes the form
        // "physical (logical)", and isMultipart and partId are ignored.
        if (fullPhysicalDesignator.Equals(logicalDesignator, StringComparison.OrdinalIgnoreCase))
        {
            if (!isMultipart)
            {
                return fullPhysicalDesignator;
            }

            var subPartId = partId.GetIndexInAlphanumericForm();
            return fullPhysicalDesignator + subPartId;
        }

        return fullPhysicalDesignator + " (" + logicalDesignator + ")";
    }

    public static string GetComponentDescriptor(this Part part)
    {
        var partType = GetPartType(part);
        var physicalDesignator = part.Designator;
        // The same designator fills all four designator slots, so the physical and logical
        // designators always compare equal and the result has no parenthesised logical designator.
        return GetComponentDescriptor(partType, physicalDesignator, physicalDesignator, physicalDesignator, physicalDesignator);
    }

    public static string? GetPartType(Part part)
    {
        // The comment text serves as the part type. Text beginning with "=" is turned into an
        // empty string, so it never appears in a component descriptor. A null text stays null.
        var partType = part.SchData.GetComment().GetText();
        if (partType?.StartsWith("=", StringComparison.OrdinalIgnoreCase) == true)
            return string.Empty;

        return partType;
    }

    public static string GetComponentDescriptor(IPartInfo partInfo)
    {
        var partFullDesignatorInfo = partInfo.FullDesignatorInfo;
        // The value of the "Comment" parameter is the type, or an empty string when the parameter
        // is absent.
        return GetComponentDescriptor(partInfo.GetParameter("Comment")?.Value ?? string.Empty,
            partFullDesignatorInfo.ComponentPhysicalDesignator, partFullDesignatorInfo.PartPhysicalDesignator,
            partFullDesignatorInfo.ComponentLogicalDesignator, partFullDesignatorInfo.PartLogicalDesignator);
    }

    public static string GetComponentDescriptor(
        string? partType,
        string? physicalDesignator,
        string? fullPhysicalDesignator,
        string? logicalDesignator,
        string? fullLogicalDesignator)
    {
        partType ??= string.Empty;
        // The type is appended, with a leading space, only when it is non-empty and differs from
        // both physical designators ignoring case, so a designator is not repeated. Example: "10k"
        // with "R1" gives " 10k", and "R1" with "R1" gives nothing.
        if (partType.Length > 0 && !partType.Equals(fullPhysicalDesignator, StringComparison.OrdinalIgnoreCase) &&
            !partType.Equals(physicalDesignator, StringComparison.OrdinalIgnoreCase))
        {
            partType = $" {partType}";
        }
        else
        {
            partType = string.Empty;
        }

        physicalDesignator ??= string.Empty;
        // The test compares against logicalDesignator, but the longer form prints
        // fullLogicalDesignator. Example: type "10k" with all designators "R1" gives "Component R1
        // 10k".
        if (physicalDesignator.Equals(logicalDesignator, StringComparison.OrdinalIgnoreCase))
        {
            return "Component " + physicalDesignator + partType;
        }

        return $"Component {physicalDesignator} ({fullLogicalDesignator}){partType}";
    }

    public static string GetNetItemDescriptor(
        this BusSignals busSignals,
        TWorkspaceObjectId objectKind,
        int? busSignalIndex = default,
        string idToUse = "")
    {
        string id = idToUse;
        // The object counts as inferred only when an index is given and it is not the wide or bus
        // signal creation index. The id then becomes that single signal's name instead of the raw
        // text of the whole signal.
        var inferredObject = busSignalIndex.HasValue && !busSignalIndex.Value.IsWideOrBusSignalCreationIndex();
        // A caller-supplied id wins over the derived name, but the inferred flag is still computed
        // from the index.
        if (id.Length == 0)
        {
            id = inferredObject
                ? busSignals.GetSignalName(busSignalIndex!.Value)
                : busSignals.RawText;
        }

        string objectKindString = objectKind.GetWorkspaceObjectIdEnumAsString();

        return GetNetItemDescriptor(id, inferredObject, objectKindString);
    }

    public static string GetNetItemDescriptor(string id, bool isInferredObject, string objectKindString)
    {
        id ??= string.Empty;
        ReadOnlySpan<char> signalPart = id.AsSpan();

        // Only the text before the first colon is kept, trimmed. Example: "CLK : A" gives "CLK".
        // Without a colon the id is used untrimmed. An empty signal part leaves only the kind
        // string, plus " (Inferred)" when inferred.
        var idx = id.IndexOf(':');
        if (idx != -1)
        {
            signalPart = signalPart.Slice(0, idx).Trim();
        }

        if (signalPart.IsEmpty)
        {
            if (!isInferredObject)
            {
                return objectKindString;
            }

            return objectKindString + " (Inferred)";
        }

        if (!isInferredObject)
        {
            return $"{objectKindString} {signalPart.ToString()}";
        }

        return $"{objectKindString} {signalPart.ToString()}{" (Inferred)"}";
    }

    public static string GetSheetEntryDescriptor(this SheetEntry sheetEntry, ObjectInfo? objectInfo = null, string idToUse = "")
    {
        bool isInferredObject;
        var id = idToUse;
        var repeatValue = objectInfo?.RepeatValue;
        // A repeated entry that has a repeat value takes as its id the designator without the
        // repeat part, joined with that value, and is never inferred. Any other entry follows the
        // same bus index rule as net items.
        if (sheetEntry.IsRepeat() && repeatValue != null)
        {
            isInferredObject = false;
            if (id.Length == 0)
            {
                id = sheetEntry.GetDesignatorWithoutRepeat().ConcatWith(repeatValue.Value);
            }
        }
        else
        {
            var busSignalIndex = objectInfo?.BusSignalIndex;
            isInferredObject = busSignalIndex.HasValue && !busSignalIndex.Value.IsWideOrBusSignalCreationIndex();
            if (id.Length == 0)
            {
                id = isInferredObject
                    ? sheetEntry.Signals.Value.GetSignalName(busSignalIndex!.Value)
                    : sheetEntry.Signals.Value.RawText;
            }
        }

        // The repeat value is treated as one-based: the owner's name is taken from its repeat
        // names at index repeatValue - 1. A missing value gives index 0.
        var parentSheetSymbolName = RepeatsNames.Create(sheetEntry.OwnerObject.GetDesignator()).GetName((repeatValue ?? 1) - 1);

        // The electrical type comes from the entry's IO type, adjusted when the info marks the
        // entry as inferred from a harness. Its text is then looked up in cElectricalStrings.
        var pinElectricalType = sheetEntry.SchData.GetIOType().ConvertToPinElectrical(objectInfo != null && UDMUtils.IsInferredFromHarness(objectInfo));
        var electricalString = cElectricalStrings[pinElectricalType];

        return GetSheetEntryDescriptor(isInferredObject, parentSheetSymbolName, id, electricalString);
    }

    public static string GetSheetEntryDescriptor(bool isInferredObject, string parentSheetSymbolName, string id, string electricalString)
    {
        var objectKindString = TWorkspaceObjectId.eIdSheetEntry.GetWorkspaceObjectIdEnumAsString();
        var isInferredObjectStr = isInferredObject ? " (Inferred)" : string.Empty;
        // Format: "<kind> <parent>-<id>(<electrical>)", with an optional inferred suffix.
        return $"{objectKindString} {parentSheetSymbolName}-{id}({electricalString}){isInferredObjectStr}";
    }

    public static string GetHarnessEntryDescriptor(this HarnessEntry harnessEntry)
    {
        // The entry is named after its owning connector's harness type and is never marked
        // inferred.
        return GetHarnessEntryDescriptor(false, harnessEntry.OwnerObject.GetHarnessType(), harnessEntry.Designator);
    }

    public static string GetHarnessEntryDescriptor(bool isInferredObject, string parentSheetSymbolName, string id)
    {
        var objectKindString = "Harness Entry";
        var isInferredObjectStr = isInferredObject ? " (Inferred)" : string.Empty;
        return $"{objectKindString} {parentSheetSymbolName}{'-'}{id}{isInferredObjectStr}";
    }

    public static string GetPinDescriptor(this Pin pin, bool isInferredObject = false)
    {
        return GetPinDescriptor(isInferredObject, pin.OwnerObject.Designator, pin.Designator);
    }

    public static string GetPinDescriptor(bool isInferredObject, string physicalPartDesignator, string id)
    {
        var objectKindString = TWorkspaceObjectId.eIdPin.GetWorkspaceObjectIdEnumAsString();
        var isInferredObjectStr = isInferredObject ? " (Inferred)" : string.Empty;
        return $"{objectKindString} {physicalPartDesignator}{'-'}{id}{isInferredObjectStr}";
    }

    public static string GetParameterDescriptor(this ISchDataParameter parameterData)
    {
        return GetParameterDescriptor(parameterData.GetName(), parameterData.GetText(), parameterData.GetUniqueId());
    }

    public static string GetParameterDescriptor(string name, string? value, string? uniqueId)
    {
        // A null value gives "name= UniqueID:" followed by the id, and a null id leaves the text
        // ending at the colon.
        return $"{name}={value} UniqueID:" + uniqueId;
    }

    public static string GetSheetSymbolDescriptor(this SheetSymbol sheetSymbol)
    {
        return GetSheetSymbolDescriptor(TWorkspaceObjectId.eIdSheetSymbol.GetWorkspaceObjectIdEnumAsString(), sheetSymbol.GetDesignator());
    }

    public static string GetSheetSymbolDescriptor(string objectKindString, string physicalDesignator)
    {
        return objectKindString + " " + physicalDesignator;
    }

    public static string GetHarnessConnectorDescriptor(this HarnessConnector harnessConnector)
    {
        return "Harness Connector " + harnessConnector.GetHarnessType();
    }

    public static string GetDifferentialPairDescriptor()
    {
        return TWorkspaceObjectId.eIdDifferentialPair.GetWorkspaceObjectIdEnumAsString();
    }

    public static string GetDirectiveObjectDescriptor(this DirectiveObject directiveObject)
    {
        // NoErc directives get fixed text. Every other directive is described by the parameter set
        // kind string.
        if (directiveObject is NoErc)
        {
            return "No ERC";
        }

        return TWorkspaceObjectId.eParameterSet.GetWorkspaceObjectIdEnumAsString();
    }

    public static string GetDocumentDescriptor(SchematicData schematic)
    {
        return GetDocumentDescriptor(null, schematic.GetFileName());
    }

    public static string GetDocumentDescriptor(string? physicalInstanceName, string fileName)
    {
        // A non-empty instance name is shown with the file name in parentheses. Otherwise only the
        // file name is shown, which is always the case for the schematic overload above.
        if (!string.IsNullOrEmpty(physicalInstanceName))
        {
            return physicalInstanceName + " (" + fileName + ")";
        }

        return fileName;
    }

    public static string GetFunctionDescription(this Melnotro.Sch.Core.Design.ElectronicsSystemDesign.FunctionalBlock functionalBlock)
    {
        return "Function " + functionalBlock.Name;
    }
}
