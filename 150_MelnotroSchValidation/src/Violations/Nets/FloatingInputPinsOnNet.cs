/*
 * Reports floating input pins on a net. The constructor builds the affected-object list and the
 * pin descriptor text once, and later calls reuse them.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Nets;

public class FloatingInputPinsOnNet : SchViolation
{
    private readonly string netName;
    private readonly List<CoreObject> affectedObjects;
    private readonly string offendingPinsNames;
    public FloatingInputPinsOnNet(string netName, IReadOnlyCollection<PinInfo> offendingPins, ISchematicsCollection schematics) : base(TErrorKind.eErrKind_FloatingInputPins,
        TConnectionCode.CC_NoReport, TConnectionCode.CC_NoReport)
    {
        this.netName = netName;
        affectedObjects = new List<CoreObject>();

        // Only the first pin that has a connection is looked up. Its connection link, fetched
        // through that pin's schematic, is placed before all the pins, so DocumentPath resolves
        // from the link.
        var pinWithConnection = offendingPins.FirstOrDefault(p=>p.Value.HasConnection())?.Value;
        if (pinWithConnection != null)
        {
            var pinSchematic = pinWithConnection.GetSchematic(schematics);
            var connectionLink = pinSchematic.GetConnectionLink(pinWithConnection.GetConnectionId());

            affectedObjects.Add(connectionLink);
        }
        affectedObjects.AddRange(offendingPins.Select(p => p.Value));
        
        // Each descriptor records whether its pin comes from an alternate part. The joined text
        // serves both Description and the ordering key.
        offendingPinsNames = GetMultipleValuesString(offendingPins.Select(p => ObjectsDescriptorsUtils.GetPinDescriptor(p.Value, p.DoesItComeFromAlternatePart())));
    }

    public override string Description() => $"Net {netName} contains floating input pins ({offendingPinsNames})";

    /// <summary>
    /// With no offending pins the list is empty and this returns null.
    /// </summary>
    public override string DocumentPath() => affectedObjects.FirstOrDefault()?.GetSchematicFilePath();

    public override IEnumerable<ICoreObject> AffectedObjects => affectedObjects;

    protected override string OrderByValue => netName+offendingPinsNames;
}
