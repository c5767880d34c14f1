/*
 * Holds a flag that DeclareBlock raises and Dispose clears, so a using block marks a span where
 * events count as blocked.
 */
using System;

namespace Melnotro.Edp.ComponentSearch.View.Utils;

public class EventsBlocker : IDisposable
{
    internal bool EventsBlocked { get; private set; }

    public EventsBlocker DeclareBlock()
    {
        EventsBlocked = true;
        return this;
    }

    public void Dispose()
    {
        EventsBlocked = false;
    }
}
