/*
 * Yields the moved objects recorded in a shared DragStrategyContext, then any stagger hooks the
 * strategies added. When the selection is not being moved and the main object is not in the
 * context's moved set, only the main object comes back.
 */
using System.Collections.Generic;
using Melnotro.Sch.DataModel.Interfaces;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.ObjectDraggerExtended.DragMovedObjectProvider;

public class StrategyContextMovedObjectProvider(DragStrategyContext context) : IMovedObjectProvider
{
    private readonly DragStrategyContext _context = context;

    public IEnumerable<IGraphicalObject> MovedObjects(
        ISchDocument document,
        IGraphicalObject mainObject,
        bool moveSelection)
    {
        if (!moveSelection && !this._context.MovedObjects.Contains(mainObject))
        {
            yield return mainObject;
            yield break;
        }
        // An invalid context yields nothing, even for a main object already in its moved set.
        if (!this._context.IsValid)
        {
            yield break;
        }
        foreach (var gr in this._context.MovedObjects)
        {
            yield return gr;
        }
        if (this._context.MovedStaggerHooks is null)
        {
            yield break;
        }
        foreach (IGraphicalObject hook in this._context.MovedStaggerHooks)
        {
            yield return hook;
        }
    }
}
