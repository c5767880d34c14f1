using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Transactions;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.UndoRedo;
using Melnotro.Infrastructure.Validation;

namespace Melnotro.Infrastructure.Data
{
    /// <summary>
    /// Base of the data sources whose data context is changed in transactions. The context is
    /// watched by the graph tracker the source makes (<see cref="CreateDataContextTracker"/>); each
    /// change goes into <see cref="DataStateTracker"/> (all changes since the last reset, behind
    /// <see cref="HasChanges"/>) and into the open transaction. When the outermost scope of a
    /// transaction is disposed after every scope of it completed, the transaction commits: the
    /// context is validated (<see cref="ValidateDataContext"/>; an exception rolls back), the change
    /// messages are collected (<see cref="CollectDataChangeMessages"/>), the changes become a step
    /// of the undo recorder that has an open scope on this thread (when the source records undo),
    /// <see cref="OnAfterCommit"/> runs and the messages are sent. Otherwise the changes are taken
    /// back. Scopes opened with <see cref="TransactionScopeOption.Required"/> join the open
    /// transaction; the other options open a transaction of their own.
    /// </summary>
    public abstract class TransactionalDataSourceBase : INotifyPropertyChanged
    {
        private readonly Stack<Transaction> transactions = new Stack<Transaction>();
        private readonly bool recordUndo;
        private bool hasChanges;
        private bool reverting;
        private bool replaying;

        protected TransactionalDataSourceBase(IMessenger messenger, bool recordUndo)
        {
            Messenger = messenger;
            this.recordUndo = recordUndo;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected IMessenger Messenger { get; }

        protected object DataContext { get; private set; }

        protected ObjectGraphTracker DataContextTracker { get; private set; }

        /// <summary>True while an undo or redo replays changes (the transaction of the replay commits).</summary>
        protected bool IsReplaying => replaying;

        /// <summary>The changes of the data context since the last <see cref="ResetChanges"/>.</summary>
        public ObjectStateTracker DataStateTracker { get; } = new ObjectStateTracker();

        /// <summary>The validation annotations the source keeps for its objects.</summary>
        public ValidationResult ValidationResult { get; } = new ValidationResult(Enumerable.Empty<ValidationAnnotation>());

        /// <summary>True when the data context differs from what it was at the last reset.</summary>
        public bool HasChanges
        {
            get => hasChanges;
            private set
            {
                if (hasChanges == value)
                    return;
                hasChanges = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(HasChanges)));
            }
        }

        /// <summary>Makes the data context and its tracker (<see cref="InitializeCore"/>).</summary>
        protected void Initialize()
        {
            InitializeCore();
        }

        protected virtual void InitializeCore()
        {
            DataContext = CreateDataContext();
            DataContextTracker = CreateDataContextTracker();
            DataContextTracker.ObjectEntered += obj => Route(tracker => tracker.ObjectEntered(obj), null);
            DataContextTracker.ObjectLeft += obj => Route(tracker => tracker.ObjectLeft(obj), null);
            DataContextTracker.DataChanged += change => Route(tracker => tracker.Record(change), change);
        }

        protected abstract object CreateDataContext();

        protected abstract ObjectGraphTracker CreateDataContextTracker();

        /// <summary>
        /// Opens a scope: with <see cref="TransactionScopeOption.Required"/> it joins the open
        /// transaction if there is one, otherwise it opens a new transaction.
        /// </summary>
        public IDataTransactionScope BeginScope(object context, TransactionScopeOption scopeOption)
        {
            if (scopeOption == TransactionScopeOption.Required && transactions.Count > 0)
                return new Scope(this, transactions.Peek(), false);
            var transaction = new Transaction();
            transactions.Push(transaction);
            return transaction.OuterScope = new Scope(this, transaction, true);
        }

        /// <summary>The changes made so far in the transaction of the scope.</summary>
        protected ObjectStateTracker GetScopeDataStateTracker(IDataTransactionScope scope) =>
            ((Scope)scope).Transaction.StateTracker;

        /// <summary>Forgets the changes: the data context as it is now is where the next changes start.</summary>
        public void ResetChanges()
        {
            DataStateTracker.Reset();
            HasChanges = false;
        }

        /// <summary>Checks the data context before a transaction commits; an exception rolls it back.</summary>
        protected virtual void ValidateDataContext(IDataTransactionScope scope)
        {
        }

        /// <summary>Adds the messages that tell about the changes of a committing transaction.</summary>
        protected virtual void CollectDataChangeMessages(ObjectStateTracker dataStateTracker, List<IMessage> dataChangeMessages)
        {
        }

