/*
 * Checks that a view model's source update forms one undo step and that a failing update is rolled
 * back. It also checks how view and settings paths are built from the chain of parents, and how
 * SynchronizeVMWith reconciles a collection of disposable items with source keys. The container
 * holds a singleton undo manager and recorder, and the test resolves the manager to undo what
 * PanelViewModel recorded through UndoRecorder inside UpdateSource.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.Infrastructure.Composition;
using Melnotro.Infrastructure.Composition.Unity;
using Melnotro.Infrastructure.UndoRedo;
using Melnotro.Infrastructure.Wpf;
using Melnotro.Infrastructure.Wpf.Extensions;
using Xunit;

namespace Melnotro.Tests.MelnotroInfrastructureWpf
{
    public class ViewModelUndoAndPathTests
    {
        public class Board
        {
            public int Width = 10;
        }

        /// <summary>
        /// Undo unit that applies the change in its constructor and keeps both widths, so Undo and
        /// Redo only reassign.
        /// </summary>
        private class WidthChange : IUndoUnit
        {
            private readonly Board board;
            private readonly int oldWidth, newWidth;

            public WidthChange(Board board, int width)
            {
                this.board = board;
                oldWidth = board.Width;
                newWidth = width;
                board.Width = width;
            }

            public void Undo() => board.Width = oldWidth;
            public void Redo() => board.Width = newWidth;
        }

        public class PanelViewModel : ViewModelBase
        {
            public PanelViewModel(IDIContainer container, ViewModelBase parent, string id) : base(container, parent) => ViewId = id;

            public override string ViewId { get; }

            /// <summary>
            /// The error action is empty, so a failure is swallowed once the update has been taken
            /// back.
            /// </summary>
            public void SetWidth(Board board, int width, bool fail = false) =>
                UpdateSource("Width", () =>
                {
                    UndoRecorder.AddUnit(new WidthChange(board, width));
                    if (fail)
                        throw new InvalidOperationException("refused");
                }, ex => { });
        }

        private class Item : IDisposable
        {
            public Item(int id) => Id = id;
            public int Id { get; }
            public bool Disposed;
            public void Dispose() => Disposed = true;
        }

        private static IDIContainer Container()
        {
            var container = new UnityContainerAdapter();
            container.Configure(c =>
            {
                c.RegisterType<IUndoRedoManager, UndoRedoManager>(LifetimePolicy.Singleton);
                c.RegisterType<IUndoRecorder, UndoRecorder>(LifetimePolicy.Singleton);
            });
            return container;
        }

        [Fact]
        public void A_source_update_is_one_undo_step_and_a_failed_one_is_taken_back()
        {
            var container = Container();
            var board = new Board();
            var viewModel = new PanelViewModel(container, null, "Board");

            viewModel.SetWidth(board, 20);
            // This unit sets the width to 30 before the throw, and the failed update restores 20
            // and leaves no undo step.
            viewModel.SetWidth(board, 30, fail: true);

            Assert.Equal(20, board.Width);
            var manager = container.Resolve<IUndoRedoManager>();
            manager.Undo();
            Assert.Equal(10, board.Width);
            // A single Undo returns to 10 and empties the history, so only the successful update
            // was recorded.
            Assert.False(manager.CanUndo);
        }

        [Fact]
        public void View_and_settings_paths_run_from_the_root_view_model()
        {
            var container = Container();
            var document = new PanelViewModel(container, null, "Document");
            var stackup = new PanelViewModel(container, document, "Stackup");

            // The view path joins ViewIds from the root without a leading slash, while the
            // settings path starts with one.
            Assert.Equal("Document/Stackup", stackup.FullViewPath);
            Assert.Equal("/Document/Stackup", stackup.FullSettingsPath);
            Assert.Equal("/Document/Stackup/MainGrid", SettingsPath.Combine(stackup.FullSettingsPath, "MainGrid"));
        }

        [Fact]
        public void View_models_without_a_source_item_are_removed_and_disposed()
        {
            var kept = new Item(1);
            var dropped = new Item(2);
            var items = new ObservableCollection<Item> { kept, dropped };

            // Items {1, 2} are checked against keys {1, 3}. Item 1 is matched and kept as the same
            // instance, item 2 has no key and is removed and disposed, and key 3 gets a new item;
            // the result is true.
            Assert.True(items.SynchronizeVMWith(new[] { 1, 3 }, (src, dst) => src == dst.Id, src => new Item(src)));

            Assert.Equal(new[] { 1, 3 }, items.Select(i => i.Id));
            Assert.Same(kept, items[0]);
            Assert.True(dropped.Disposed);
            Assert.False(kept.Disposed);
        }
    }
}
