/*
 * Runs a delegate against a target on Execute and a second delegate on Rollback.
 */
using System;

namespace Melnotro.Infrastructure.Commands.Implementation
{
  public class SimpleCommand<TTarget> : CommandBase
    where TTarget : class
  {
    private readonly TTarget target;
    private readonly Action<TTarget> executeAction;
    private readonly Action<TTarget> rollbackAction;

    public SimpleCommand(TTarget target, Action<TTarget> executeAction, Action<TTarget> rollbackAction = null)
    {
      this.target = target;
      this.executeAction = executeAction;
      // With no rollback delegate, Rollback calls the execute delegate again.
      this.rollbackAction = rollbackAction ?? executeAction;
    }

    /// <summary>
    /// Virtual so a subclass can supply the target another way. The weak variant passes null here
    /// and overrides this getter.
    /// </summary>
    protected virtual TTarget Target => target;

    public override void Execute()
    {
      executeAction.Invoke(Target);
    }

    public override void Rollback()
    {
      rollbackAction.Invoke(Target);
    }
  }
}
