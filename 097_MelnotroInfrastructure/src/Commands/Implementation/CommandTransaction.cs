/*
 * Runs a container's commands as one transaction in phases and can undo what it ran. For the Undo
 * kind the constructor swaps the delegates, so running a command calls its Rollback and undoing
 * calls its Execute. Prepare locks the transaction, expands the container (reversed for Undo) and
 * sorts the commands into before-commit, after-commit and regular lists. The three Execute methods
 * then run those lists. Prepare must come first: before it the lists are null and nothing runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Helpers;

namespace Melnotro.Infrastructure.Commands.Implementation
{
  public class CommandTransaction
  {
    private readonly Action<ICommand> executeCommandAction;
    private readonly Action<ICommand> rollbackCommandAction;
    /// <summary>
    /// Holds only the commands that finished without throwing, in run order. Rollback reverses and
    /// clears it.
    /// </summary>
    private readonly List<ICommand> executedCommands = new List<ICommand>();
    private readonly IComponentCompositionService compositionService;

    public CommandTransaction(ICommandContainer commandsForExecute, TransactionKind kind, IComponentCompositionService compositionService)
    {
      this.compositionService = compositionService;
      CommandsForExecute = commandsForExecute;
      Kind = kind;

      if (ReverseExecution)
      {
        executeCommandAction = c => c.Rollback();
        rollbackCommandAction = c => c.Execute();
      }
      else
      {
        executeCommandAction = c => c.Execute();
        rollbackCommandAction = c => c.Rollback();
      }
    }

    public ICommandContainer CommandsForExecute { get; }
    public TransactionKind Kind { get; }
    bool ReverseExecution => Kind == TransactionKind.Undo;

    private bool isLocked;
    /// <summary>
    /// Lock checks before setting, so a second Prepare call throws and sorting happens once per
    /// transaction.
    /// </summary>
    private void Lock()
    {
      CheckIsLocked();
      isLocked = true;
    }

    public void CheckIsLocked()
    {
      if (isLocked)
        throw new Exception("Transaction is locked.");
    }

    /// <summary>
    /// The lock is not checked here. A command added after Prepare is not in any list, so it does
    /// not run.
    /// </summary>
    public void AddCommand(ICommand command)
    {
      CommandsForExecute.Add(command);
    }

    private void Execute(ICommand command)
    {
      // Imports are filled just before the command runs. A null composition service skips this
      // step.
      compositionService?.SatisfyImportsOnce(command);

      try
      {
        executeCommandAction(command);
        // A command is recorded only after it succeeds, so a command that throws is not rolled
        // back later. Its exception is wrapped with the command's type.
        executedCommands.Add(command);
      }
      catch (Exception ex)
      {
        throw new CommandExecutionException($"Command Execution Exception: {command.GetType()}", ex);
      }
    }

    private void Execute(IEnumerable<ICommand> commands)
    {
      // A null list means no commands of that phase exist, or Prepare has not run yet. It is a
      // no-op.
      if (commands == null)
        return;

      foreach (var command in commands)
      {
        Execute(command);
      }
    }

    private List<IBeforeCommitCommand> beforeCommitCommands;
    private List<IAfterCommitCommand> afterCommitCommands;
    private List<ICommand> regularCommands;

    public void ExecuteBeforeCommitCommands()
    {
      Execute(beforeCommitCommands);
    }
    public void ExecuteAfterCommitCommands()
    {
      Execute(afterCommitCommands);
    }
    public IEnumerable<ICommand> RegularCommands => regularCommands ?? Enumerable.Empty<ICommand>();
    public void ExecuteRegularCommands()
    {
      Execute(regularCommands);
    }

    /// <summary>
    /// The list is created on first use and passed by ref, so the field itself receives the new
    /// list.
    /// </summary>
    private void AddCommandToList<TCommand>(TCommand command, ref List<TCommand> list)
    {
      if (list == null)
        list = new List<TCommand>();
      list.Add(command);
    }

    public void Prepare()
    {
      Lock();

      var commands = ReverseExecution ? CommandHelper.ExpandCommands(CommandsForExecute).Reverse().ToArray() : CommandHelper.ExpandCommands(CommandsForExecute).ToArray();
      foreach (var command in commands)
      {
        // The before-commit check comes first, so a command that implements both interfaces runs
        // only in the before-commit phase.
        if (command is IBeforeCommitCommand beforeCommitCommand)
          AddCommandToList(beforeCommitCommand, ref beforeCommitCommands);
        else if (command is IAfterCommitCommand afterCommitCommand)
          AddCommandToList(afterCommitCommand, ref afterCommitCommands);
        else
          AddCommandToList(command, ref regularCommands);
      }
    }

    public void Rollback()
    {
      // The snapshot is taken before clearing, so a second Rollback finds nothing. For example,
      // executed A, B, C are undone as C, B, A.
      ICommand[] executedCommandsList = executedCommands.Reverse<ICommand>().ToArray();
      executedCommands.Clear();

      executedCommandsList.Foreach(rollbackCommandAction);
    }
  }

  public class CommandExecutionException : Exception
  {
    public CommandExecutionException(string message, Exception innerException)
      : base(message, innerException)
    { }
  }
}
