namespace Melnotro.Edp.Search.Common.View.Services;

/// <summary>
/// Named events of a search view: handlers registered under a name run when it is raised, unless
/// the name is frozen.
/// </summary>
public interface IEventManager
{
    void RegisterEventHandler(string eventId, Func<Task> handler);

    Task RaiseEvent(string eventId);

    void Freeze(string eventId);

    void Unfreeze(string eventId);
}
