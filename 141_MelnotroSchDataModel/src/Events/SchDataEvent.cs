/*
 * Base type shared by every event here; it holds no state.
 */
using Melnotro.Sch.DataModel.Events.Interfaces;

namespace Melnotro.Sch.DataModel.Events;

public class SchDataEvent : ISchDataEvent
{
    public SchDataEvent() : base()
    {
    }
}
