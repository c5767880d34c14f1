/*
 * Tags a weak-target command as before-commit. Unlike after-commit commands,
 * ContainsRegularCommands counts it as regular, so on its own it still makes a transaction
 * undoable.
 */
using System;
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Infrastructure.Commands.Implementation;

public class BeforeCommitCommand<TTarget> : SimpleWeakCommand<TTarget>, IBeforeCommitCommand where TTarget : class
{
    public BeforeCommitCommand(TTarget target, Action<TTarget> executeAction, Action<TTarget>? rollbackAction = null)
        : base(target, executeAction, rollbackAction)
    {

    }
}
