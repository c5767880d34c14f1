using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Signals;
using Melnotro.Sch.SignalCreator.Utils;
using Rt_Schematic;

namespace Melnotro.Sch.SignalCreator.Model;

#region SheetEntryInfo (Object Holder from Signal Create Algorithm)

/// <summary>
/// Sheet entry out-link; can be paired with the port it connects to.
/// </summary>
public sealed class SheetEntryInfo : OutLinkInfo
{
    public new SheetEntry Value => (base.Value as SheetEntry)!;
    
    public PortInfo? LinkPort { get; private set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="SheetEntryInfo"/> class.
    /// </summary>
    /// <param name="id">A unique identifier for this object.</param>
    /// <param name="sheetEntry">A vaiable that holds reference to a <see cref="SheetEntry"/> object.</param>
    /// <param name="hierarchyPath">Reference to the sheet path of this sheet entry instance.</param>
    /// <param name="busSignalIndex">Base-0 index that represents a bus signal that the sheet entry object is a part of (if applicable).</param>
    /// <param name="harnessEntriesPath">The path upon the hierarchy of harness entries out-links.</param>
    /// <param name="repeatValue">Optional value of the port, in case it's part of a repeated harness entry.</param>
    public SheetEntryInfo(Layer3Id id, SheetEntry sheetEntry, HierarchyPath hierarchyPath, int? busSignalIndex = null,
        HarnessEntriesPath? harnessEntriesPath = null, int? repeatValue = null)
        : base(id, TObjectId.eSheetEntry, sheetEntry, hierarchyPath, busSignalIndex, harnessEntriesPath, repeatValue)
    {
    }

    // A method to set a corresponding port connected to a sheet entry.
    public void SetLinkPort(PortInfo linkPort)
    {
        // Replaces any earlier link; the port's LinkSheetEntry is not set here.
        LinkPort = linkPort;
    }
}
#endregion //SheetEntryInfo
