/*
 * Keeps its target only through a weak reference and gives the base a null target. Execute and
 * Rollback do nothing once the target has been collected.
 */
using System;

namespace Melnotro.Infrastructure.Commands.Implementation
{
  public class SimpleWeakCommand<TTarget> : SimpleCommand<TTarget>
    where TTarget : class
  {
    private readonly WeakReference<TTarget> targetRef;

    public SimpleWeakCommand(TTarget target, Action<TTarget> executeAction, Action<TTarget> rollbackAction = null)
      : base(default(TTarget), executeAction, rollbackAction)
    {
      this.targetRef = new WeakReference<TTarget>(target);
    }

      /// <summary>
      /// Resolved again on each read, so the result is null after collection.
      /// </summary>
      protected override TTarget Target => targetRef.TryGetTarget(out TTarget target) ? target : default(TTarget);

    public override void Execute()
    {
      if (Target is null)
        return;

      base.Execute();
    }

    public override void Rollback()
    {
      if (Target is null)
        return;

      base.Rollback();
    }
  }
}
