/*
 * Checks TransactionalDataSourceBase through LibrarySource, which owns a Library of materials.
 * Each Edit runs in a data transaction scope. The tracker from CreateDataContextTracker records
 * changes, ValidateDataContext can veto the commit, and CollectDataChangeMessages turns recorded
 * state into messages sent through the messenger. A completed scope keeps its changes, and
 * HasChanges stays true until ResetChanges; an incomplete or invalid scope is rolled back. Edits
 * made inside an undo recorder scope are undone and redone as one step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Data;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.UndoRedo;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructure
{
    public class TransactionalDataSourceTests
    {
        public class Material : ObservableObject
        {
            private string name;

            public Material(int id) => Id = id;

            public int Id { get; }
            public string Name { get => name; set => SetAndNotify(ref name, value); }
            public ObservableDictionary<string, object> Properties { get; } = new ObservableDictionary<string, object>();
        }

        public class Library
        {
            public ObservableHashedList<int, Material> Materials { get; } = new ObservableHashedList<int, Material>(m => m.Id);
        }

        public class MaterialAdded : MessageBase
        {
            public MaterialAdded(object sender, int id) : base(sender) => Id = id;
            public int Id { get; }
        }

        public class LibrarySource : TransactionalDataSourceBase
        {
            /// <summary>
            /// Initialize runs in the constructor so that DataContext exists before the first Edit
            /// reads Library, which only casts it.
            /// </summary>
            public LibrarySource(IMessenger messenger) : base(messenger, true) => Initialize();

            public Library Library => (Library)DataContext;

            public void Edit(Action<Library> edit, bool complete = true)
            {
                // Required joins an enclosing transaction if there is one, else starts one.
                // Disposing without Complete rolls the work back, which the complete: false case
                // relies on.
                using (var scope = BeginScope(null, TransactionScopeOption.Required))
                {
                    edit(Library);
                    if (complete)
                        scope.Complete();
                }
            }

            protected override object CreateDataContext() => new Library();

            /// <summary>
            /// Only the Materials list, its materials and each material's Properties dictionary are
            /// watched; changes elsewhere in the graph are not recorded.
            /// </summary>
            protected override ObjectGraphTracker CreateDataContextTracker() =>
                ObjectGraphTracker.Create(Library, l => l.Materials, l => l.Materials.Select(m => m.Properties));

            protected override void ValidateDataContext(IDataTransactionScope scope)
            {
                // An empty name fails the commit, and the exception surfaces from Edit with the
                // transaction rolled back; a null name passes this check.
                if (Library.Materials.Any(m => m.Name == ""))
                    throw new InvalidOperationException("A material needs a name.");
            }

            protected override void CollectDataChangeMessages(ObjectStateTracker tracker, List<IMessage> messages)
            {
                // Only added materials produce messages; modified or removed ones send none.
                messages.AddRange(tracker.GetObjectsInState<Material>(s => s.IsAdded).Select(m => new MaterialAdded(this, m.Id)));
            }
        }

        // The messenger holds actions weakly; a method of the recipient (which the test keeps)
        // stays alive where a lambda's closure could be collected between two messages.
        private sealed class AddedIds : List<int>
        {
            public void On(MaterialAdded message) => Add(message.Id);
        }

        /// <summary>
        /// Builds a source holding material 1 FR-4, whose MaterialAdded message arrives here.
        /// ResetChanges then clears that change, so each test starts with added holding 1 and
        /// HasChanges false.
        /// </summary>
        private static (LibrarySource, List<int>) Create()
        {
            var messenger = new GalaSoftMessenger();
            var added = new AddedIds();
            messenger.Register<MaterialAdded>(added, added.On);
            var source = new LibrarySource(messenger);
            source.Edit(l => l.Materials.Add(new Material(1) { Name = "FR-4" }));
            source.ResetChanges();
            return (source, added);
        }

        [Fact]
        public void A_committed_transaction_reports_its_changes_and_the_source_keeps_them_until_reset()
        {
            var (source, added) = Create();

            source.Edit(l =>
            {
                l.Materials.Add(new Material(2) { Name = "Polyimide" });
                var fr4 = l.Materials.GetByKey(1);
                fr4.Name = "FR-4 HighTg";
                fr4.Properties["Dk"] = 4.2;
            });

            // Material 1's message came from Create; this transaction added only material 2.
            Assert.Equal(new[] { 1, 2 }, added);
            Assert.True(source.HasChanges);
            var fr4State = source.DataStateTracker.GetState(source.Library.Materials.GetByKey(1));
            // FR-4 is kept as the original Name, and material 1 counts as modified, not added,
            // because ResetChanges ran after it was added.
            Assert.Equal(("FR-4", false), (fr4State.GetOriginalProperty("Name"), fr4State.IsAdded));
            // The Properties dictionary has its own state, listing Dk as its only modified key.
            Assert.Equal(new[] { "Dk" }, source.DataStateTracker.GetState(source.Library.Materials.GetByKey(1).Properties).GetModifiedProperties());
            source.ResetChanges();
            Assert.False(source.HasChanges);
        }

        [Fact]
        public void An_incomplete_or_invalid_transaction_is_rolled_back_and_a_change_undone_by_hand_leaves_no_trace()
        {
            var (source, added) = Create();

            // Not completed, so both the added material 2 and the rename to x are rolled back.
            source.Edit(l => { l.Materials.Add(new Material(2)); l.Materials.GetByKey(1).Name = "x"; }, complete: false);
            // The empty name fails validation, so this completed edit is rolled back as well.
            Assert.Throws<InvalidOperationException>(() => source.Edit(l => l.Materials.GetByKey(1).Name = ""));

            Assert.Equal(new[] { 1 }, source.Library.Materials.Select(m => m.Id));
            Assert.Equal("FR-4", source.Library.Materials.GetByKey(1).Name);
            Assert.False(source.HasChanges);
            source.Edit(l => l.Materials.GetByKey(1).Name = "y");
            source.Edit(l => l.Materials.GetByKey(1).Name = "FR-4");
            // Renaming back to the original value leaves no net change, so HasChanges is false
            // again.
            Assert.False(source.HasChanges);
        }

        [Fact]
        public void Changes_committed_inside_an_undo_scope_are_undone_and_redone_as_one_step()
        {
            var (source, added) = Create();
            var manager = new UndoRedoManager();
            var recorder = new UndoRecorder(manager);

            // Both Edits run inside one undo scope, so their transactions form a single undo step.
            using (var scope = recorder.BeginScope("Add material"))
            {
                source.Edit(l => l.Materials.Add(new Material(2) { Name = "Polyimide" }));
                source.Edit(l => l.Materials.GetByKey(1).Name = "FR-4 HighTg");
                scope.Complete();
            }
            manager.Undo();

            Assert.Equal(new[] { 1 }, source.Library.Materials.Select(m => m.Id));
            Assert.Equal("FR-4", source.Library.Materials.GetByKey(1).Name);
            manager.Redo();
            Assert.Equal(new[] { 1, 2 }, source.Library.Materials.Select(m => m.Id));
            Assert.Equal("FR-4 HighTg", source.Library.Materials.GetByKey(1).Name);
            // Added is 1, 2, 2 because redo added material 2 again and so sent its MaterialAdded a
            // second time, while undo sent none.
            Assert.Equal(new[] { 1, 2, 2 }, added);
        }

        [Fact]
        public void The_public_change_event_follows_the_watched_graph_only()
        {
            var library = new Library();
            var kept = new Material(1);
            var removed = new Material(2);
            library.Materials.AddRange(new[] { kept, removed });
            int changes = 0;
            // The tracker watches the list and the materials in it; disposing it stops all events.
            using (var tracker = ObjectGraphTracker.Create(library, l => l.Materials))
            {
                tracker.Changed += (s, e) => changes++;

                // Counted: this rename and the removal. Removed's later rename happens after it
                // left the list, and the rename after disposal is also not counted, giving 2.
                kept.Name = "FR-4";
                library.Materials.Remove(removed);
                removed.Name = "Gone";
            }
            kept.Name = "After";

            Assert.Equal(2, changes);
        }
    }
}
