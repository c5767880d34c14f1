/*
 * Reports a harness entry, port or sheet entry that is placed on the named net. It keeps the
 * single item and the net name, and builds the message text according to the item's runtime type.
 */
using System.Collections.Generic;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Design.Model;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Parsing;
using NLog;
using Rt_Schematic;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Nets;

public class HarnessItemOnWireOrBusNet : SchViolation
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    private readonly CoreObject item;
    private readonly string netName;
    public HarnessItemOnWireOrBusNet(TErrorKind errorKind, CoreObject item, string netName) : base(errorKind,
        TConnectionCode.CC_NoReport, TConnectionCode.CC_NoReport)
    {
        this.item = item;
        this.netName = netName;
    }

    public override string Description()
    {
        var displaySystem = item.GetSchematicDisplaySystem();
        // Only connection items have a location. For any other item this part of the message is
        // empty.
        var locationInCorrectForm = item is IConnectionItem cItem ? GetLocationInCorrectForm(cItem.Location, displaySystem) : string.Empty;

        // Matches on the item's runtime type. Any type other than HarnessEntry, Port or SheetEntry
        // falls through to HandleUnsupported.
        return item switch
        {
            HarnessEntry entry => $"Harness Harness Entry {entry.OwnerObject.GetHarnessType()} at {locationInCorrectForm} placed on a {netName}.",
            Port port => $"Harness Port {port.GetName()} at {locationInCorrectForm} placed on a {netName}.",
            SheetEntry e => $"Harness {ObjectsDescriptorsUtils.GetSheetEntryDescriptor(e)} at {locationInCorrectForm} placed on a {netName}.",
            _ => HandleUnsupported()
        };
    }

    /// <summary>
    /// Logs the item's type name at fatal level and returns an empty description instead of
    /// throwing.
    /// </summary>
    private string HandleUnsupported()
    {
        Logger.Fatal("Unhandled object type {0}", item.GetType().Name);
        return string.Empty;
    }

    public override string DocumentPath() => item.GetSchematicFilePath();

    public override IEnumerable<ICoreObject> AffectedObjects
    {
        get
        {
            yield return item;
        }
    }
}
