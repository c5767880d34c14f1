/*
 * Declares a drag strategy that applies to a context and returns a DragStrategyResult. The context
 * holds the main and other moved objects, the stagger hooks and the staggered wires. Through the
 * context, a strategy can change the selection, evaluate it before a drag starting from the hit
 * object, and record or clear moved stagger hooks.
 */
using System.Collections.Generic;
using Melnotro.Sch.DataModel.ObjectDraggerExtended;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Interfaces;

public interface IDragStrategyContext
{
    bool IsValid { get; }
    IGraphicalObject MainMovedObject { get; }
    IReadOnlyCollection<IGraphicalObject> MovedObjects { get; }
    IReadOnlyCollection<IWire> MovedStaggerHooks { get; }
    IReadOnlyCollection<IWire> StaggeredWires { get; }
    IReadOnlyCollection<StaggeredWire> StaggeredWiresExt { get; }
    IReadOnlyCollection<StaggeredWire> Centipedes { get; }
    bool AddOrRemoveSelection(IGraphicalObject graphicalObject, bool isInside, bool isTouching);
    bool AddOrRemoveSelection(IGraphicalObject graphicalObject, bool isStaggeredWire);
    bool RemoveSelection(IGraphicalObject graphicalObject);
    void DeSelectAll();
    DragStrategyResult EvaluateSelectionBeforeDrag(IGraphicalObject hitObject, bool isSingleDrag);
    void AddMovedStaggerHook(IWire toAdd);
    void ClearMovedStaggerHooks();
}

public interface IDragStrategy
{
    DragStrategyResult Apply(IDragStrategyContext context);
}
