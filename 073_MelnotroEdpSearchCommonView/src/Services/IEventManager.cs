namespace Melnotro.Edp.Search.Common.View.Services;

/// <summary>
/// Named events of a search view: handlers registered under a name run when it is raised, unless
/// the name is frozen.
/// </summary>
public interface IEventManager
{
    void RegisterEventHandler(string eventId, Func<Task> handler);

    /// <summary>
    /// The handler runs the given time after the event is raised, once for events raised again
    /// within that time.
    /// </summary>
    void RegisterEventHandlerDelayed(string eventId, Func<Task> handler, int delayMilliseconds);

    void UnregisterEventHandler(string eventId, Func<Task> handler);

    /// <summary>Completes when the handlers of the event's last raise have run.</summary>
    Task WaitForEventProcessingFinished(string eventId);

    Task RaiseEvent(string eventId);

    void Freeze(string eventId);

    void Unfreeze(string eventId);
}
