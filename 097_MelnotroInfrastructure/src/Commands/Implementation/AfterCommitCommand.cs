/*
 * Tags a weak-target command as after-commit. ContainsRegularCommands ignores such commands, so a
 * transaction holding only these gets no undo entry.
 */
using System;
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Infrastructure.Commands.Implementation;

public class AfterCommitCommand<TTarget> : SimpleWeakCommand<TTarget>, IAfterCommitCommand where TTarget : class
{
    public AfterCommitCommand(TTarget target, Action<TTarget> executeAction, Action<TTarget>? rollbackAction = null)
        : base(target, executeAction, rollbackAction)
    {
    }
}
