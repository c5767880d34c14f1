/*
 * Extension helpers around ICommandContext and command containers. DoInTransaction wraps an action
 * in begin and commit, and on any exception rolls back and rethrows. The Execute overloads skip
 * null or empty input and report whether anything was sent to the context. Expand flattens nested
 * containers depth-first, and ContainsRegularCommands uses it to decide whether anything other
 * than after-commit commands is present; CommandContext uses that answer to decide whether a
 * transaction earns an undo entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Helpers;

namespace Melnotro.Infrastructure.Commands.Implementation;

public static class CommandHelper
{
    public static void DoInTransaction(this ICommandContext context, Action action)
    {
        context.BeginTransaction();
        try
        {
            action();
            context.CommitTransaction();
        }
        catch
        {
            context.RollbackTransaction();
            throw;
        }
    }

    public static bool DoInTransaction(this ICommandContext context, Func<bool> action)
    {
        context.BeginTransaction();
        try
        {
            // The result is returned only after a successful commit; an exception from the action
            // or from the commit triggers rollback.
            var result = action();
            context.CommitTransaction();
            return result;
        }
        catch
        {
            context.RollbackTransaction();
            throw;
        }
    }

    public static bool Execute(this ICommand? command, ICommandContext commandContext)
    {
        if (command == null)
        {
            return false;
        }

        commandContext.Execute(command);

        return true;
    }

    public static bool Execute(this IEnumerable<ICommand>? commands, ICommandContext commandContext)
    {
        // The sequence is materialized once, so it is enumerated only once before the emptiness
        // check and execution.
        var cmds = commands?.ToArray();

        if (cmds.IsNullOrEmpty())
        {
            return false;
        }

        commandContext.Execute(cmds);

        return true;
    }

    public static IEnumerable<ICommand?> Expand(this IEnumerable<ICommand?> commands)
    {
        foreach (var cmd in commands)
        {
            // Containers are replaced by their leaves, recursively. For example, [A, Multi[B,
            // Multi[C]], D] yields A, B, C, D, and an empty container yields nothing. Null entries
            // are not containers and are yielded as they are.
            if (cmd is ICommandContainer container)
            {
                foreach (var c in Expand(container.Commands))
                {
                    yield return c;
                }
                continue;
            }

            yield return cmd;
        }
    }

    public static IEnumerable<ICommand?> ExpandCommands(this ICommandContainer container)
    {
        return Expand(container.Commands);
    }

    public static bool ContainsRegularCommands(this IEnumerable<ICommand?> commands)
    {
        // True if any leaf is not IAfterCommitCommand, so a null leaf counts as regular. An empty
        // sequence gives false.
        return Expand(commands).Any(c => c is not IAfterCommitCommand);
    }

    public static bool ContainsRegularCommands(this ICommandContainer container)
    {
        return container.Commands.ContainsRegularCommands();
    }

    public static void AddIfNotNullOrEmpty(this MultiCommand multiCommand, ICommand?[]? commands)
    {
        // Null or empty arrays are skipped.
        if (!commands.IsNullOrEmpty())
        {
            multiCommand.AddCommands(commands);
        }
    }
}
