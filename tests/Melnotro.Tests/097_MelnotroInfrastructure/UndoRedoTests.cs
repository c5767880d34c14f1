/*
 * Checks UndoRecorder with UndoRedoManager. Units added inside a completed scope, nested scopes
 * included, form one undo step named after the outermost scope. Registered state managers have
 * their state restored on undo and redo. A new step clears redo, and a scope left without Complete
 * undoes its units at once. AppendScope adds units to an earlier step, and inside
 * SuppressUndoTransactionScope nothing is recorded.
 */
using System;
using System.Collections.Generic;
using Melnotro.Infrastructure.UndoRedo;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructure
{
    public class UndoRedoTests
    {
        /// <summary>
        /// Applies its value in the constructor, so creating the unit is the change; Undo and Redo
        /// only switch values[0] between the two captured values.
        /// </summary>
        private class SetValue : IUndoUnit
        {
            private readonly List<string> values;
            private readonly string oldValue, newValue;

            public SetValue(List<string> values, string newValue)
            {
                this.values = values;
                oldValue = values[0];
                this.newValue = newValue;
                values[0] = newValue;
            }

            public void Undo() => values[0] = oldValue;
            public void Redo() => values[0] = newValue;
        }

        /// <summary>
        /// Hands the recorder view state to capture; the test expects layer 1 back on undo and
        /// layer 2 on redo, from a selection set inside the scope.
        /// </summary>
        private class Selection : IStateManager
        {
            public string Selected;
            public object GetState() => Selected;
            public void RestoreState(object state) => Selected = (string)state;
        }

        /// <summary>
        /// values starts as a, and each test reads and writes only values[0].
        /// </summary>
        private static (UndoRedoManager, UndoRecorder, List<string>) Create()
        {
            var manager = new UndoRedoManager();
            return (manager, new UndoRecorder(manager), new List<string> { "a" });
        }

        /// <summary>
        /// Records one SetValue in its own scope; with complete false the scope is disposed
        /// unfinished.
        /// </summary>
        private static void Edit(UndoRecorder recorder, List<string> values, string value, bool complete = true)
        {
            using (var scope = recorder.BeginScope("Set " + value))
            {
                recorder.AddUnit(new SetValue(values, value));
                if (complete)
                    scope.Complete();
            }
        }

        [Fact]
        public void A_completed_scope_is_one_step_that_undo_and_redo_replay_with_the_view_state()
        {
            var (manager, recorder, values) = Create();
            var selection = new Selection { Selected = "layer 1" };
            recorder.RegisterStateManager(selection);

            using (var outer = recorder.BeginScope("Edit"))
            {
                recorder.AddUnit(new SetValue(values, "b"));
                using (var inner = recorder.BeginScope("Nested"))
                {
                    recorder.AddUnit(new SetValue(values, "c"));
                    inner.Complete();
                }
                selection.Selected = "layer 2";
                outer.Complete();
            }

            // The nested scope's unit joined the outer step, which keeps the outer name.
            Assert.Equal("Edit", recorder.LastFrame.Name);
            manager.Undo();
            Assert.Equal(("a", "layer 1"), (values[0], selection.Selected));
            // One undo took back both units, so no step is left.
            Assert.False(manager.CanUndo);
            manager.Redo();
            Assert.Equal(("c", "layer 2"), (values[0], selection.Selected));
            // After the single redo the redo stack is empty, so another Redo throws rather than
            // doing nothing.
            Assert.Throws<InvalidOperationException>(() => manager.Redo());
        }

        [Fact]
        public void A_new_step_clears_redo_and_a_scope_left_without_complete_is_taken_back()
        {
            var (manager, recorder, values) = Create();
            Edit(recorder, values, "b");
            manager.Undo();
            Edit(recorder, values, "c");
            // Recording c after undoing b dropped b from redo.
            Assert.False(manager.CanRedo);

            Edit(recorder, values, "d", complete: false);

            // d was applied by its unit's constructor, then taken back when the scope closed
            // unfinished.
            Assert.Equal("c", values[0]);
            manager.Undo();
            Assert.Equal("a", values[0]);
            // Only the c step existed, and its old value was a, because b had been undone and d
            // was never recorded.
            Assert.False(manager.CanUndo);
        }

        [Fact]
        public void Appended_changes_join_the_last_step_and_suppressed_scopes_record_nothing()
        {
            var (manager, recorder, values) = Create();
            Edit(recorder, values, "b");
            // Units recorded here join the b step, so one undo takes back both b and c.
            using (var scope = recorder.AppendScope(recorder.LastFrame))
            {
                recorder.AddUnit(new SetValue(values, "c"));
                scope.Complete();
            }
            using (var suppress = new SuppressUndoTransactionScope())
            {
                // Suppressed: the value changes, but no step is recorded.
                Edit(recorder, values, "loaded");
                suppress.Complete();
            }

            Assert.Equal("loaded", values[0]);
            manager.Undo();
            // Undo applies the b step's old value a over loaded, because the loaded change was
            // never recorded.
            Assert.Equal("a", values[0]);
            Assert.False(manager.CanUndo);
        }
    }
}
