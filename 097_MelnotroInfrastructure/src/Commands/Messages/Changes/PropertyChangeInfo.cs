/*
 * Abstract base for change records and their per-key containers. Each record carries a tag, can
 * clone itself, inverted when replayed by undo, and creates a container matching its own concrete
 * type.
 */
using System.Collections.Generic;
using Melnotro.Infrastructure.Commands.Implementation;

namespace Melnotro.Infrastructure.Commands.Messages.Changes;

public abstract class PropertyChangeInfo
{
    public OperationTag Tag { get; }

    public abstract PropertyChangeInfo Clone(bool isInverted);
    public abstract PropertyChangeInfos CreateInfos();

    public PropertyChangeInfo(OperationTag tag)
    {
        Tag = tag;
    }
}

public abstract class PropertyChangeInfos
{
    public abstract void Add(PropertyChangeInfo info);
    public abstract IEnumerable<PropertyChangeInfo> Infos { get; }
}
