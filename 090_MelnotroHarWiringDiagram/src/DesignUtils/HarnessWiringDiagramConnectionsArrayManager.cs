using Melnotro.Har.Base.DesignUtils;
using Melnotro.Har.Base.DesignUtils.Interfaces;
using Melnotro.Har.Base.Design;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Har.WiringDiagram.DesignUtils.Interfaces;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.WiringDiagram.DesignUtils;

/// <summary>
/// Class that holds information about connections in the wiring diagram.
/// </summary>
public class HarnessWiringDiagramConnectionsArrayManager : HarnessDocumentConnectionsArrayManager, IHarnessWiringDiagramConnectionsArrayManager
{
    /// <summary>
    /// Default constructor.
    /// </summary>
    /// <param name="wiringDiagram">Wrapped wiring diagram.</param>
    public HarnessWiringDiagramConnectionsArrayManager(HarnessWiringDiagram wiringDiagram) : base(wiringDiagram)
    {
    }

    /// <summary>
    /// Adds connections to the specified wire. Each new connection is added to the current connections array.   
    /// </summary>
    /// <param name="wire">Wire to add connections to.</param>
    public void AddConnectionsFromWire(HarnessWire wire)
    {
        // Connections are collected only while a change is in progress; calls made at other times
        // are ignored.
        if (!InChangingProcess()) return;

        Layer2Id wireId = wire.Id;
        var lineWidth = wire.LineWidth;

        // Both end points of every segment are recorded. Points shared by neighbouring segments
        // are deduplicated by AddIfNotExists on the same wire key.
        foreach (var segment in wire.GetSegments(true))
        {
            var segmentId = segment.Id;
            ChangedConnectionsMap.AddIfNotExists(wireId, new ConnectionInfo(segment.GetPoint1(), wireId, segmentId, lineWidth), out _);
            ChangedConnectionsMap.AddIfNotExists(wireId, new ConnectionInfo(segment.GetPoint2(), wireId, segmentId, lineWidth), out _);
        }
    }
}
