using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.SignalCreator.Extensions;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Utils;
using Rt_Schematic;

namespace Melnotro.Sch.SignalCreator.Model;

public class PowerObjectInfo : OutLinkInfo
{
    /// <summary>
    /// Both mappings are set only when the power object has a name mapping on this sheet path;
    /// otherwise the base name and signals are used.
    /// </summary>
    private readonly string? nameMapping;
    private readonly BusSignals? signalsMapping;

    public new PowerObject Value => (base.Value as PowerObject)!;

    public override string Name => nameMapping ?? base.Name;

    public override BusSignals Signals => signalsMapping ?? base.Signals;

    /// <summary>
    /// Initializes a new instance of the <see cref="PowerObjectInfo"/> class.
    /// </summary>
    /// <param name="id">A unique identifier for this object.</param>
    /// <param name="powerObject">A vaiable that holds reference to a <see cref="PowerObject"/> object.</param>
    /// <param name="schematicData">Generally NOT a raw schematic sheet object, but rather a temporary copy of the schematic sheet that has already been flattened to include any sheet symbol elements.</param>
    /// <param name="hierarchyPath">Reference to the sheet path of this power object instance.</param>
    /// <param name="busSignalIndex">Base-0 index that represents a bus signal that the power object object is a part of (if applicable).</param>
    /// <param name="harnessEntriesPath">The path upon the hierarchy of harness entries out-links.</param>
    /// <param name="repeatValue">Optional value of the port, in case it's part of a repeated harness entry.</param>
    public PowerObjectInfo(Layer3Id id, PowerObject powerObject, SchematicData schematicData, HierarchyPath hierarchyPath, int? busSignalIndex = null,
        HarnessEntriesPath? harnessEntriesPath = null, int? repeatValue = null)
        : base(id, TObjectId.ePowerObject, powerObject, hierarchyPath, busSignalIndex, harnessEntriesPath, repeatValue)
    {
        // The bus signals are derived from the mapped name so Signals matches Name.
        if (powerObject.TryGetNameMapping(schematicData, hierarchyPath, out nameMapping))
        {
            signalsMapping = BusSignals.Create(nameMapping);
        }
    }
}