        /// <summary>Runs when a transaction has committed, before its messages are sent.</summary>
        protected virtual void OnAfterCommit(IDataTransactionScope scope)
        {
        }

        private void Route(Action<ObjectStateTracker> record, DataChange change)
        {
            record(DataStateTracker);
            if (!reverting && transactions.Count > 0)
            {
                var transaction = transactions.Peek();
                record(transaction.StateTracker);
                if (change != null)
                    transaction.Changes.Add(change);
            }
            else if (!reverting)
            {
                HasChanges = DataStateTracker.HasAffectedObjects();
            }
        }

        private void EndTransaction(Transaction transaction)
        {
            if (transactions.Count == 0 || transactions.Peek() != transaction)
                throw new InvalidOperationException("Data transaction scopes must be disposed in the reverse order they were opened.");
            if (transaction.Doomed)
            {
                transactions.Pop();
                RollBack(transaction);
                return;
            }

            try
            {
                ValidateDataContext(transaction.OuterScope);
            }
            catch
            {
                transactions.Pop();
                RollBack(transaction);
                throw;
            }
            transactions.Pop();

            var messages = new List<IMessage>();
            CollectDataChangeMessages(transaction.StateTracker, messages);
            if (recordUndo && !replaying && transaction.Changes.Count > 0)
                UndoRecorder.Active?.AddUnit(new DataUndoUnit(this, transaction.Changes));
            HasChanges = DataStateTracker.HasAffectedObjects();
            OnAfterCommit(transaction.OuterScope);
            HasChanges = DataStateTracker.HasAffectedObjects();
            foreach (var message in messages)
                Send(message);
        }

        private void RollBack(Transaction transaction)
        {
            reverting = true;
            try
            {
                for (var i = transaction.Changes.Count - 1; i >= 0; i--)
                    transaction.Changes[i].Revert();
            }
            finally
            {
                reverting = false;
            }
            HasChanges = DataStateTracker.HasAffectedObjects();
        }

        /// <summary>Takes changes back (undo) or does them again (redo), in a transaction of their own.</summary>
        private void Replay(IReadOnlyList<DataChange> changes, bool undo)
        {
            replaying = true;
            try
            {
                using (var scope = BeginScope(null, TransactionScopeOption.RequiresNew))
                {
                    if (undo)
                        for (var i = changes.Count - 1; i >= 0; i--)
                            changes[i].Revert();
                    else
                        foreach (var change in changes)
                            change.Apply();
                    scope.Complete();
                }
            }
            finally
            {
                replaying = false;
            }
        }

        private static readonly MethodInfo SendMethod = typeof(IMessenger).GetMethods()
            .Single(m => m.Name == nameof(IMessenger.Send) && m.GetParameters().Length == 1);

        /// <summary>Sends the message as its own type, so the recipients registered for that type get it.</summary>
        private void Send(IMessage message)
        {
            if (Messenger == null || message == null)
                return;
            try
            {
                SendMethod.MakeGenericMethod(message.GetType()).Invoke(Messenger, new object[] { message });
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        private sealed class Transaction
        {
            public readonly List<DataChange> Changes = new List<DataChange>();
            public readonly ObjectStateTracker StateTracker = new ObjectStateTracker();
            public readonly Dictionary<string, object> Items = new Dictionary<string, object>();
            public Scope OuterScope;
            public bool Doomed;
        }

        private sealed class Scope : IDataTransactionScope
        {
            private readonly TransactionalDataSourceBase source;
            private bool completed;
            private bool disposed;

            public Scope(TransactionalDataSourceBase source, Transaction transaction, bool isOuter)
            {
                this.source = source;
                Transaction = transaction;
                IsOuter = isOuter;
            }

            public Transaction Transaction { get; }

            public bool IsOuter { get; }

            public IDictionary<string, object> Items => Transaction.Items;

            public void Complete()
            {
                if (disposed)
                    throw new ObjectDisposedException(nameof(IDataTransactionScope));
                completed = true;
            }

            public void Dispose()
            {
                if (disposed)
                    return;
                disposed = true;
                if (!completed)
                    Transaction.Doomed = true;
                if (IsOuter)
                    source.EndTransaction(Transaction);
            }
        }

        private sealed class DataUndoUnit : IUndoUnit
        {
            private readonly TransactionalDataSourceBase source;
            private readonly List<DataChange> changes;

            public DataUndoUnit(TransactionalDataSourceBase source, List<DataChange> changes)
            {
                this.source = source;
                this.changes = changes;
            }

            public void Undo() => source.Replay(changes, undo: true);

            public void Redo() => source.Replay(changes, undo: false);
        }
    }
}
