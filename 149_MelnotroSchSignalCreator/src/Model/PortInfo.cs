using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Signals;
using Melnotro.Sch.SignalCreator.Utils;
using Rt_Schematic;

namespace Melnotro.Sch.SignalCreator.Model;

/// <summary>
/// Port out-link; can be paired with the sheet entry it connects to.
/// </summary>
public sealed class PortInfo : OutLinkInfo
{
    public new Port Value => (base.Value as Port)!;
        
    public SheetEntryInfo? LinkSheetEntry { get; private set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="PortInfo"/> class.
    /// </summary>
    /// <param name="id">A unique identifier for this object.</param>
    /// <param name="port">A vaiable that holds reference to a <see cref="Port"/> object.</param>
    /// <param name="hierarchyPath">Reference to the sheet path of this port instance.</param>
    /// <param name="busSignalIndex">Base-0 index that represents a bus signal that the port object is a part of (if applicable).</param>
    /// <param name="harnessEntriesPath">The path upon the hierarchy of harness entries out-links.</param>
    /// <param name="repeatValue">Optional value of the port, in case it's part of a repeated harness entry.</param>
    public PortInfo(Layer3Id id, Port port, HierarchyPath hierarchyPath, int? busSignalIndex = null,
        HarnessEntriesPath? harnessEntriesPath = null, int? repeatValue = null)
        : base(id, TObjectId.ePort, port, hierarchyPath, busSignalIndex, harnessEntriesPath, repeatValue) {}

    // A method to set a corresponding sheet entry connected to an in-link port on this out-link.
    public void SetLinkSheetEntry(SheetEntryInfo linkSheetEntry)
    {
        // Replaces any earlier link; nothing here keeps the reverse link on the sheet entry in
        // step.
        LinkSheetEntry = linkSheetEntry;
    }
}
