/*
 * Runs commands inside transactions and keeps undo and redo stacks of committed command
 * containers. BeginTransaction, CommitTransaction and RollbackTransaction nest through a level
 * counter: only the outermost begin creates a CommandTransaction, and only the outermost commit
 * executes it. A commit runs before-commit, regular and after-commit commands, then pushes the
 * container onto the undo stack, or into commandKeeper while BeginUpdate is collecting. Undo and
 * Redo replay a stored container as a transaction of kind Undo or Redo and move it to the opposite
 * stack. Begin, commit and rollback are broadcast through the document context, and registered
 * factories turn committed commands into change messages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Melnotro.Infrastructure.Commands.Interfaces;
using Melnotro.Infrastructure.Commands.Messages;
using Melnotro.Infrastructure.Commands.Messages.Changes;
using Melnotro.Infrastructure.Commands.Messages.Factories;
using Melnotro.Infrastructure.Commands.Messages.Infos;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Helpers;
using Melnotro.Infrastructure.Interfaces;
using Infrastructure.Messaging.Implementation;

namespace Melnotro.Infrastructure.Commands.Implementation;

public class CommandContext : ICommandContext
{
    /// <summary>
    /// Shared by all contexts; Interlocked.Increment gives each context a distinct Id, starting at
    /// 1, even when contexts are created on several threads.
    /// </summary>
    private static int contextIdCounter;
    private readonly IDocumentContext? documentContext;
    private readonly IComponentCompositionService compositionService;
    /// <summary>
    /// Nesting depth of BeginTransaction calls. For begin, begin, commit, commit: the first begin
    /// creates the transaction (level 1), the second only raises the level to 2, the first commit
    /// lowers it to 1, and only the second commit executes the commands.
    /// </summary>
    private int transactionLevel;
    private readonly Stack<ICommandContainer> redoStack = new Stack<ICommandContainer>();
    private readonly Stack<ICommandContainer> undoStack = new Stack<ICommandContainer>();
    private CommandTransaction? transaction;
    private readonly List<IMessageFactory> messageFactories = [];
    /// <summary>
    /// While non-null, finished transactions are appended here instead of being pushed onto the
    /// undo stack, and CanUndo and CanRedo report false.
    /// </summary>
    private ICommandContainer? commandKeeper;

    public CommandContext(IDocumentContext? documentContext, IComponentCompositionService compositionService)
    {
        Id = Interlocked.Increment(ref contextIdCounter);
        this.documentContext = documentContext;
        this.compositionService = compositionService;
    }

    public int Id { get; }

    private CommandTransaction Transaction
    {
        // The getter throws when no transaction is open, so the internal steps that use it must
        // run between a begin and a commit or rollback.
        get => transaction ?? throw new Exception("Transaction doesn't exist.");
        set => transaction = value;
    }

    public bool InTransaction => transaction != null;
    public TransactionKind TransactionKind => transaction?.Kind ?? TransactionKind.None;

    public void BeginTransaction()
    {
        transaction?.CheckIsLocked();
        if (transactionLevel == 0)
        {
            BeginTransactionInternal(new MultiCommand(), TransactionKind.Regular);
        }

        transactionLevel++;
    }

    public bool CanUndo => undoStack.Any() && commandKeeper == null;
    public bool CanRedo => redoStack.Any() && commandKeeper == null;

    /// <summary>
    /// Only the history is dropped; an open transaction and any collecting commandKeeper are left
    /// as they are.
    /// </summary>
    public void Clear()
    {
        undoStack.Clear();
        redoStack.Clear();
    }

    /// <summary>
    /// It is internal method for collecting one transaction from employee
    /// actions (<see cref="EndUpdate"/>)
    /// </summary>
    public void BeginUpdate()
    {
        // From here until EndUpdate, each outermost commit is appended to this container as its
        // own MultiCommand.
        commandKeeper = new MultiCommand();
    }

    /// <summary>
    /// End of it is internal method for collecting one transaction from employee
    /// actions.
    /// </summary>
    public void EndUpdate()
    {
        var commands = commandKeeper;
        // The keeper is cleared before the call, so AddUndoCommands pushes the collected commands
        // as a single undo entry instead of adding them back into the keeper.
        commandKeeper = null;

        AddUndoCommands(commands);
    }

    private void AddUndoCommands(ICommandContainer? commands)
    {
        // A container holding only after-commit commands produces no undo entry and leaves the
        // redo stack intact.
        if (!commands.ContainsRegularCommands())
        {
            return;
        }

        if (commandKeeper != null)
        {
            // Wrapping the commands in a new MultiCommand keeps each transaction a separate unit
            // inside the collected container.
            commandKeeper.Add(new MultiCommand(commands!.Commands));
            return;
        }

        undoStack.Push(commands);
        // New committed work makes the redo history invalid, so it is dropped.
        redoStack.Clear();
    }

    /// <summary>
    /// It is internal method for collecting one transaction from employee
    /// actions.
    /// </summary>
    public void MergeLastTwoUndoTransactions()
    {
        // Needs at least two entries, and does nothing while commands are being collected, because
        // CanUndo is then false.
        if (!CanUndo || undoStack.Count < 2)
        {
            return;
        }

        // The newest entry is removed and its commands are appended to the container beneath it,
        // leaving one entry that undoes both. The redo stack is not touched.
        var lastTransaction = undoStack.Pop();
        var before = undoStack.Peek();

        foreach (var lastCmd in lastTransaction.Commands)
        {
            before.Add(lastCmd);
        }
    }

    public void CommitTransaction()
    {
        // An inner commit only lowers the level; commands added at inner levels run when the
        // outermost commit is reached.
        if (transactionLevel > 1)
        {
            transactionLevel--;
            return;
        }

        // If this throws, the level is not lowered here. Callers such as Execute and
        // DoInTransaction then call RollbackTransaction, which resets the level to 0.
        var commands = CommitTransactionInternal();
        transactionLevel--;

        AddUndoCommands(commands);
    }

    public void Execute(ICommand command)
    {
        // Inside an open transaction the command is only queued; it runs when the outermost commit
        // executes the transaction.
        if (InTransaction)
        {
            AddCommand(command);
            return;
        }

        // Outside a transaction the command gets its own one-level transaction. On any failure,
        // that transaction is rolled back and the exception is rethrown.
        BeginTransaction();

        try
        {
            AddCommand(command);
            CommitTransaction();
        }
        catch
        {
            RollbackTransaction();
            throw;
        }
    }

    public void Execute(params ICommand[] commands)
    {
        // A null or empty array does nothing. Otherwise the commands are wrapped in one
        // MultiCommand so they run as a single unit.
        if (commands.IsNullOrEmpty())
        {
            return;
        }

        Execute(new MultiCommand(commands));
    }

    public void Execute(IEnumerable<ICommand> commands) => Execute(commands.ToArray());

    public void Redo()
    {
        // Stack.Pop throws InvalidOperationException on an empty stack, so callers should check
        // CanRedo first.
        var commands = redoStack.Pop();
        // The same container is executed again as a Redo transaction. The nesting level is not
        // raised, and BeginTransactionInternal throws if a transaction is already open.
        BeginTransactionInternal(commands, TransactionKind.Redo);

        try
        {
            CommitTransactionInternal();
        }
        catch
        {
            RollbackTransaction();
            throw;
        }

        // The container is pushed only after success; if execution fails, it is on neither stack.
        undoStack.Push(commands);
    }

    public void RegisterMessageFactory(IMessageFactory factory)
    {
        messageFactories.Add(factory);
    }

    public void UnregisterMessageFactory(IMessageFactory factory)
    {
        messageFactories.Remove(factory);
    }

    public void RollbackTransaction()
    {
        // A nested rollback only lowers the level; the outermost rollback later rolls back the
        // whole transaction.
        if (transactionLevel > 1)
        {
            transactionLevel--;
            return;
        }

        // The finally block clears the transaction, resets the level to 0 and sends the rollback
        // message, even if Rollback itself throws.
        try
        {
            Transaction.Rollback();
        }
        finally
        {
            // The kind is read before the transaction is cleared, because the Transaction getter
            // throws once it is null.
            var transactionKind = Transaction.Kind;
            Transaction = null!;
            transactionLevel = 0;

            documentContext?.SendMessageSafe<ICommandTransactionMessage>(
                      new CommandTransactionMessage(this, this, new RollbackTransactionInfo(transactionKind)));
        }

    }

    public void Undo()
    {
        var commands = undoStack.Pop();

        // Replays the stored container as an Undo transaction. SendOnCommitMessages then inverts
        // the change infos it reports.
        BeginTransactionInternal(commands, TransactionKind.Undo);
        try
        {
            CommitTransactionInternal();
        }
        catch
        {
            RollbackTransaction();
            throw;
        }

        redoStack.Push(commands);
    }

    private void AddCommand(ICommand command)
    {
        Transaction.AddCommand(command);
    }

    private void BeginTransactionInternal(ICommandContainer commandsForExecute, TransactionKind transactionKind)
    {
        if (InTransaction)
        {
            throw new Exception("Transaction already started.");
        }

        // The transaction is set before the begin message is sent, so listeners see InTransaction
        // as true.
        Transaction = new CommandTransaction(commandsForExecute, transactionKind, compositionService);

        documentContext?.SendMessageSafe<ICommandTransactionMessage>(
            new CommandTransactionMessage(this, this,
                new BeginTransactionInfo(Transaction.Kind)));
    }

    private ICommandContainer CommitTransactionInternal()
    {
        Transaction.Prepare();
        // If there are no regular commands, nothing is executed and no commit messages are sent,
        // but the container is still returned.
        if (Transaction.RegularCommands.Any())
        {
            // Order: before-commit commands, regular commands, commit messages, then after-commit
            // commands, which run after the messages have been sent.
            Transaction.ExecuteBeforeCommitCommands();
            Transaction.ExecuteRegularCommands();
            SendOnCommitMessages(Transaction.RegularCommands.ToArray(), Transaction.Kind);
            Transaction.ExecuteAfterCommitCommands();
        }

        var commands = Transaction.CommandsForExecute;
        // The transaction is cleared only on success; if a step throws, it stays set for
        // RollbackTransaction to use.
        Transaction = null!;

        return commands;
    }

    private void SendOnCommitMessages(ICommand[] commands, TransactionKind transactionKind)
    {
        if (documentContext == null)
        {
            return;
        }

        var message = new CommandTransactionMessage(this, this,
            new CommitTransactionInfo(transactionKind, commands.ContainsRegularCommands()));
        documentContext.SendMessageSafe<ICommandTransactionMessage>(message);

        var messageList = new MessageList();
        var objectPropertiesChanges = new ObjectsPropertiesChanges();

        // Only Undo inverts change infos, so for example an undone Add is reported as a Remove.
        // Regular and Redo transactions report changes as recorded.
        var isInverted = transactionKind == TransactionKind.Undo;

        foreach (var command in commands)
        {
            foreach (var factory in messageFactories)
            {
                // Every factory reports property changes for every command into one accumulator,
                // which groups them by object; one ObjectPropertiesChangeMessage is then built per
                // object.
                factory.GetCommandChanges(command, isInverted, objectPropertiesChanges.AddChange);
            }
        }

        foreach (var changes in objectPropertiesChanges.ObjectsChanges)
        {
            messageList.Add<IObjectPropertiesChangeMessage>(new ObjectPropertiesChangeMessage(this, changes.Key, changes.Value));
        }

        foreach (var command in commands)
        {
            foreach (var factory in messageFactories)
            {
                factory.GetCommandMessages(command, Id, isInverted, messageList);
            }
        }

        // Each factory that supplies a comparer removes duplicates across the whole message list,
        // including messages added by other factories.
        foreach (var factory in messageFactories)
        {
            var comparer = factory.GetMessageComparer();
            if (comparer != null)
            {
                messageList.Distinct(comparer);
            }
        }

        messageList.TypedMessages.Foreach(documentContext.SendTypedMessageSafe);

        // The after-commit message is sent only after all typed messages have been dispatched.
        message = new CommandTransactionMessage(this, this,
            new AfterCommitTransactionInfo(transactionKind, commands.ContainsRegularCommands()));
        documentContext.SendMessageSafe<ICommandTransactionMessage>(message);
    }
}
