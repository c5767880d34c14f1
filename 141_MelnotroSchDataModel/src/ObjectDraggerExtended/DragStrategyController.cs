using Melnotro.Sch.DataModel.ObjectDraggerExtended.DragGrouping;
using Melnotro.Sch.DataModel.ObjectDraggerExtended.DragMovedObjectProvider;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.ObjectDraggerExtended;

using EngineObjects.Interfaces;
using ObjectDraggerExtended.DragStrategies;
using Interfaces;

/// <summary>
/// Chooses the net grouping and the moved-object provider for a drag. A forced choice wins over the
/// strategy-based one, which wins over native, and the strategy-based choice applies only while
/// enabled.
/// </summary>
public class DragStrategyController
{
    private const int PartialWireStrategy = 1;
    private const int HeadAndTailStrategy = 2;

    private readonly DragStrategyContext context;
    
    /// <summary>
    /// Keyed by the strategy constants. Order matters: in DragPreprocess the partial-wire strategy
    /// runs before head-and-tail.
    /// </summary>
    private readonly Dictionary<int, IDragStrategy> strategies;

    private bool isEnabled;
    private bool forceEnabled;
    
    /// <summary>
    /// Tracks the previous enabled state so the selection is cleared only on a true-to-false
    /// transition, not on every call with false.
    /// </summary>
    private bool prevIsEnabled;
    
    // state inventory for INetGrouping implementation
    private INetGrouping strategyBasedNetGrouping;
    private INetGrouping? forcedGroup;
    private readonly NativeNetGrouping nativeGrouping;
    private readonly WindRoseNetGrouping windRoseNetGrouping;

    // state inventory for IMovedObjectProvider implementation
    private IMovedObjectProvider strategyBasedMovedObjects;
    private IMovedObjectProvider? forcedMovedObjectProvider;
    private readonly NativeMovedObjectProvider nativeMovedObjectProvider;
    private readonly StrategyContextMovedObjectProvider strategyContextMovedObjectProvider;

    public IDragStrategyContext Context => context;
    public bool IsEnabled => isEnabled || forceEnabled;

    public INetGrouping NativeGrouping => nativeGrouping;
    
    /// <summary>
    /// This method provides net grouping mechanism using a combination of native functions and custom strategies
    /// It picks the native net grouping tool or the windRoseNetGrouping one based on the active strategy state
    /// </summary>
    public INetGrouping NetGroupingProvider()
        => forcedGroup != null
            ? forcedGroup
            : IsEnabled ? strategyBasedNetGrouping : NativeGrouping;

    public IMovedObjectProvider NativeMovedObjects => nativeMovedObjectProvider;

    /// <summary>
    /// This method provides the MovedObject list using a combination of native functions and custom strategies
    /// If the StrategyController is enabled and the context is valid, the strategyBased object list will be returned
    /// Otherwise it will return the native one
    /// </summary>
    public IMovedObjectProvider MovedObjectProvider()
        => forcedMovedObjectProvider != null
            ? forcedMovedObjectProvider
            : IsEnabled && IsValid ? strategyBasedMovedObjects : NativeMovedObjects;
    
    public bool IsValid => context.IsValid;
    public bool IsObjectSelectorActive { get; private set; }
    
    public DragStrategyController()
    {
        context = new DragStrategyContext();
        strategies = new()
        {
            { PartialWireStrategy, new PartiallySelectedWiresStrategy() },
            { HeadAndTailStrategy, new ExtendMovedByHeadsAndTailsStrategy() },
        };
        nativeGrouping = new NativeNetGrouping();
        windRoseNetGrouping = new WindRoseNetGrouping
        {
            IsHalfBendEnabled = true,
        };
        // Starts as native until DragPreprocess picks a strategy-based implementation.
        strategyBasedNetGrouping = nativeGrouping;
        nativeMovedObjectProvider = new NativeMovedObjectProvider();
        strategyContextMovedObjectProvider = new StrategyContextMovedObjectProvider(context);
        // Also native until the first DragPreprocess call.
        strategyBasedMovedObjects = nativeMovedObjectProvider;
    }
    internal void SetIsEnabled(bool toSet)
    {
        isEnabled = toSet;
        
        if (prevIsEnabled && !isEnabled)
        {
            context.DeSelectAll();
        }

        prevIsEnabled = isEnabled;
    }
    
    public void SetObjectSelectorState(bool isActive) => IsObjectSelectorActive = isActive;
    public void DeSelectAll() => context.DeSelectAll();
    
    /// <summary>
    /// The selection is recorded only while the controller is enabled and the object selector is
    /// active; otherwise this returns false.
    /// </summary>
    public bool AddOrRemoveSelection(IGraphicalObject? graphicalObject, bool isInside, bool isTouching)
        => IsEnabled && IsObjectSelectorActive && context.AddOrRemoveSelection(graphicalObject, isInside, isTouching);
    
    /// <summary>
    /// If the selection order wasn't picked up by the StrategyController at the least at the preSelection stage, 
    /// this method can be used to add the selection
    /// before starting the drag  
    /// </summary>
    public bool AddSelectedIfNotAddedPreviously(IGraphicalObject? graphicalObject)
    {
        if (!IsEnabled || !IsObjectSelectorActive)
        {
            return false;
        }
        
        // A second call for the same object returns false and does not toggle the selection.
        return !context.Contains(graphicalObject) && context.AddOrRemoveSelection(graphicalObject, false);
    }
    
    public void DragPreprocess(IGraphicalObject? aObjectToMove, bool isSingleDrag)
    {
        if (!IsEnabled)
        {
            return;
        }
        
        var contextState = context.EvaluateSelectionBeforeDrag(aObjectToMove, isSingleDrag);
        // Hook collection is cleared and both strategies are reapplied only when the selection
        // changed or this is the first drag. Otherwise the earlier results are reused.
        if (contextState.IsSelectionChanged || contextState.IsFirstDrag)
        {
            context.ClearMovedStaggerHooks();
            strategies[PartialWireStrategy].Apply(context);
            strategies[HeadAndTailStrategy].Apply(context);
        }

        // Once preprocessing has run, the context-based object list is used, though
        // MovedObjectProvider still falls back to native when the context is invalid.
        strategyBasedMovedObjects = strategyContextMovedObjectProvider;
        // A single dragged wire always uses native grouping.
        if (isSingleDrag && aObjectToMove is IWire)
        {
            strategyBasedNetGrouping = nativeGrouping;
            return;
        }

        // Native grouping is used whenever a strategy recorded stagger hooks; otherwise wind-rose
        // grouping is used.
        strategyBasedNetGrouping = context.MovedStaggerHooks?.Any() == true
            ? nativeGrouping
            : windRoseNetGrouping;
    }
    
    /// <summary>
    /// One-way switch with no reset; IsEnabled stays true from then on.
    /// </summary>
    internal void ForceEnabled()
        => forceEnabled = true;
    
    internal void ForceNetGrouping(INetGrouping setForcedGroup)
        => forcedGroup = setForcedGroup;
    
    internal void ForceMovedObjectProvider(IMovedObjectProvider setMovedObjectProvider)
        => forcedMovedObjectProvider = setMovedObjectProvider;
}
