/*
 * Event data carrying the session ID from before and after a live-session change. Both properties
 * stay settable after construction.
 */
using System;

namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;

public class LiveSessionUpdatedEventArgs: EventArgs
{
    public string OldLiveSessionId { get; set; }

    public string NewLiveSessionId { get; set; }

    public LiveSessionUpdatedEventArgs(string oldLiveSessionId, string newLiveSessionId)
    {
        OldLiveSessionId = oldLiveSessionId;
        NewLiveSessionId = newLiveSessionId;
    }
}
