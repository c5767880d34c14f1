/*
 * Keeps named events, each with an ordered list of async handlers, and runs that list in sequence
 * when the event is raised. A delayed registration wraps its handler in a debouncer, and the
 * wrapper map lets Unregister find that wrapper by the original handler. The task of the latest
 * raise of each event is kept so that callers can await it.
 */
namespace Melnotro.Edp.Search.Common.View.Services;

/// <summary>
/// Runs the handlers of a raised event one after another, in the order they were registered. An
/// event raised while frozen runs nothing; freezes nest, so each Freeze needs its Unfreeze.
/// </summary>
public class EventManager : IEventManager
{
    private readonly Dictionary<string, List<Func<Task>>> handlers = new();
    private readonly Dictionary<string, int> frozen = new();
    private readonly Dictionary<Func<Task>, Func<Task>> delayedWrappers = new();
    private readonly Dictionary<string, Task> processing = new();

    public void RegisterEventHandler(string eventId, Func<Task> handler)
    {
        if (!handlers.TryGetValue(eventId, out var eventHandlers))
        {
            handlers[eventId] = eventHandlers = new List<Func<Task>>();
        }

        eventHandlers.Add(handler);
    }

    public void RegisterEventHandlerDelayed(string eventId, Func<Task> handler, int delayMilliseconds)
    {
        // Shared by every call of this one wrapper. With a 300 ms delay and raises at 0 and 100
        // ms, the first call sees raised as 2, not 1, and skips, so the handler runs once, at 400
        // ms.
        int raised = 0;
        Func<Task> wrapper = async () =>
        {
            int mine = ++raised;
            // Because handlers run in sequence, later handlers of the same raise wait out this
            // delay too.
            await Task.Delay(delayMilliseconds);
            if (mine == raised)
            {
                await handler();
            }
        };
        delayedWrappers[handler] = wrapper;
        RegisterEventHandler(eventId, wrapper);
    }

    public void UnregisterEventHandler(string eventId, Func<Task> handler)
    {
        if (handlers.TryGetValue(eventId, out var eventHandlers))
        {
            eventHandlers.Remove(delayedWrappers.TryGetValue(handler, out var wrapper) ? wrapper : handler);
        }
    }

    public Task WaitForEventProcessingFinished(string eventId)
        => processing.TryGetValue(eventId, out var task) ? task : Task.CompletedTask;

    public Task RaiseEvent(string eventId)
    {
        if (frozen.TryGetValue(eventId, out var count) && count > 0 || !handlers.TryGetValue(eventId, out var eventHandlers))
        {
            return Task.CompletedTask;
        }

        // A copy, so handlers added or removed while this raise runs don't change it.
        var task = RunHandlersAsync(eventHandlers.ToList());
        processing[eventId] = task;
        return task;
    }

    private static async Task RunHandlersAsync(List<Func<Task>> eventHandlers)
    {
        foreach (var handler in eventHandlers)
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
