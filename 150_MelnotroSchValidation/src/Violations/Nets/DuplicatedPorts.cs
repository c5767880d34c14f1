/*
 * Reports ports that share one name on a sheet, listing the location of each port in the message.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Validation;
using Rt_Schematic;
using RT_Workspace;

namespace Melnotro.Sch.Validation.Violations.Nets;

public class DuplicatedPorts : SchViolation
{
    private readonly string name;
    private readonly List<Port> ports;

    /// <summary>
    /// The caller's list is kept, not copied, and is sorted in place by location. The caller
    /// therefore sees the new order, and every member reads the ports in ascending location order.
    /// </summary>
    public DuplicatedPorts(TErrorKind errorKind, string name, List<Port> ports) : base(errorKind,
        TConnectionCode.CC_NoReport, TConnectionCode.CC_NoReport)
    {
        this.name = name;
        this.ports = ports;
        ports.Sort((p1,p2)=>p1.Location.CompareTo(p2.Location));
    }

    public override string Description()
    {
        var objectType = Melnotro.Sch.Base.Utils.BasicTypes.GetWorkspaceObjectIdEnumAsString(TWorkspaceObjectId.eIdPort);
        var nameText = ObjectsDescriptorsUtils.GetNetItemDescriptor(name, false, objectType);
        // ports[0] supplies both the unit system and the file path, so the list must hold at least
        // one port.
        var unitSystem = ports[0].GetSchematicDisplaySystem();
        var locationsText =
            GetMultipleValuesString(ports.Select(port => GetLocationInCorrectForm(port.Location, unitSystem)));

        return "Sheet contains duplicate ports " + nameText + " at " + locationsText;
    }

    public override string DocumentPath() => ports[0].GetSchematicFilePath();

    public override IEnumerable<ICoreObject> AffectedObjects => ports;

    /// <summary>
    /// The key is the shared name followed by each port's name, joined with no separator.
    /// </summary>
    protected override string OrderByValue => name + string.Join(string.Empty, ports.Select(port => port.GetName()));
}
