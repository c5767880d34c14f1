/*
 * Chooses the net grouping, moved-object and collision detection providers the stagger engine
 * uses. When a drag strategy controller is given, its grouping and moved-object factories are
 * reused and collision detection can be switched on. Without a controller, native providers are
 * created and collision detection starts off. Consumers read the factories and
 * CollisionElementProvider, whose result depends on the current flag.
 */
using System;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.ObjectDraggerExtended;
using Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance;
using Melnotro.Sch.DataModel.ObjectDraggerExtended.CollisionAvoidance.DragGeometry;
using Melnotro.Sch.DataModel.ObjectDraggerExtended.DragGrouping;
using Melnotro.Sch.DataModel.ObjectDraggerExtended.DragMovedObjectProvider;


namespace Melnotro.Sch.DataModel.ObjectDragger;

public class StaggerEngineProviders
{
    private ICollisionDetection collisionElementProvider;

    public Func<INetGrouping> NetGroupingProvider { get; private set; }

    public Func<IMovedObjectProvider> MovedObjectProvider { get; private set; }

    /// <summary>
    /// The setter is public. In the native branch no provider is held, so turning the flag on there
    /// still makes CollisionElementProvider return null.
    /// </summary>
    public bool IsCollisionDetectionEnabled { get; set; }

    /// <summary>
    /// Yields the provider only while the flag is true. With the flag off it returns null even
    /// though a provider is stored.
    /// </summary>
    public ICollisionDetection? CollisionElementProvider => IsCollisionDetectionEnabled ? collisionElementProvider : null;

    public StaggerEngineProviders(DragStrategyController dragStrategy,
        bool? isCollisionDetectionEnabled = null, ICollisionDetection? collisionProvider = null)
    {
        if (dragStrategy != null)
        {
            NetGroupingProvider = dragStrategy.NetGroupingProvider;
            MovedObjectProvider = dragStrategy.MovedObjectProvider;
            IsCollisionDetectionEnabled = isCollisionDetectionEnabled ?? false;
            // A DocumentCollisionDetection is created when none is passed, so the field is never
            // null on this branch.
            collisionElementProvider = collisionProvider ?? new DocumentCollisionDetection();
        }
        else
        {
            // Each factory closes over one instance, so every call returns that same object rather
            // than a new one.
            var nativeGrouping = new NativeNetGrouping();
            NetGroupingProvider = () => nativeGrouping;
            var nativeMovedObjects = new NativeMovedObjectProvider();
            MovedObjectProvider = () => nativeMovedObjects;
        }
    }
}
