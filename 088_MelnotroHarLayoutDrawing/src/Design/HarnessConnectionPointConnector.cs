/*
 * Holds a fixed snapshot of a layout connection-point connector: its id, the ids of the pins it
 * links, and whether it was auto-assigned. It is either read once from a data object or copied
 * from another connector.
 */
using Melnotro.Sch.Interfaces.Core.Harness;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using System.Diagnostics;

namespace Melnotro.Har.LayoutDrawing.Design;

[DebuggerDisplay("HarnessConnectionPointConnector ({Id})")]
public class HarnessConnectionPointConnector : IHarnessObject
{
    public Layer2Id Id { get; }
    public IReadOnlyList<Layer2Id> ConnectedPinsIds { get; }
    public bool IsAutoAssigned { get; }

    public HarnessConnectionPointConnector(Layer2Id id, ISchDataHarnessLayoutConnectionPointConnector dataObject)
    {
        Id = id;
        // Pin slots with a null or empty id are skipped. A data object with 4 slots, one of them
        // blank, yields 3 ids.
        var connectedPins = new List<Layer2Id>();
        for (int i = 0; i < dataObject.GetState_PinsCount(); ++i)
        {
            var pinId = dataObject.GetState_PinId(i);
            if (!string.IsNullOrEmpty(pinId))
            {
                connectedPins.Add(new Layer2Id(pinId));
            }
        }
        ConnectedPinsIds = connectedPins;
        IsAutoAssigned = dataObject.IsAutoAssigned;
    }

    public HarnessConnectionPointConnector(HarnessConnectionPointConnector harnessConnectionPointConnector)
    {
        Id = harnessConnectionPointConnector.Id;
        // The copy shares the source's pin-id list rather than building a new one.
        ConnectedPinsIds = harnessConnectionPointConnector.ConnectedPinsIds;
        IsAutoAssigned = harnessConnectionPointConnector.IsAutoAssigned;
    }

    public bool IsPartOfReuseBlock()
    {
        return false;
    }
}
