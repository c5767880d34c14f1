namespace Melnotro.Edp.Search.Common.View.Services;

/// <summary>
/// Runs the handlers of a raised event one after another, in the order they were registered. An
/// event raised while frozen runs nothing; freezes nest, so each Freeze needs its Unfreeze.
/// </summary>
public class EventManager : IEventManager
{
    private readonly Dictionary<string, List<Func<Task>>> handlers = new();
    private readonly Dictionary<string, int> frozen = new();

    public void RegisterEventHandler(string eventId, Func<Task> handler)
    {
        if (!handlers.TryGetValue(eventId, out var list))
        {
            handlers[eventId] = list = new List<Func<Task>>();
        }

        list.Add(handler);
    }

    public async Task RaiseEvent(string eventId)
    {
        if (frozen.TryGetValue(eventId, out var count) && count > 0 || !handlers.TryGetValue(eventId, out var list))
        {
            return;
        }

        foreach (var handler in list.ToList())
        {
            await handler();
        }
    }

    public void Freeze(string eventId)
    {
        frozen.TryGetValue(eventId, out var count);
        frozen[eventId] = count + 1;
    }

    public void Unfreeze(string eventId)
    {
        if (frozen.TryGetValue(eventId, out var count) && count > 0)
        {
            frozen[eventId] = count - 1;
        }
    }
}
